/*
 * Keeps item counts for inventory slots indexed by item id, shows them on text labels and saves
 * them in PlayerPrefs. Picking items up calls SavetItem, and using one calls ConsumedItem, which
 * restores thirst or hunger on the current player. Opening the panel hides the game UI. Closing it
 * restores either that UI or other components, depending on the "bagoff" preference.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyInventroy : MonoBehaviour {

	[System.Serializable]
	public class InventryUI{
		public Canvas InventCanvas;
		public Image InventPanel;
		public Button InventOpen;
		public Button InventClose;
	}

	public InventryUI inventUI;
	// Use this for initialization

	[System.Serializable]
	public class InvetryItems{
		public int itemID;
		public string itemName;
		public int itemCount;
		public Image itemImage;
		public Text ItemText;
	}

	public InvetryItems[] inventItems;
	public string[] itemNameS;

	//------for filling water in Nearby bridge
	public Button b_FillWater;



	void Start () {
		for (int i = 0; i < inventItems.Length; i++) {
			// Counts load under itemNameS[i], so itemNameS must be at least as long as
			// inventItems; a missing key gives 0.
			inventItems [i].itemCount = PlayerPrefs.GetInt (itemNameS[i]);
			inventItems [i].ItemText.text = inventItems [i].itemCount.ToString ();

		}

	}

	public void OnOpenPanel(){
		inventUI.InventPanel.gameObject.SetActive (true);
		GetComponent<QuestManager> ().hideGUI ();
	}
	// when close the panel
	public void OnClosePanel(){
		inventUI.InventPanel.gameObject.SetActive (false);

		if (PlayerPrefs.GetInt ("bagoff") == 1) {
			GetComponent<QuestManager> ().showGUI ();
		} 
		else {
			GetComponent<dogsactive> ().enableComponents ();
		}
	}

	//when we pickup any item and we save in iventory
	public void SavetItem(int id ,string name){
		// Slot 3 is topped up to 5 rather than incremented: a count of 2 becomes 5, while a count
		// of 5 becomes 6 through the else branch.
		if (id == 3 && inventItems [id].itemCount <= 4) {
			
			inventItems [id].itemCount = 5;
			// The count is saved under the name passed in, while Start and ConsumedItem use
			// itemNameS[id].
			PlayerPrefs.SetInt (name, inventItems [id].itemCount);

			inventItems [id].itemName = name;
			inventItems [id].itemID = id;
			inventItems [id].ItemText.text = inventItems [id].itemCount.ToString ();
		} 
		else {
			inventItems [id].itemCount = inventItems [id].itemCount + 1;
			PlayerPrefs.SetInt (name, inventItems [id].itemCount);

			inventItems [id].itemName = name;
			inventItems [id].itemID = id;
			inventItems [id].ItemText.text = inventItems [id].itemCount.ToString ();
		}
	}


	//when taking any item from inventory .....consuming or throw
	public void ConsumedItem(int id){

		
		if(inventItems[id].itemCount >0)

			{
			// This branches on the stored itemID, which SavetItem writes, not on the slot index.
			if (inventItems [id].itemID == 3) {
				GetComponent<AudioSource>().PlayOneShot(GetComponent<SoundContainer>().drinkSound, 0.8f);
				GetComponent<QuestManager>().players [gameplay.count].GetComponent<NewHealthBarC>().fillThirst (100);
				}
			if (inventItems [id].itemID == 1) {
				GetComponent<AudioSource>().PlayOneShot(GetComponent<SoundContainer>().drinkSound, 0.8f);
				GetComponent<QuestManager>().players[gameplay.count].GetComponent<NewHealthBarC>().fillHunger (100);
				}
			if (inventItems [id].itemID == 0) {
				GetComponent<AudioSource>().PlayOneShot(GetComponent<SoundContainer>().throwChalkSound, 0.8f);
				}
				

				inventItems [id].itemCount = inventItems [id].itemCount - 1;
				PlayerPrefs.SetInt (itemNameS[id], inventItems [id].itemCount);
				inventItems [id].ItemText.text = inventItems [id].itemCount.ToString ();
			}
	}
}
