/*
 * Plays one scripted island session: the tutorial, the apple and bag, and the wood quest, then
 * lets time pass. After that it builds the classroom, the boat cutscene and the loading screen in
 * turn, calling Host.Unload before each one. Every step goes through the calls the UI would make,
 * such as button onClick and Scenes.Touch for contacts, and Show prints what results.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays a short session on the island as a player would, printing what the game shows, then
/// looks in on the classroom, the boat cutscene and the loading screen.
/// </summary>
public static class Program
{
	/// <summary>
	/// Prefixes each line with Time.time to one decimal, right-aligned in six characters, so 12.34
	/// prints as "[  12.3 s] ".
	/// </summary>
	static void Show(string what) { Console.WriteLine("[" + Time.time.ToString("F1").PadLeft(6) + " s] " + what); }

	static string Open(params Image[] panels)
	{
		string open = "";
		// Reads activeSelf, so a panel switched on under an inactive parent still counts as open;
		// with A and C on and B off the result is "A, C", and with none on it is "none".
		foreach (Image p in panels) if (p.gameObject.activeSelf) open += (open == "" ? "" : ", ") + p.name;
		return open == "" ? "none" : open;
	}

	public static void Main()
	{
		Scenes island = Scenes.Island();
		QuestManager qm = island.questManager;
		M_Q_UI.QuestUI questUI = island.gameManager.GetComponent<M_Q_UI>().questUI;
		TutorialPanel tutorial = island.player.GetComponent<TutorialPanel>();
		Host.Step();
		Show("Island. Tutorial: " + Open(island.gameManager.GetComponent<Tutorials>().tutorialPanel) + ", coins " + qm.ShowCoins.text);
		// Three calls, one for each page Scenes puts under the tutorial panel.
		for (int page = 0; page < 3; page++) island.gameManager.GetComponent<Tutorials>().tutorialOk();
		Show("Tutorial read; apple sphere shown: " + qm.SphereApple.activeSelf);

		Scenes.Touch(island.player, island.apple);
		Show("Apple found: " + Open(tutorial.ApplePanel));
		tutorial.OpenInvent();
		tutorial.CloseInvent();
		Scenes.Touch(island.player, island.tutorialQuest);
		tutorial.opentutorialpanel();
		tutorial.accepttutorial();
		Show("Bag to find: " + island.bag.activeSelf);
		// Touch does nothing while the bag is inactive, so this pickup counts only if the flag
		// printed above was true.
		Scenes.Touch(island.player, island.bag);
		Show("Bag picked up: " + Open(tutorial.scoreteller) + ", coins " + qm.ShowCoins.text);
		tutorial.hideScoreTeller();
		tutorial.startMissionFun();
		Show("Mission started, HUD on: " + qm.canvas.gameObject.activeSelf);

		Scenes.Touch(island.player, island.woodQuest);
		island.player.GetComponent<m_QuestTrigger>().QuestOpenbtn.onClick.Invoke();
		Show("Quest offered: " + questUI.QuestText.text);
		questUI.AcceptButton.onClick.Invoke();
		Host.Step();
		// Each wood sits under the zone 1 enemies object, so Touch reaches it only while that zone
		// is active.
		foreach (GameObject wood in island.woods)
		{
			Scenes.Touch(island.player, wood);
			Host.Step();
			Show("Wood picked up; left to find: " + qm.getTargetsAmount()[0]);
		}
		Show("Quest complete: " + Open(questUI.QuestComplete) + ": " + questUI.CompleteText.text + ", coins " + qm.ShowCoins.text);
		qm.f_QuestComplete();

		Show("A day passes. Days left: " + qm.GetComponent<DayNightCircle>().dayCounter.DayCounterText.text);
		Host.Run(300, 0.1f);
		Show("Days left: " + qm.GetComponent<DayNightCircle>().dayCounter.DayCounterText.text + ", hunger " + island.player.GetComponent<NewHealthBarC>().hunger.ToString("F0"));

		Host.Unload();
		Scenes classroom = Scenes.Classroom();
		Host.Step();
		// 9 is the classroom quest in Scenes.QuestList.
		classroom.questManager.setQuestID(9);
		// Runs ControlEventHandler.Throw, the listener Scenes gave this button.
		classroom.throwButton.onClick.Invoke();
		Host.Run(0.6f);
		Show("Classroom: chalk thrown, aim hidden: " + !classroom.aim.activeSelf);
		Host.Run(3);
		Show("Aim back: " + classroom.aim.activeSelf);

		Host.Unload();
		Scenes.BoatCutscene();
		Host.Run(20);
		Show("Boat cutscene over; loading scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

		Host.Unload();
		Scenes loading = Scenes.Loading();
		Host.Run(4.1f);
		// Loading builds the main canvas inactive, so true here means it was switched on while the
		// scene ran.
		Show("Loading screen: main menu shown: " + loading.loadingBar.MainCanvas.gameObject.activeSelf);
	}
}
