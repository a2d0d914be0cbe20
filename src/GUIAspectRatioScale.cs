/*
 * Scales a GUITexture so that it keeps its texture's aspect ratio on any screen, with sizePercent
 * giving the share of screen width or height it occupies.
 */
using UnityEngine;

public class GUIAspectRatioScale : MonoBehaviour {

	public	SizeBy	sizeBy		= SizeBy.Width;
	public	float	sizePercent;

			Vector3	scaleOnRatio1;

	void Start () {
		// Default scale used when there is no named texture.
		scaleOnRatio1			= new Vector3(0.1f, 0.1f, 1.0f);
		if (GUITextureExist()) {
			Texture			tex			= GetComponent<GUITexture>().texture;
			float			size		= sizePercent * 0.01f;
			
			if (sizeBy == SizeBy.Width) {
				// For example, sizePercent 20 on a 256x128 texture gives (0.2, 0.1).
				scaleOnRatio1			= new Vector3(size, ((float)tex.height / tex.width) * size, 1.0f);
			} else if (sizeBy == SizeBy.Height) {
				scaleOnRatio1			= new Vector3(((float)tex.width / tex.height) * size, size, 1.0f);
			}
		}
		
		SetScale();
	}

	void SetScale () {
		if (sizeBy == SizeBy.Width) {
			float		ratio				= (float)Screen.width / Screen.height;
			// GUI scale is relative to each screen axis, so y is multiplied by width over height;
			// on a 1920x1080 screen the example becomes (0.2, 0.178).
			transform.localScale			= new Vector3(scaleOnRatio1.x, ratio * scaleOnRatio1.y, 1.0f);
		} else if (sizeBy == SizeBy.Height){
			float		ratio				= (float)Screen.height / Screen.width;
			transform.localScale			= new Vector3(ratio * scaleOnRatio1.x, scaleOnRatio1.y, 1.0f);
		}
	}

	bool GUITextureExist () {
		// A texture with an empty name is treated as absent.
		return guiTexture && guiTexture.texture != null && !guiTexture.texture.name.Equals(string.Empty);
	}

	public enum SizeBy {
		Width,
		Height
	}
}
