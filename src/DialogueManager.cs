using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a conversation one message after another with the speaker's sprite, then closes it, switches the
/// chat's objects on and off, and gives the player back the controls.
/// </summary>
public class DialogueManager : MonoBehaviour {

	public enum Actor {
		NPC,
		Player
	}

	[System.Serializable]
	public class Dialogue {
		public Actor actor;
		public string message;
	}

	[System.Serializable]
	public class LevelDialogues {
		public Dialogue[] dialogues;
	}

	public LevelDialogues[] allLevelDialogues;
	public GameObject[] enableObjects, disableObjects;
	public Sprite[] characters;
	public GameObject currentModel;
	public GameObject playerModel;
	public bool levelStarter;
	public bool normalChat;

	public Image dialoguePanel;
	public Image actorImage;
	public Text messageText;
	public float messageTime = 3;
	GameObject currentChat;

	public void ExecuteDialogues(int from){
		StartCoroutine (ShowDialogues (from));
	}

	public void SetCurrentChat(GameObject chat){
		currentChat = chat;
	}

	// Runs from the given message to the first empty one, clearing each message as it shows it, so a
	// shorter chat copied in later does not run on into this one's lines.
	IEnumerator ShowDialogues(int from){
		Dialogue[] dialogues = allLevelDialogues [0].dialogues;
		dialoguePanel.gameObject.SetActive (true);
		for (int i = from; i < dialogues.Length && !string.IsNullOrEmpty (dialogues [i].message); i++) {
			if ((int)dialogues [i].actor < characters.Length) {
				actorImage.sprite = characters [(int)dialogues [i].actor];
			}
			messageText.text = dialogues [i].message;
			dialogues [i].message = null;
			yield return new WaitForSeconds (messageTime);
		}
		dialoguePanel.gameObject.SetActive (false);
		for (int i = 0; i < enableObjects.Length; i++) {
			enableObjects [i].SetActive (true);
		}
		for (int i = 0; i < disableObjects.Length; i++) {
			disableObjects [i].SetActive (false);
		}
		GetComponent<dogsactive> ().StopJoystick (false);
		GetComponent<dogsactive> ().enableComponents ();
	}
}
