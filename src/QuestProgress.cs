using UnityEngine;

/// <summary>
/// Starts and stops the player's celebration animation.
/// </summary>
public class QuestProgress : MonoBehaviour {

	public GameObject model;

	public void StartCelebration(){
		model.GetComponent<Animator> ().SetBool ("celebrate", true);
	}

	public void StopCelebration(){
		model.GetComponent<Animator> ().SetBool ("celebrate", false);
	}
}
