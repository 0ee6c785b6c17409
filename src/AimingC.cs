using UnityEngine;

public class AimingC : MonoBehaviour {
	
	public Transform targetUI;

	void Update () {

		// Converts the world position to screen pixels each frame, so the HUD marker follows this
		// object. Behind the camera the point is mirrored, so the marker is hidden there.
		Vector3 screenPointPos = Camera.main.WorldToScreenPoint (transform.position);
		targetUI.transform.position = screenPointPos;
		targetUI.gameObject.SetActive (screenPointPos.z > 0);
	}
}
