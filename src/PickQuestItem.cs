using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Handles quest pickups: wood is collected right away, and a boat is reported to QuestManager.
/// </summary>
public class PickQuestItem : MonoBehaviour
{
    public GameObject TriggerObject;

    public int pickID;

	public GameObject GameManager;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
    void Update ()
    {
		
	}

    //When we hit the Item(wood or boat) ......then it is quest item and enable quest marker as well collect wood item from collect quest
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag ("Wood")) 
		{
			GameManager.GetComponent<QuestManager> ().reached ("Wood");

			other.gameObject.SetActive (false);
			GameManager.GetComponent<AudioSource> ().PlayOneShot (GameManager.GetComponent<QuestManager> ().PickSound, 0.8f);
		}

        if (other.gameObject.CompareTag("Boat"))
        {
			pickID = other.gameObject.GetComponent<SetID> ().ID;
			GameManager.GetComponent<QuestManager>().reached("Boat");
            this.TriggerObject = other.gameObject;
			// Hides the minimap marker at once; the boat itself is disabled 0.5 s later.
			other.GetComponent<bl_MiniMapItem>().Size = 0;
            StartCoroutine(o_QuestMarker());
			GameManager.GetComponent<AudioSource> ().PlayOneShot (GameManager.GetComponent<QuestManager> ().PickSound, 0.8f);
			GameManager.GetComponent<QuestManager> ().hideGUI ();

        }
    }

    public IEnumerator o_QuestMarker()
    {
        yield return new WaitForSeconds(0.5f);
        this.TriggerObject.gameObject.SetActive(false);

    }
}
