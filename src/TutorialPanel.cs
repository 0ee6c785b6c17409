/*
 * Drives a tutorial sequence through trigger collisions and UI button handlers, and keeps progress
 * in PlayerPrefs under the keys held in offappale and offbag. Start reads those flags so that a
 * reload skips pickups already made. OnTriggerEnter handles the apple, quest-zone and bag pickups.
 * The public methods chain as button steps: opentutorialpanel, accepttutorial, then after the bag
 * pickup hideScoreTeller and startMissionFun. All game-wide effects go through components on the
 * GameManager object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class TutorialPanel : MonoBehaviour
{
    public Image ApplePanel,QuestPanelTutorial,questinfotutorial,scoreteller,startMission;
    public Canvas TutorialCanvas;
    public GameObject apple,bagpack,GameManager,InventInButton;
    /// <summary>
    /// PlayerPrefs key names; a stored value of 1 marks the apple or the bag as taken.
    /// </summary>
    public string offappale = "appleoff",offbag="bagoff";
    public int ofapple,ofbag,CollectCoins=200;    
    void Start()
    {
        // GetInt returns 0 for a missing key, so a fresh save leaves both pickups active.
        ofapple = PlayerPrefs.GetInt(offappale);
        ofbag = PlayerPrefs.GetInt(offbag);
        if(ofapple == 1)
        {
            apple.gameObject.SetActive(false);
        }
        // Restores the post-bag state: bag shown through QuestManager, first quest marker hidden,
        // inventory button enabled.
        if(ofbag==1)
        {
            bagpack.gameObject.SetActive(false);
            GameManager.GetComponent<QuestManager>().bagObject.gameObject.SetActive(true);
            GameManager.GetComponent<QuestManager>().N_ofQuest[0].gameObject.SetActive(false);
            InventInButton.gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Apple"))
        {
            GameManager.GetComponent<AudioSource>().PlayOneShot(GameManager.
                GetComponent<QuestManager>().PickSound, 0.8f);
            ApplePanel.gameObject.SetActive(true);
            GameManager.GetComponent<QuestManager>().hideGUI();
            /////////PlayerPrefs////////////////
            PlayerPrefs.SetInt(offappale, 1);
        }

        if(other.gameObject.CompareTag("T_Quest"))
        {
            QuestPanelTutorial.gameObject.SetActive(true);
        }
        // Example: with CollectCoins at 200, the coin text shows 200 and TotalScore is stored as
        // 200, replacing any earlier value.
        if (other.gameObject.CompareTag("BagPick"))
        {
            GameManager.GetComponent<AudioSource>().PlayOneShot(GameManager.GetComponent<QuestManager>().PickSound, 0.8f);
            other.gameObject.SetActive(false);
            GameManager.GetComponent<QuestManager>().bagObject.gameObject.SetActive(true);
            PlayerPrefs.SetInt(offbag, 1);
            scoreteller.gameObject.SetActive(true);
            GameManager.GetComponent<QuestManager>().ShowCoins.text = CollectCoins.ToString();
            PlayerPrefs.SetInt("TotalScore", CollectCoins);
        }
    }
    /// <summary>
    /// Leaving the quest zone hides the prompt, so it shows only while the player stands inside.
    /// </summary>
    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("T_Quest"))
        {
            QuestPanelTutorial.gameObject.SetActive(false);
        }
    }
    public void OpenInvent()
    {
        GameManager.GetComponent<MyInventroy>().OnOpenPanel();
        ApplePanel.gameObject.SetActive(false);
        TutorialCanvas.gameObject.SetActive(true);
    }
    public void CloseInvent()
    {
        GameManager.GetComponent<MyInventroy>().OnClosePanel();
        TutorialCanvas.gameObject.SetActive(false);
        GameManager.GetComponent<QuestManager>().N_ofQuest[0].gameObject.SetActive(true);
    }
    public void opentutorialpanel()
    {
        QuestPanelTutorial.gameObject.SetActive(false);
        questinfotutorial.gameObject.SetActive(true);
    }
    public void accepttutorial()
    {
        questinfotutorial.gameObject.SetActive(false);
        GameManager.GetComponent<QuestManager>().N_ofQuest[0].gameObject.SetActive(false);
        bagpack.gameObject.SetActive(true);
    }
    public void hideScoreTeller()
    {
        scoreteller.gameObject.SetActive(false);
        startMission.gameObject.SetActive(true);
    }
    public void startMissionFun()
    {
        startMission.gameObject.SetActive(false);
        GameManager.GetComponent<QuestManager>().showGUI();
       // Reads the bag flag by its literal key, which matches the default value of offbag.
       if ( PlayerPrefs.GetInt("bagoff") == 1 )
        {
            GameManager.GetComponent<DayNightCircle>().DayNightImage.gameObject.SetActive(true);
        }
        // gameplay.count indexes the players array to choose which player gets hunger enabled.
        GameManager.GetComponent<QuestManager>().players[gameplay.count].GetComponent<NewHealthBarC>().allowHunger = true;
        InventInButton.gameObject.SetActive(true);
    }
}
