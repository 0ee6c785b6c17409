/*
 * Hides the popup buttons on Awake and shows them all once wait seconds have passed after Start;
 * OFFpopupbuttons hides them again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopUPOn : MonoBehaviour {

	public float wait;
	public Button[] PopupButtons;

	// Use this for initialization
	void Awake ()
	{
		print(PopupButtons.Length);
		for (int i = 0; i < PopupButtons.Length; i++)
		{
			PopupButtons[i].gameObject.SetActive (false);
			print(PopupButtons[i].gameObject);
		}
		
	}

	void Start () {
		StartCoroutine (OnPopup ());
	}

	public IEnumerator OnPopup(){
		yield return new WaitForSeconds (wait);

		for (int i = 0; i < PopupButtons.Length; i++) {
			PopupButtons [i].gameObject.SetActive (true);

		}
	}
		
	/// <summary>
	/// Calling this before the wait elapses does not stop OnPopup, which still shows the buttons
	/// afterwards.
	/// </summary>
	public void OFFpopupbuttons(){
		print(PopupButtons.Length);
		for (int i = 0; i < PopupButtons.Length; i++)
		{
			PopupButtons[i].gameObject.SetActive (false);
			print(PopupButtons[i].gameObject);
		}
	}
}
