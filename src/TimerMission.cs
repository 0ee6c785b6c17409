using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TimerMission : MonoBehaviour {

	public QuestManager questM;												// Questmanager reference to trigger the gameover state
	public Text timeText;													// time text refrence
	public int maxTime;														// set max time on display
	public bool runTimer;													// start countdown

	int counter;																// set counter to maxtime * 1
	/// <summary>
	/// Resets the counter. Without start, the countdown waits until runTimer is set from outside.
	/// </summary>
	public void SetTimer(int maxtime, bool start = false)						// pass maxtime and auto activate timer if desired!
	{
		maxTime = maxtime;
		counter = maxTime;
		if (start) 
		{
			runTimer = true;
		}
	}

	void Start()
	{
		SetTimer(maxTime, runTimer);
	}

	void Update()
	{
		if (runTimer) 																// if runtimer true
		{
			// timer clears runTimer at once, so only one tick coroutine is started per second.
			StartCoroutine (timer ());												// start coroutine
		}
	}

	IEnumerator timer()																// timer coroutine
	{
		runTimer = false;															// set to false immediately to prevent bugs

		yield return new WaitForSeconds (1);										// wait for one seconds

		// Shows the value before it is decremented. With maxtime 10 the text reads 10 after one
		// second and 0 after eleven.
		timeText.text = counter.ToString();								// display time -> convert int to string -> set int include counter

		if (counter > 0) 															// count down <- don't change logic!
		{
			counter--;
			runTimer = true;														// reactivate the runtimer for looping
		} else if (questM && questM.succeed == false) 								// if counter <= 0 && questM ref == true && not succeeded?
		{
			questM.GameOver ();														// gameover state -> reload scene
			timeText.text = "Time Over";							// display timeOver
		}
	}
}
