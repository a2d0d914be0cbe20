using UnityEngine;

public class GUIAspectRatioScale : MonoBehaviour {

	public	SizeBy	sizeBy		= SizeBy.Width;
	public	float	sizePercent;

			Vector3	scaleOnRatio1;

	void Start () {
		// Default scale used when there is no usable texture.
		scaleOnRatio1			= new Vector3(0.1f, 0.1f, 1.0f);
		if (GUITextureExist()) {
			Texture2D		tex			= (Texture2D)GetComponent<GUITexture>().texture;
			float			size		= sizePercent * 0.01f;
			
			if (sizeBy == SizeBy.Width) {
				// Keeps the texture aspect, e.g. 20% on a 200x100 texture gives 0.2 by 0.1 before
				// the screen correction.
				scaleOnRatio1			= new Vector3(size, ((float)tex.height / (float)tex.width) * size, 1.0f);
			} else if (sizeBy == SizeBy.Height) {
				scaleOnRatio1			= new Vector3(((float)tex.width / (float)tex.height) * size, size, 1.0f);
			}
		}
		
		SetScale();
	}

	void SetScale () {
		if (sizeBy == SizeBy.Width) {
			// Viewport units are fractions of each screen axis, so the other axis is scaled by the
			// screen ratio to keep the shape.
			float		ratio				= (float)Screen.width / (float)Screen.height;
			transform.localScale			= new Vector3(scaleOnRatio1.x, ratio * scaleOnRatio1.y, 1.0f);
		} else if (sizeBy == SizeBy.Height){
			float		ratio				= (float)Screen.height / (float)Screen.width;
			transform.localScale			= new Vector3(ratio * scaleOnRatio1.x, scaleOnRatio1.y, 1.0f);
		}
	}

	bool GUITextureExist () {
		bool	exist	=	false;
		// A texture with an empty name is treated as missing.
		if (guiTexture && guiTexture.texture != null && !(guiTexture.texture.name.Equals(string.Empty))) {
			exist		= true;
		}
		return exist;
	}

	public enum SizeBy {
		Width,
		Height
	}
}
