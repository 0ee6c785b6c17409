/*
 * Plays a timed boat cutscene and then leaves the scene. After `seconds`, the tree's Animator is
 * enabled. 1.5 s later the boat's TranslateObject stops, the "fall" flag is set on every model,
 * the view moves from camera 0 to camera 1, boat parts and models are hidden and Boat1 is shown.
 * After 6 s more, the dead trees appear and camera 2 takes over, and after 4 s more Fading runs
 * and loads the "Loading" scene. A separate coroutine started alongside plays FallSound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BoatCameraObject : MonoBehaviour
{
	public float seconds;
	public Camera[] AllCam;
	public GameObject[] AllModels;
	public GameObject[] DeadTree;
	public GameObject[] BoatParts;
	public Image FadeImage;
	public GameObject Boat1;
	public GameObject Boat;
	public GameObject Tree;
	public Canvas MainCanvas;
	public AudioClip FallSound;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine (BoatCam ());
		StartCoroutine (TreeFallSound ());
	}

	public IEnumerator BoatCam ()
	{


		yield return new WaitForSeconds (seconds);
		Tree.GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (1.5f);
		Boat.GetComponent<TranslateObject> ().enabled = false;

		for (int i = 0; i < AllModels.Length; i++) {
			AllModels [i].GetComponent<Animator> ().SetBool ("fall", true);

		}

		// AllCam needs at least three entries, and DeadTree at least two, or these index lines
		// throw and the coroutine stops partway.
		AllCam [1].gameObject.SetActive (true);
		AllCam [0].gameObject.SetActive (false);

		for (int i = 0; i < BoatParts.Length; i++) {
			BoatParts [i].gameObject.SetActive (false);
		}

		for (int i = 0; i < AllModels.Length; i++) {
			AllModels [i].gameObject.SetActive (false);

		}

		Boat1.gameObject.SetActive (true);
		yield return new WaitForSeconds (6f);
		DeadTree [0].gameObject.SetActive (true);
		DeadTree [1].gameObject.SetActive (true);
		AllCam [2].gameObject.SetActive (true);
		AllCam [1].gameObject.SetActive (false);
		yield return new WaitForSeconds (4f);
		StartCoroutine (Fading ());


	}

	public IEnumerator Fading ()
	{
		FadeImage.gameObject.SetActive (true);
		// Alpha steps 0.3, 0.6, 0.9, then 1.0 at 0.3 s intervals, and the full cover holds 2 s
		// before the scene loads.
		FadeImage.GetComponent<CanvasGroup> ().alpha = 0.3f;
		yield return new WaitForSeconds (0.3f);
		FadeImage.GetComponent<CanvasGroup> ().alpha += 0.3f;
		yield return new WaitForSeconds (0.3f);
		FadeImage.GetComponent<CanvasGroup> ().alpha += 0.3f;
		yield return new WaitForSeconds (0.3f);
		FadeImage.GetComponent<CanvasGroup> ().alpha += 0.1f;
		yield return new WaitForSeconds (2f);
		SceneManager.LoadScene ("Loading");

	}

	public IEnumerator TreeFallSound ()
	{
	
		// The 17 s count starts at Start, not after the `seconds` wait, so the sound only lines up
		// with the fall for particular `seconds` values.
		yield return new WaitForSeconds (17);
		MainCanvas.GetComponent<AudioSource> ().PlayOneShot (FallSound, 1);	
	}



}
