using UnityEngine;

/// <summary>
/// Saves the level reached.
/// </summary>
public class CLProgress : MonoBehaviour {

	public void updateLevel(string key, int level){
		PlayerPrefs.SetInt (key, level);
	}
}
