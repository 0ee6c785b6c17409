using System.Collections;
using UnityEngine;

/// <summary>
/// The weapons the player cycles through, and equipment shown for a while (the bottle while drinking).
/// </summary>
public class WeaponSwitch : MonoBehaviour {

	public GameObject[] weapons;
	public GameObject[] equipment;
	int current;

	public void nextWeapon(){
		weapons [current].SetActive (false);
		current = (current + 1) % weapons.Length;
		weapons [current].SetActive (true);
	}

	// Shows equipment[index] for the given seconds, with the weapon put away meanwhile if hideWeapon.
	public void activateEquipmentForTime(int index, int seconds, bool hideWeapon){
		StartCoroutine (ShowEquipment (index, seconds, hideWeapon));
	}

	IEnumerator ShowEquipment(int index, int seconds, bool hideWeapon){
		equipment [index].SetActive (true);
		if (hideWeapon) {
			weapons [current].SetActive (false);
		}
		yield return new WaitForSeconds (seconds);
		equipment [index].SetActive (false);
		weapons [current].SetActive (true);
	}
}
