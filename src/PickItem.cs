/*
 * Handles an inventory pickup. When a Player-tagged collider enters, it adds one of item ID to the
 * inventory keyed by this object's name, shrinks the object's minimap marker to zero and plays the
 * pick sound. It then deactivates the object after 0.3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class PickItem : MonoBehaviour
{
	public int ID;
	public GameObject GameManager;
	MyInventroy myInvent;

	// Use this for initialization
	void Start ()
	{
		myInvent = GameManager.GetComponent<MyInventroy> ();
	}

	//when we pickup the item(plate,watter bottle etc),it will save in inventory 
	public void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.CompareTag ("Player")) {
			myInvent.SavetItem (ID,this.gameObject.name);
			gameObject.GetComponent<bl_MiniMapItem> ().Size = 0;
			StartCoroutine (OffMarker ());
			GameManager.GetComponent<AudioSource> ().PlayOneShot (GameManager.GetComponent<QuestManager> ().PickSound, 0.8f);
		}
	}

	public IEnumerator OffMarker ()
	{
		yield return new WaitForSeconds (0.3f);
		gameObject.SetActive (false);
	}


}
