/*
 * Records the current player's transform every frame. It reads QuestManager.players at index
 * gameplay.count and writes the world position and Euler rotation to PlayerPrefs as six floats
 * under the configurable keys.
 */
using UnityEngine;

public class CharacterPosition : MonoBehaviour
{

	QuestManager qms;
	public string PosKeyx = "Posx";
	public string PosKeyy = "Posy";
	public string PosKeyz = "Posz";
	public string PosKeyxr = "Posxr";
	public string PosKeyyr = "Posyr";
	public string PosKeyzr = "Poszr";


	// Use this for initialization
	void Start ()
	{

		// Update depends on this lookup, and qms stays null if no QuestManager exists in the
		// scene.
		qms = FindObjectOfType (typeof(QuestManager)) as QuestManager;
	}
	
	// Update is called once per frame
	void Update ()
	{

		// gameplay.count must be a valid index into players on every frame, or these writes throw.
		PlayerPrefs.SetFloat (PosKeyx, qms.players [gameplay.count].transform.position.x);
		PlayerPrefs.SetFloat (PosKeyy, qms.players [gameplay.count].transform.position.y);
		PlayerPrefs.SetFloat (PosKeyz, qms.players [gameplay.count].transform.position.z);
		// Euler angles in degrees, as QuestManager.settingPositions reads them back.
		PlayerPrefs.SetFloat (PosKeyxr, qms.players [gameplay.count].transform.eulerAngles.x);
		PlayerPrefs.SetFloat (PosKeyyr, qms.players [gameplay.count].transform.eulerAngles.y);
		PlayerPrefs.SetFloat (PosKeyzr, qms.players [gameplay.count].transform.eulerAngles.z);






	}


}
