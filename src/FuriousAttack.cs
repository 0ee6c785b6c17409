using UnityEngine;

/// <summary>
/// The markers of the targets to attack.
/// </summary>
public class FuriousAttack : MonoBehaviour {

	public GameObject[] targets;

	public void showTargets(){
		for (int i = 0; i < targets.Length; i++) {
			targets [i].SetActive (true);
		}
	}
}
