using UnityEngine;

public class Target : MonoBehaviour {

	GameObject player;
	// Use this for initialization
	void Start () {
		// Keeps the last active Player-tagged object; if none is active, Update never turns.
		GameObject[] gm = GameObject.FindGameObjectsWithTag ("Player");
		foreach (GameObject player in gm)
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
