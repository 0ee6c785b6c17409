using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// No behaviour of its own.
/// </summary>
public class fillbar : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
