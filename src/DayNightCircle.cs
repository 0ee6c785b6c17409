/*
 * Drives a day/night cycle from a filled UI image. While the "bagoff" preference is 1, the image
 * drains from 1 to 0: the top half shows the day skybox, light and icon, and the bottom half shows
 * the night ones. Each time the image empties, it refills to 1 and one day comes off a counter.
 * Fill and count are saved to PlayerPrefs, so a reload resumes them. When the count drops below 1
 * the end panel appears, and its button handler wipes all preferences and returns to the main
 * menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DayNightCircle : MonoBehaviour
{

    public Image DayNightImage;

    [System.Serializable]
    public class DayNightClass
    {
        public Material SkyBoxs;
        public Light Direction;
        public Image LightImage;
    }

    public DayNightClass[] dayNightClass;

    [System.Serializable]
    public class DayCounter
    {
        public int DayCount;
        public Text DayCounterText;
        public string D_Counter_key = "NoOfDays";
    }

    public DayCounter dayCounter;

    public string D_N_Key = "D_N_Key";

    public Image DaysEndPanel;
    public Text DaysEndText;


    // Use this for initialization
    void Start()
    {
        // Saved values win over the inspector values, which only act as defaults for a first run
        // with no saved keys.
        DayNightImage.fillAmount = PlayerPrefs.GetFloat(D_N_Key, DayNightImage.fillAmount);
        dayCounter.DayCount = PlayerPrefs.GetInt(dayCounter.D_Counter_key, dayCounter.DayCount);
        dayCounter.DayCounterText.text = dayCounter.DayCount.ToString();

    }

    void Update()
    {

        // This is checked every frame, so once the days run out the panel stays up and hideGUI is
        // called again on each frame.
        if (dayCounter.DayCount < 1)
        {
            DayNightImage.gameObject.SetActive(false);
            DaysEndPanel.gameObject.SetActive(true);
            GetComponent<QuestManager>().hideGUI();
        }

        if (PlayerPrefs.GetInt("bagoff") == 1)
        {
            // A full drain from 1 to 0 takes 300 seconds of play; at 60 frames per second each
            // frame removes about 0.0000556.
            DayNightImage.fillAmount -= Time.deltaTime / 300f;
        }

        PlayerPrefs.SetFloat(D_N_Key, DayNightImage.fillAmount);
        //day
        if (DayNightImage.fillAmount <= 1f && DayNightImage.fillAmount >= 0.5)
        {
            RenderSettings.skybox = dayNightClass[0].SkyBoxs;
            dayNightClass[0].Direction.gameObject.SetActive(true);
            dayNightClass[1].Direction.gameObject.SetActive(false);
            dayNightClass[0].LightImage.gameObject.SetActive(true);
            dayNightClass[1].LightImage.gameObject.SetActive(false);
        }
        //night
        if (DayNightImage.fillAmount <= 0.5 && DayNightImage.fillAmount >= 0f)
        {
            // At exactly 0.5 both the day and night branches run, and night wins because its
            // branch comes second.
            RenderSettings.skybox = dayNightClass[1].SkyBoxs;
            dayNightClass[1].Direction.gameObject.SetActive(true);
            dayNightClass[0].Direction.gameObject.SetActive(false);
            dayNightClass[1].LightImage.gameObject.SetActive(true);
            dayNightClass[0].LightImage.gameObject.SetActive(false);

            // Image.fillAmount is clamped to the 0–1 range, so the decrement settles at exactly 0
            // and this equality can match.
            if (DayNightImage.fillAmount == 0)
            {
                DayNightImage.fillAmount = 1f;
                PlayerPrefs.SetFloat(D_N_Key, 1);
                dayCounter.DayCount -= 1;
                dayCounter.DayCounterText.text = dayCounter.DayCount.ToString();
                PlayerPrefs.SetInt(dayCounter.D_Counter_key, dayCounter.DayCount);
            }
        }
    }


    public void f_DaysEnd()
    {
        GetComponent<QuestManager>().Play_ButtonClickSound();

        StartCoroutine(WaitForMenu());
    }

    IEnumerator WaitForMenu()
    {
        DaysEndPanel.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        // Wipes all saved progress, then seeds full hunger and thirst for the next run. This comes
        // after the wait, so nothing the scene saves in the meantime outlives the wipe.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetFloat("HungerKey",100);
        PlayerPrefs.SetFloat("ThirstKey", 100);
        SceneManager.LoadScene("MainMenu");
    }
}
