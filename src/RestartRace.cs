using UnityEngine;

/// <summary>
/// Restart button whose click adds nothing beyond the base press feedback.
/// </summary>
public class RestartRace : Button1 {

	public override void ButtonClick () {
	}
}
