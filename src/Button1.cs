/*
 * Base touch button for a GUIText element. A touch that begins inside the element's screen
 * rectangle plays a click sound, shrinks and reddens the text, and calls the overridable
 * ButtonClick. After clickDelay seconds it restores the original look. The buttonPressed flag
 * blocks further clicks until that restore runs.
 */
using UnityEngine;

public class Button1 : MonoBehaviour {

	public	float	clickDelay				= 0.5f;
   		Rect	rect;
		bool	buttonPressed			= false;
		int		originFontSize			= 0;
		Color	originFontColor			= Color.black;
		string	clickSound				= "click_letter";

	// Use this for initialization
	public virtual void Start () {
		// Start adds the AudioSource and measures the hit area, so a subclass that overrides Start
		// must call base.Start to get either.
		gameObject.AddComponent<AudioSource>();
		GetComponent<AudioSource>().clip = Resources.Load(clickSound) as AudioClip;

		// The rectangle is measured once, so a button moved or resized later keeps its old hit
		// area.
		rect = GetComponent<GUIElement>().GetScreenRect();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			// Only the Began phase of the first touch counts, so holding or dragging a finger does
			// not click again.
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				if (rect.Contains(Input.GetTouch(0).position)) {
					ButtonClickState();
				}
			}
		}
	}

	void ButtonClickState () {
		if (guiText && !buttonPressed) {
			GetComponent<AudioSource>().Play();
			originFontSize			= guiText.fontSize;
			// Shrinks the text to 95 percent, rounded; for example, size 40 becomes 38.
			guiText.fontSize		= Mathf.RoundToInt( GetComponent<GUIText>().fontSize * 0.95f );

			originFontColor			= guiText.color;
			guiText.color			= new Color(255, 0, 0);

			buttonPressed			= true;
			ButtonClick();
			Invoke("RestoreButtonState", clickDelay);
		}
	}

	void RestoreButtonState () {
		guiText.fontSize			= originFontSize;
		guiText.color				= originFontColor;
		buttonPressed				= false;
	}

	public virtual void ButtonClick () {}
}
