using UnityEngine;

/// <summary>
/// Gives a quest trigger the ID used to index the quest list.
/// </summary>
public class M_trigobj : MonoBehaviour {
	public int ID;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
