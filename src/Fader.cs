using System.Collections;
using UnityEngine;

/// <summary>
/// Fades its image in and out through its CanvasGroup, then turns it off.
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public class Fader : MonoBehaviour {

	public float fadeTime = 0.5f;
	public float holdTime = 0.5f;

	public void ExecuteFading(){
		StartCoroutine (Fading ());
	}

	IEnumerator Fading(){
		CanvasGroup group = GetComponent<CanvasGroup> ();
		for (float t = 0; t < fadeTime; t += Time.deltaTime) {
			group.alpha = t / fadeTime;
			yield return null;
		}
		group.alpha = 1;
		yield return new WaitForSeconds (holdTime);
		for (float t = 0; t < fadeTime; t += Time.deltaTime) {
			group.alpha = 1 - t / fadeTime;
			yield return null;
		}
		group.alpha = 0;
		gameObject.SetActive (false);
	}
}
