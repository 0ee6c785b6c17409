using UnityEngine;
using System.Collections;

/// <summary>
/// Copies this character's conversation into the scene's DialogueManager, then runs the fade,
/// animation, item and object steps that must happen before the chat opens.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class iChatC : MonoBehaviour 
{
	/// <summary>
	/// DialogueManager is a class where the characters dialogues are stored. It stores the dialogues in the 'allLevelDialogues'
	/// array and 'allLevelDialogues' is defined in DialogueManager class. The dialogues set here are copied into it
	/// and then the conversation proceeds automatically.
	/// </summary>
	private QuestManager questManager;
	private DialogueManager dialogManager;
	
	public UnityEngine.AnimationClip animType;

	/// <summary>
	/// Is used if the character or item created in the scene has its own button or is pickable by the player when it is pressed on the screen.
	/// </summary>
	public bool buttonInteract;

	/// <summary>
	/// If the player is about to give something to this character then you'll gonna use this variable. This variable refers to the PlayerItemsStatus
	/// component attached to this object.
	/// </summary>
	public bool giveAnything;

	/// <summary>
	/// This refers to the fading screen of the QuestManager, which is faded before or while the dialogues start.
	/// </summary>
	public bool screenFadeBeforeDialog;
	public bool normalScreenFade;

	#region BeforeChatSettings

	[System.Serializable]
	public class BeforeChat
	{
		/// <summary>
		/// The two below variables refers to gameobject selection which will be handled before the dialogues. Enable object mostly
		/// refers to an existing NPC whose AIfriendC controller is enabled. Disabled objects get their minimap marker removed and
		/// are deactivated.
		/// </summary>
		public GameObject[] enableObject, disableObject;
	}

	/// <summary>
	/// Sets true or false the above class beforeChatObjects.
	/// </summary>
	public BeforeChat beforeChatObjects;

	#endregion

	#region Dialogues

	[System.Serializable]
	public class Dialogues
	{
		public Actor actor;

		/// <summary>
		/// Sets the message for each dialogs and accepts line breaks. This refers to the main dialogue canvas's text.
		/// </summary>
		[TextAreaAttribute]
		public string dialogue;
	}

	public enum Actor
	{
		NPC,
		Player
	}

	/// <summary>
	/// This is used for the Dialogues to display. This is the NPC Dialogues.
	/// </summary>
	public Dialogues[] dialogues;

	#endregion

	/// <summary>
	/// Intializes the characters which will be use in the dialogues using the character canvas. This is used to select the sprite
	/// of the displayed character canvas images. Refer it to the QuestManager GUIs of DialogueManager.
	/// </summary>
	public Sprite[] characters;

	/// <summary>
	/// Refers to the object enabled in DialogueManager.
	/// </summary>
	public GameObject[] enableObject;

	/// <summary>
	/// Refers to the object disabled in DialogueManager.
	/// </summary>
	public GameObject[] disableObject;

	/// <summary>
	/// Stops the user to be move.
	/// </summary>
	public bool stopOnTouch = true;

	public GameObject currentModel;

	void Start()
	{
		// Later steps use questManager without a null check. The scene must therefore hold a
		// QuestManager that also carries DialogueManager, dogsactive and SoundContainer.
		questManager = FindObjectOfType(typeof (QuestManager)) as QuestManager;
		
		if(questManager)
		{
			dialogManager = questManager.GetComponent<DialogueManager>();
		}
	}
	
	/// <summary>
	/// If the user touches or clicks on this object in the scene this method will be called to activate the dialogues.
	/// </summary>
	public void StartDialogue()
	{
		StartDialogSetting();
	}

	void StartDialogSetting()
	{
		if(animType)
		{
			// The clip is played by name, so germanshepherds needs a PlayerMecanimAnimationC whose
			// animations include a state of that name.
			questManager.GetComponent<dogsactive>().germanshepherds.GetComponent<PlayerMecanimAnimationC>().PlayAnim(animType.name);
		}

		if(stopOnTouch == true)
		{
			questManager.GetComponent<dogsactive>().StopJoystick(true);
		}

		questManager.GetComponent<SoundContainer>().PlayPickObjectSound();

		if(normalScreenFade == true)
		{
			questManager.fader.gameObject.SetActive(true);

			// Fading.
			questManager.fader.GetComponent<Fader>().ExecuteFading();
		}

		StartCoroutine(WaitBeforeDialogs());
	}

	IEnumerator WaitBeforeDialogs()
	{
		if(screenFadeBeforeDialog == true)
		{
			questManager.fader.gameObject.SetActive(true);

			// Fading.
			questManager.fader.GetComponent<Fader>().ExecuteFading();
			// The one-second wait lets the fade cover the screen before the dialogue and the
			// object changes appear.
			yield return new WaitForSeconds(1);
		}
		else
		{
			yield return new WaitForSeconds(0);
		}

		PopulateDialogueManager();
		BeforeDialogSetting();
		ExecuteDialogues();
	}

	/// <summary>
	/// Writes into allLevelDialogues[0] by index, so that array must already hold at least
	/// dialogues.Length entries. Entries past that keep their previous text. The object and sprite
	/// arrays are replaced with new arrays of matching length on every call.
	/// </summary>
	public void PopulateDialogueManager()
	{
		dialogManager.enableObjects = new GameObject[enableObject.Length];
		dialogManager.disableObjects = new GameObject[disableObject.Length];
		
		dialogManager.characters = new Sprite[characters.Length];
		
		for(int i=0; i<dialogues.Length; i++)
		{
			if(dialogues[i].actor == Actor.Player)
			{
				dialogManager.allLevelDialogues[0].dialogues[i].actor = DialogueManager.Actor.Player;
			}
			if(dialogues[i].actor == Actor.NPC)
			{
				dialogManager.allLevelDialogues[0].dialogues[i].actor = DialogueManager.Actor.NPC;
			}
			
			dialogManager.allLevelDialogues[0].dialogues[i].message = dialogues[i].dialogue;
		}
		
		for(int i=0; i<enableObject.Length; i++)
		{
			dialogManager.enableObjects[i] = enableObject[i];
		}		
		
		for(int i=0; i<disableObject.Length; i++)
		{
			dialogManager.disableObjects[i] = disableObject[i];
		}		
		
		for(int i=0; i<characters.Length; i++)
		{
			dialogManager.characters[i] = characters[i];
		}
		
		dialogManager.currentModel = currentModel;
		dialogManager.playerModel = questManager.GetComponent<dogsactive>().currentModel;
	}
	
	void BeforeDialogSetting()
	{
		if(giveAnything == true)
		{
			if(currentModel)
			{
				// Both this model and the player's model need an Animator with a state named Give.
				currentModel.GetComponent<Animator>().Play("Give");
				questManager.GetComponent<dogsactive>().currentModel.GetComponent<Animator>().Play("Give");
			}
		
			if(GetComponent<PlayerItemsStatus>())
			{
				if(GetComponent<PlayerItemsStatus>().disableAllItems == true)
				{
					GetComponent<PlayerItemsStatus>().DisableAllPlayerItems(questManager);
				}
				else
				{
					GetComponent<PlayerItemsStatus>().Execute(questManager);
				}
			}
		}
		
		// Each object listed here must carry an AIfriendC component.
		for(int i=0; i<beforeChatObjects.enableObject.Length; i++)
		{
			beforeChatObjects.enableObject[i].SetActive(true);
			
			beforeChatObjects.enableObject[i].GetComponent<AIfriendC>().enabled = true;
		}

		for(int i=0; i<beforeChatObjects.disableObject.Length; i++)
		{
			// Size 0 hides the minimap marker at once. Deactivation follows 0.3 s later in
			// OffFriendMarker, with one coroutine started per entry.
			beforeChatObjects.disableObject[i].GetComponent<bl_MiniMapItem>().Size = 0;

			StartCoroutine(OffFriendMarker(i));
		}
	}

	public void ExecuteDialogues()
	{
		// Then it is executed.
		dialogManager.ExecuteDialogues(0);
		// Marks this as a touch-started chat rather than a level-start chat, and hands this object
		// to DialogueManager as the current chat.
		dialogManager.levelStarter = false;
		dialogManager.normalChat = true;
		dialogManager.SetCurrentChat(gameObject);
	}

	/// <summary>
	/// If the player touches the this object trigger collider for dialogues.
	/// </summary>
	/// <param name="other"></param>
	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.tag == "Player")
		{
			// This runs on every Player entry, even when buttonInteract leaves the dialogue to a
			// button press.
			questManager.reached("Hero");

			if(buttonInteract == false)
			{
				StartDialogue();
			}
		} 
	}
	
	public IEnumerator OffFriendMarker(int index)
	{	
		yield return new WaitForSeconds(0.3f);

		beforeChatObjects.disableObject[index].SetActive(false);
		
		yield return new WaitForSeconds(0.3f);
	}
}
