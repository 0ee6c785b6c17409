using UnityEngine;

public class WatchingOut : MonoBehaviour {

	public Transform[] origins;
	public float rayDistance = 50f;

	bool lookingOut = true;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (!lookingOut)
		{
			// Once lookingOut is false, the object deactivates itself and all rays stop.
			gameObject.SetActive (false);
			return;
		}

		for (int i = 0; i < origins.Length; i++)
		{	
			RaycastHit hit;
			// Every origin needs a LineRenderer component, or the calls below throw.
			Vector3 forward = origins[i].transform.TransformDirection (Vector3.forward);            // Send Ray from observer
			Debug.DrawRay(origins[i].transform.position, forward * rayDistance, Color.green);		// draw in scene view
			origins[i].GetComponent<LineRenderer>().SetPosition(0, origins[i].transform.position);
			origins[i].GetComponent<LineRenderer>().SetPosition(1, origins[i].transform.position + forward * rayDistance);						// draw in game view
			// Only the first collider along the ray counts, so nearer objects hide the player.
			// Detection repeats on every frame the ray hits.
			if (Physics.Raycast (origins[i].transform.position, forward, out hit, rayDistance) && hit.collider.tag == "Player")
			{
				playerDetection ();
			}
		}
	}

	void playerDetection()
	{
		// Widens the AIsetC ranges so the guard keeps chasing. Nothing here sets them back.
		GetComponent<AIsetC> ().approachDistance = 198f;
		GetComponent<AIsetC> ().detectRange = 200f;
		GetComponent<AIsetC> ().lostSight = 300f;
	}
}
