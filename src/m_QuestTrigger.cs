using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the player and reacts to quest, water fill and final boat triggers.
/// </summary>
public class m_QuestTrigger : MonoBehaviour
{
	public Button QuestOpenbtn;
	public GameObject trigobject;
	public GameObject BoatFinalCutScene;
	public GameObject GameManager;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}



	//WHEN YOU HIT MiNI TO SHOW OPEN BUTTTON TO OPEN MINI QUEST
	public void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.CompareTag ("Quest")) {
			QuestOpenbtn.gameObject.SetActive (true);
			// Remembers the last quest trigger entered; ReadQUest reads its ID, so it must have an
			// M_trigobj.
			trigobject = other.gameObject;
			print (trigobject.GetComponent<M_trigobj>().ID);
		}

		//WATER FILL BUTTON AT THE BRIDGE
		if (other.tag == "WaterFill") {
			GameManager.GetComponent<MyInventroy>().b_FillWater.gameObject.SetActive(true);
		}

		//FINAL BOAT TO CLEAR THE GAME
		if (other.tag == "FinalBoat") {
			StartCoroutine(FinalCutScene());
			GameManager.GetComponent<QuestManager>().hideGUI();
		}
			
	}
	//EXIT FROM THE TRIGGER,,,,WHEN YOU EXIT THEN OFF THE open button to open Mini QUEST
	void OnTriggerExit(Collider other)
	{
		if (other.tag == "Quest") {
			QuestOpenbtn.gameObject.SetActive (false);
		}

		if (other.tag == "WaterFill") {
			GameManager.GetComponent<MyInventroy>().b_FillWater.gameObject.SetActive(false);
		}

	}



	//READ THE QUEST .. CALL WHEN PRESS BUTTON
	public void ReadQUest ()
	{
		// Called from the open button, which is only shown after a quest trigger has set
		// trigobject.
		print ("please complete the quest");

				// The M_trigobj ID is used directly as an index into Quests.allQuests.
				if (GameManager.GetComponent<Quests> ().allQuests [trigobject.GetComponent<M_trigobj>().ID].complete) {
						GameManager.GetComponent<M_Q_UI> ().questUI.QuestComplete.gameObject.SetActive (true);
						GameManager.GetComponent<M_Q_UI>().questUI.CompleteText.text = GameManager.GetComponent<Quests> ().allQuests [trigobject.GetComponent<M_trigobj>().ID].finishstatment;
						QuestOpenbtn.gameObject.SetActive (false);

				} 

				else {
						GameManager.GetComponent<M_Q_UI> ().questUI.QuestPanel.gameObject.SetActive (true);
						GameManager.GetComponent<M_Q_UI>().questUI.QuestText.text = GameManager.GetComponent<Quests> ().allQuests [trigobject.GetComponent<M_trigobj>().ID].statement;
					if (trigobject.GetComponent<M_trigobj> ().ID == 2) {
						GameManager.GetComponent<M_Q_UI> ().questUI.questImages [0].gameObject.SetActive (true);
						GameManager.GetComponent<M_Q_UI> ().questUI.questImages [1].gameObject.SetActive (false);

					} 
					else if (trigobject.GetComponent<M_trigobj> ().ID == 3) {
						GameManager.GetComponent<M_Q_UI> ().questUI.questImages [1].gameObject.SetActive (true);
						GameManager.GetComponent<M_Q_UI> ().questUI.questImages [0].gameObject.SetActive (false);
					}

						QuestOpenbtn.gameObject.SetActive (false);
				}
		
	}


	//-----------------IT IS FOR BRIDGE FILLING
	public void f_FillWater(){

		GameManager.GetComponent<AudioSource>().PlayOneShot(GameManager.GetComponent<SoundContainer>().drinkSound, 0.8f);

		// Passing id 3 goes through the water rule in SavetItem, so the bottle ends up with at
		// least 5.
		GameManager.GetComponent<MyInventroy>().SavetItem (3, "Water");
		GameManager.GetComponent<MyInventroy>().b_FillWater.gameObject.SetActive (false);
	}
	//CUTSCENE FOR FINAL BOAT ACTIONS

	public IEnumerator FinalCutScene(){
		yield return new WaitForSeconds (1.0f);
		BoatFinalCutScene.gameObject.SetActive (true);
		yield return new WaitForSeconds (3.0f);
		GameManager.GetComponent<DayNightCircle>().DaysEndPanel.gameObject.SetActive(true);
		GameManager.GetComponent<DayNightCircle>().DaysEndText.text = string.Empty;
		GameManager.GetComponent<DayNightCircle> ().DaysEndText.text =  "Congratulation You Have Completed All Task Sucessfully and Back Home Safely";
	}

}
