using UnityEngine;

public class Target : MonoBehaviour {

	GameObject player;
	// Use this for initialization
	void Start () {
		// Keeps the last active Player-tagged object; if none is active, Update never turns.
		GameObject[] players = GameObject.FindGameObjectsWithTag ("Player");
		foreach (GameObject player in players)
		{
			if (player.activeSelf)
			{
				this.player = player;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (player) 
		{
			transform.LookAt (player.transform);
		}
	}

}
