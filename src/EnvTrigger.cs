/*
 * Reacts to the player's trigger contacts. Entering an object on the "Extra" layer switches
 * environment patches on or off according to that object's SetID number, and the "Swim" layer puts
 * the player into a swimming state. Swimming raises animator layer 2 to full weight, zeroes
 * gravity, disables the character motor, hides the camera's first child, shows a splash and stops
 * the friend AIs. Leaving the water reverses this. Friends come back on exit only once the quest
 * key at index 2 is saved as 1.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnvTrigger : MonoBehaviour {


    public GameObject[] EnvPatch;
    public GameObject[] SwimObject;

    public Camera MainCamera;
    public GameObject GameManager;

    public GameObject WaterSplash;



    public void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.layer == LayerMask.NameToLayer("Extra"))
        {
            // The hit object needs a SetID component, and EnvPatch must hold at least three
            // entries, since ids 2, 3 and 5 touch index 2.
            int patchId = other.gameObject.GetComponent<SetID>().ID;

            if (patchId == 0)
            {
                EnvPatch[1].gameObject.SetActive(true);
                EnvPatch[0].gameObject.SetActive(false);
            }
            if (patchId == 1)
            {
                EnvPatch[0].gameObject.SetActive(true);
                EnvPatch[1].gameObject.SetActive(false);
                EnvPatch[1].gameObject.SetActive(false);
            }
            if (patchId == 2)
            {
                EnvPatch[2].gameObject.SetActive(true);
                EnvPatch[0].gameObject.SetActive(false);
            }
            if (patchId == 3)
            {
                EnvPatch[2].gameObject.SetActive(false);
                EnvPatch[1].gameObject.SetActive(false);
                EnvPatch[0].gameObject.SetActive(true);
            }
            // Ids 4 and 5 only switch a patch on and leave the others as they are.
            if (patchId == 4)
            {
                EnvPatch[1].gameObject.SetActive(true);
            }
            if (patchId == 5)
            {
                EnvPatch[2].gameObject.SetActive(true);
            }

        }

        if (other.gameObject.layer == LayerMask.NameToLayer("Swim"))
        {

			// The fall sound plays only on entry, while the state changes below are repeated on
			// every stay step.
			GameManager.GetComponent<AudioSource>().PlayOneShot(GameManager.GetComponent<SoundContainer>().fallSound, 0.8f);
			GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().SetLayerWeight(2, 1);
            GetComponent<CharacterMotorC>().movement.gravity = 0f;
            GetComponent<CharacterMotorC>().enabled = false;
            MainCamera.transform.GetChild(0).gameObject.SetActive(false);
            WaterSplash.gameObject.SetActive(true);

            // The loop covers indices 0 to 2, so PlayerFriends needs at least three entries.
            for (int i = 0; i <= 2; i++)
            {
                GameManager.GetComponent<QuestManager>().PlayerFriends[i].GetComponent<AIfriendC>().enabled = false;
            }
        }
    }
    //when player on the water,Friend AI are not moving ,,,,STAY
    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Swim"))
        {
			GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().SetLayerWeight(2, 1);
            GetComponent<CharacterMotorC>().movement.gravity = 0f;
            GetComponent<CharacterMotorC>().enabled = false;
            MainCamera.transform.GetChild(0).gameObject.SetActive(false);
            WaterSplash.gameObject.SetActive(true);

            // Unlike entry, stay also deactivates the friends' objects, so they stay hidden until
            // exit reactivates them.
            for (int i = 0; i <= 2; i++)
            {
                GameManager.GetComponent<QuestManager>().PlayerFriends[i].gameObject.SetActive(false);
                GameManager.GetComponent<QuestManager>().PlayerFriends[i].GetComponent<AIfriendC>().enabled = false;
            }
        }
    }

    //after completing Mini quest and done with  boat,,,,,,EXIT WATER
    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Swim"))
        {
            GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().SetLayerWeight(2, 0);
            // Gravity is set back to a fixed 20, not to a value saved on entry.
            GetComponent<CharacterMotorC>().movement.gravity = 20f;
            GetComponent<CharacterMotorC>().enabled = true;
            MainCamera.transform.GetChild(0).gameObject.SetActive(true);
            WaterSplash.gameObject.SetActive(false);

            // If this quest flag is not 1, the friends stay deactivated after the player leaves
            // the water.
            if (PlayerPrefs.GetInt(GameManager.GetComponent<QuestManager>().offQuestKey[2]) == 1)
            {
                GameManager.GetComponent<QuestManager>().N_ofQuest[2].gameObject.SetActive(false);

                for (int i = 0; i <= 2; i++)
                {
                    GameManager.GetComponent<QuestManager>().PlayerFriends[i].gameObject.SetActive(true);
                    GameManager.GetComponent<QuestManager>().PlayerFriends[i].GetComponent<AIfriendC>().enabled = true;
                }
            }

        }
    }
}
