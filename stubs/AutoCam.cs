// Stand-in for the AutoCam camera rig of Unity's standard assets (global namespace): it keeps the
// target it is handed and moves no camera.
using UnityEngine;

public class AutoCam : MonoBehaviour {
	public Transform Target { get; private set; }

	public void SetTarget (Transform newTransform) {
		Target = newTransform;
	}
}
