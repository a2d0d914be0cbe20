/*
 * Button subclass whose click adds nothing beyond the base press feedback.
 */
using UnityEngine;

public class StartMission : Button1 {
	public override void ButtonClick () {
	}
}
