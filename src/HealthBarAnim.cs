/*
 * Plays a bars-panel animation: OpenBars enables the panel's animator with "health" false and
 * disables the player button for 8 seconds, then re-enables the button and sets "health" true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HealthBarAnim : MonoBehaviour {

	public Image  barsPanel;
	public Button playerbutton;

	// Use this for initialization
	void Start () {

	}

	public void OpenBars(){
		barsPanel.GetComponent<Animator> ().enabled = true;
		barsPanel.GetComponent<Animator> ().SetBool("health", false);

		StartCoroutine (OpenBarCorotine ());
	}
	IEnumerator OpenBarCorotine(){
		playerbutton.enabled = false;
		yield return new WaitForSeconds (8f);
		playerbutton.enabled = true;
		barsPanel.GetComponent<Animator> ().SetBool ("health", true);

	}
		
}
