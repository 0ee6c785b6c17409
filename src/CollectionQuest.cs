using UnityEngine;

/// <summary>
/// The collectables of the running collection quest.
/// </summary>
public class CollectionQuest : MonoBehaviour {

	public GameObject[] collectables;

	// Hides what is left to collect when time is up.
	public void removeOnTimeUp(){
		for (int i = 0; i < collectables.Length; i++) {
			collectables [i].SetActive (false);
		}
	}
}
