/*
 * Shows a loading screen: starts ads and a banner, hides the exit canvas, and fills an image over
 * about four seconds before activating the main canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LoadingBar : MonoBehaviour 
{
	//Load Bar setting : 
	public Image LoadImage;
	public Canvas MainCanvas;
	public Canvas ExitCanvas;


	void Awake () 
	{
		ExitCanvas.gameObject.SetActive(false);
	}
	
	void Start () 
	{
		ConsoliAds.Instance.initialize(true);
		ConsoliAds.Instance.ShowBanner(0);
		ConsoliAds.Instance.LoadRewarded(0);
		ExitCanvas.gameObject.SetActive(false);
		// Restores normal time so the deltaTime-driven fill in Update advances even if a previous
		// scene left time paused.
		Time.timeScale = 1;
	}
	
	void Update()
	{
		//Loading_Bar Duration : 
		LoadImage.fillAmount += Time.deltaTime / 4.0f;
		if(LoadImage.fillAmount == 1)
		{
			MainCanvas.gameObject.SetActive(true);
		}
	}
	
	IEnumerator LoadBar()
	{
		yield return new WaitForSeconds (6);
	}
}
