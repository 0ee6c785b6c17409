using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns on the MeshRenderer after the given number of seconds.
/// </summary>
public class ObjectMeshOff : MonoBehaviour {
	public int seconds;
	// Use this for initialization
	void Start () {
		StartCoroutine (ONMesh ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Needs a MeshRenderer on the same object.
	/// </summary>
	public IEnumerator ONMesh(){
		yield return new WaitForSeconds (seconds);
		this.GetComponent<MeshRenderer>().enabled = true;
	}
}
