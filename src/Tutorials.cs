/*
 * Steps through the tutorial panel's children one button press at a time, showing the next and
 * hiding the previous; once past the last, it closes the panel and enables play.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Tutorials : MonoBehaviour {

	public Image tutorialPanel;
	[HideInInspector]
	public int progress;

	public void tutorialOk()
	{
		GetComponent<QuestManager> ().Play_ButtonClickSound ();
		PlayerPrefs.SetInt ("Tutorial", 0);
		// With three children, presses one to three show children 0 to 2, and the fourth press
		// (progress 3) ends the tutorial.
		if (progress > tutorialPanel.transform.childCount-1) 
		{
			tutorialPanel.gameObject.SetActive (false);
			GetComponent<QuestManager> ().SphereApple.gameObject.SetActive (true);
			GetComponent<dogsactive> ().enableComponents ();
		} 
		else 
		{
			tutorialPanel.gameObject.SetActive (true);
			tutorialPanel.transform.GetChild (progress).gameObject.SetActive (true);
			if (progress > 0) 
			{
				tutorialPanel.transform.GetChild (progress - 1).gameObject.SetActive (false);	
			}
			progress++;
		}
	}
}
