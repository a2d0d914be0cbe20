using UnityEngine;

/// <summary>
/// Button subclass whose click adds nothing beyond the base press feedback.
/// </summary>
public class CancelRace : Button1 {

	public override void ButtonClick () {
	}
}
