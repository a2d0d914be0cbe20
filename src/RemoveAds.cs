using UnityEngine;

/// <summary>
/// Button subclass with empty Start and click; overriding Start skips the base sound and hit-area
/// setup.
/// </summary>
public class RemoveAds : Button1 {

	public override void Start () {
	}

	public override void ButtonClick () {
	}
}
