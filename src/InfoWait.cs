using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Waits the given seconds on start, but nothing happens after the wait.
/// </summary>
public class infowait : MonoBehaviour {
	public float seconds;
	public Image[] OnOFFImages;
	// Use this for initialization
	void Start () {
		StartCoroutine (WitForImagesON ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// OnOFFImages is never touched here.
	/// </summary>
	public IEnumerator WitForImagesON(){
		yield return new WaitForSeconds (seconds);
	}

}
