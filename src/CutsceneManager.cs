using System.Collections;
using UnityEngine;

/// <summary>
/// Sits on the cutscene camera: shows it, and the extra camera if one is given, for the cutscene's seconds.
/// </summary>
public class CutsceneManager : MonoBehaviour {

	public void StartCutscene(int quest, float seconds, GameObject extraCam){
		gameObject.SetActive (true);
		if (extraCam) {
			extraCam.SetActive (true);
		}
		StartCoroutine (EndCutscene (seconds, extraCam));
	}

	IEnumerator EndCutscene(float seconds, GameObject extraCam){
		yield return new WaitForSeconds (seconds);
		if (extraCam) {
			extraCam.SetActive (false);
		}
		gameObject.SetActive (false);
	}
}
