using UnityEngine;

public class CameraRotationLevelComplete : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		transform.Rotate (0, 10 * Time.deltaTime, 0);
	}
}
