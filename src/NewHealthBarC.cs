using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hunger and thirst fall over time while allowHunger is set; they show on the bars and are kept under
/// "HungerKey" and "ThirstKey".
/// </summary>
public class NewHealthBarC : MonoBehaviour {

	public float hunger = 100;
	public float thirst = 100;
	public bool allowHunger;
	public float hungerSpeed = 0.3f;
	public float thirstSpeed = 0.5f;
	public Image HungerBar;
	public Image ThirstBar;
	public Image ExpBar;

	void Update () {
		if (!allowHunger) {
			return;
		}
		hunger = System.Math.Max (0f, hunger - hungerSpeed * Time.deltaTime);
		thirst = System.Math.Max (0f, thirst - thirstSpeed * Time.deltaTime);
		Show ();
	}

	public void fillHunger(float amount){
		hunger = System.Math.Min (100f, hunger + amount);
		Show ();
	}

	public void fillThirst(float amount){
		thirst = System.Math.Min (100f, thirst + amount);
		Show ();
	}

	void Show(){
		HungerBar.fillAmount = hunger / 100;
		ThirstBar.fillAmount = thirst / 100;
		PlayerPrefs.SetFloat ("HungerKey", hunger);
		PlayerPrefs.SetFloat ("ThirstKey", thirst);
	}
}
