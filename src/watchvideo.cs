using UnityEngine;

/// <summary>
/// Offers a rewarded video for skipping a quest.
/// </summary>
public class watchvideo : MonoBehaviour {

	public void watchVideo(){
		if (ConsoliAds.Instance.ShowRewardedVideo (0)) {
			GetComponent<QuestManager> ().skipVideoWatched ();
		} else {
			GetComponent<QuestManager> ().skipVideoNotWatched ();
		}
	}
}
