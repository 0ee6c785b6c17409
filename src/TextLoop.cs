/*
 * Types out a Text's initial content one character every 0.04 seconds, with a sound per character;
 * a 50-character text takes about 2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextLoop : MonoBehaviour {

	public string statment;
	public Text TutorialText;
	public AudioClip textsound;

	public GameObject GameManager;



	// Use this for initialization
	void Start () {
		statment =TutorialText.text;
		TutorialText.text = string.Empty;
		StartCoroutine(WordText());

	}

	public IEnumerator WordText(){
		for (int i = 0; i < statment.Length; i++) {
			TutorialText.text = TutorialText.text + statment [i];
			GameManager.GetComponent<AudioSource>().PlayOneShot(textsound, 0.7f);
			yield return new WaitForSeconds (0.04f);
		}
	}

}
