using UnityEngine;

public class CameraRotationLevelFail : MonoBehaviour {

	public bool shouldRotate = true;

	// Update is called once per frame
	void Update () {
		if (shouldRotate) {
			transform.Rotate (0, 10 * Time.deltaTime, 0);
		}
	}
}
