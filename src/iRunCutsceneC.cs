using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider))]
public class iRunCutsceneC : MonoBehaviour 
{
	private	QuestManager questManager;

	/// <summary>
	/// This is the cutscene gameobject with its own video and vocals.
	/// </summary>
	public GameObject cutsceneObjects; 

	/// <summary>
	/// If false, the cutscene starts as soon as the player enters this object's trigger.
	/// </summary>
	public bool buttonInteract;

	/// <summary>
	/// Use this if you want to separate the cutscene into two parts with different audio.
	/// </summary>
	public GameObject nextCutscene;

	/// <summary>
	/// This allows the user to set the gameobjects which needs to be activated and disabled after the cutscene has ended.
	/// </summary>
	public GameObject[] enableObject, disableObject;

	/// <summary>
	/// This refers to the time period wherein the cutscene will be displayed before the user can do something with the game.
	/// </summary>
	public float cutsceneTimePeriod = 4;

	/// <summary>
	/// This variable is initialized in the beginning to call the QuestManager attached in the scene.
	/// </summary>
	void Start()
	{
		questManager = FindObjectOfType(typeof (QuestManager)) as QuestManager;
	}
	
	/// <summary>
	/// Initializing and activating the cutscene. Runs CutsceneRoutine as a coroutine.
	/// </summary>
	public void Run()
	{
		StartCoroutine(CutsceneRoutine());
	}

	/// <summary>
	/// Hides the GUI, the gameplay camera and the dog while the cutscene plays. They come back only
	/// in the final branch.
	/// </summary>
	IEnumerator CutsceneRoutine()
	{
		questManager.hideGUI();		
		questManager.GetComponent<dogsactive>().getActiveCamera().SetActive(false);
		questManager.GetComponent<dogsactive>().germanshepherds.SetActive(false);
		cutsceneObjects.SetActive(true);
		yield return new WaitForSeconds(cutsceneTimePeriod);

		if(nextCutscene)
		{
			questManager.fader.gameObject.SetActive(true);
			
			// Fading.
			questManager.fader.GetComponent<Fader>().ExecuteFading();
			yield return new WaitForSeconds(1f);

			cutsceneObjects.SetActive(false);

			cutsceneObjects = nextCutscene;

			// Clearing nextCutscene sends the recursive Run into the final branch, so at most two
			// parts play. With the default period that is 4 + 1 s fade + 4 = 9 s.
			nextCutscene = null;

			cutsceneObjects.SetActive(true);
			Run();
		}
		else
		{
			questManager.GetComponent<dogsactive>().germanshepherds.SetActive(true);
			questManager.GetComponent<dogsactive>().getActiveCamera().SetActive(true);
			cutsceneObjects.SetActive(false);
			questManager.showGUI();
			Execute();
		}
	}

	public void Execute()
	{
		for(int i=0; i<enableObject.Length; i++)
		{
			enableObject[i].SetActive(true);
		}

		for(int i=0; i<disableObject.Length; i++)
		{
			disableObject[i].SetActive(false);
		}

		// Destroying this trigger means the cutscene and the object toggling happen only once.
		Destroy(gameObject);
	}

	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.tag == "Player")
		{
			if(buttonInteract == false)
			{
				Run();
				// Using the player's own height turns it only about the vertical axis.
				other.transform.LookAt(new Vector3(transform.position.x, other.transform.position.y, transform.position.z));
			}
		}
	}
}
