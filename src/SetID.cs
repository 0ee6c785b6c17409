using UnityEngine;

/// <summary>
/// Only carries an integer ID for other scripts to read.
/// </summary>
public class SetID : MonoBehaviour {

	public int ID;
	// Use this for initialization
	void Start () {
	}
}
