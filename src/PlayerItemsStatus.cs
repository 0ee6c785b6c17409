using UnityEngine;

/// <summary>
/// Sits beside an iChatC: the items the player hands over in that chat.
/// </summary>
public class PlayerItemsStatus : MonoBehaviour {

	public bool disableAllItems;
	public GameObject[] items;

	// Hides the items listed here.
	public void Execute(QuestManager questManager){
		for (int i = 0; i < items.Length; i++) {
			items [i].SetActive (false);
		}
	}

	// Hides every item the player carries.
	public void DisableAllPlayerItems(QuestManager questManager){
		WeaponSwitch carried = questManager.players [gameplay.count].GetComponent<WeaponSwitch> ();
		for (int i = 0; i < carried.weapons.Length; i++) {
			carried.weapons [i].SetActive (false);
		}
		for (int i = 0; i < carried.equipment.Length; i++) {
			carried.equipment [i].SetActive (false);
		}
	}
}
