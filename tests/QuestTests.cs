/*
 * These tests play through the island's quests: quest triggers, accepting and rejecting, progress
 * counts, rewards saved in PlayerPrefs, and the HUD, info, pause and game-over panels. IslandTest
 * first builds the island for a returning player and runs one frame. The Accept helper then
 * touches a trigger, taps its open button and taps accept. Progress comes from Scenes.Touch, from
 * direct QuestManager calls, from simulated key presses such as L, Y and Escape, and from Host.Run
 * for delayed panels. The checks read saved keys, UI state, and the arrays returned by getTargets
 * and getTargetsAmount.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuestTests : IslandTest
{
	[Fact]
	public void FirstStartShowsTheFirstTutorialPageAndPutsThePlayerAtTheStart()
	{
		// The base constructor already built a returning player's scene. That is dropped here, and
		// the keys are cleared again so that Tutorial is unset. Only a score and a hunger value
		// are saved before the new scene is built.
		Host.Unload();
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("TotalScore", 150);
		PlayerPrefs.SetFloat("HungerKey", 40);
		Scenes first = Scenes.Island();
		Host.Step();
		Transform pages = first.gameManager.GetComponent<Tutorials>().tutorialPanel.transform;
		Assert.True(pages.GetChild(0).gameObject.activeSelf);
		Assert.Equal(new Vector3(10, 0, 5), first.player.transform.position);
		Assert.False(first.questManager.zone1enemies.activeSelf);
		Assert.Equal(40, first.player.GetComponent<NewHealthBarC>().hunger);
		// The saved values come back on load: hunger reads 40 and coins read "150". The player
		// starts at (10, 0, 5).
		Assert.Equal("150", first.questManager.ShowCoins.text);
	}

	[Fact]
	public void AQuestTriggerOffersItsQuestOrItsFinishStatement()
	{
		Button open = s.player.GetComponent<m_QuestTrigger>().QuestOpenbtn;
		Scenes.Touch(s.player, s.boatQuest);
		Assert.True(open.gameObject.activeSelf);
		// The "OnTriggerExit" message hides the open button again. The player must re-enter before
		// the button can be tapped.
		Scenes.Touch(s.player, s.boatQuest, "OnTriggerExit");
		Assert.False(open.gameObject.activeSelf);
		Scenes.Touch(s.player, s.boatQuest);
		open.onClick.Invoke();
		Assert.Equal("Find the 4 parts of the boat", ui.QuestText.text);
		Assert.True(ui.questImages[0].gameObject.activeSelf);
		Assert.False(open.gameObject.activeSelf);

		// Marking allQuests[3] complete makes the friends trigger show its finish statement
		// instead of the quest.
		s.gameManager.GetComponent<Quests>().allQuests[3].complete = true;
		Scenes.Touch(s.player, s.friendsQuest);
		open.onClick.Invoke();
		Assert.True(ui.QuestComplete.gameObject.activeSelf);
		Assert.Equal("Your friends are with you", ui.CompleteText.text);
	}

	[Fact]
	public void AcceptingStartsTheQuestAndRejectingHidesIt()
	{
		Accept(s.boatQuest);
		// Accepting the boat quest gives one target, "Boat", with a count of 4. It also turns on
		// zone3enemies and disables the trigger's collider so it cannot be offered again.
		Assert.Equal(new[] { "Boat" }, qm.getTargets());
		Assert.Equal(new[] { 4 }, qm.getTargetsAmount());
		Assert.True(qm.zone3enemies.activeSelf);
		Assert.False(s.boatQuest.GetComponent<BoxCollider>().enabled);
		Assert.False(ui.QuestPanel.gameObject.activeSelf);

		Scenes.Touch(s.player, s.woodQuest);
		s.player.GetComponent<m_QuestTrigger>().QuestOpenbtn.onClick.Invoke();
		// Rejecting only closes the panel. No targets are checked afterwards.
		ui.RejectButton.onClick.Invoke();
		Assert.False(ui.QuestPanel.gameObject.activeSelf);
		ui.QuestComplete.gameObject.SetActive(true);
		qm.f_QuestComplete();
		Assert.False(ui.QuestComplete.gameObject.activeSelf);
	}

	[Fact]
	public void AQuestIdWithNoQuestEndsTheGame()
	{
		// No quest exists for id 10. The game-over panel says "Game Completed !" and plays its
		// GameOver_Open clip.
		qm.setQuestID(10);
		Assert.Equal("Game Completed !", qm.gameOverPanel.GetComponentInChildren<Text>().text);
		Assert.Equal("GameOver_Open", qm.gameOverPanel.GetComponent<Animation>().playedClip);
	}

	[Fact]
	public void ProgressCountsTargetsDownNeverBelowZeroAndIgnoresOtherNames()
	{
		Accept(s.woodQuest);
		// The wood quest starts at 3. reached and targetKilled with "Wood" each take one (3 to 2
		// to 1), and "Stone" changes nothing.
		qm.reached("Wood");
		qm.targetKilled("Wood");
		qm.targetKilled("Stone");
		Assert.Equal(1, qm.getTargetsAmount()[0]);
		// The count goes from 1 to 0, and the second call leaves it at 0.
		qm.targetGoal("Wood");
		qm.targetGoal("Wood");
		Assert.Equal(0, qm.getTargetsAmount()[0]);
		Assert.Equal("1", s.gameManager.GetComponent<HUDEventHandler>().controlsA.scoreText.text);

		// The test writes into the arrays the getters return, turning the quest into two fish. It
		// relies on consumed reading those same arrays.
		qm.getTargets()[0] = "Fish";
		qm.getTargetsAmount()[0] = 2;
		qm.consumed("Fish");
		Assert.Equal("1", qm.animals[0].GetComponentInChildren<Text>().text);
	}

	[Fact]
	public void CompletingTheWoodQuestPaysOnceAndSavesIt()
	{
		s.bag.SetActive(true);
		// The bag is switched on and picked up before the quest is accepted.
		Scenes.Touch(s.player, s.bag);
		Accept(s.woodQuest);
		Scenes.Touch(s.player, s.boatQuest);
		foreach (GameObject wood in s.woods) Scenes.Touch(s.player, wood);
		// Two frames run before completion is checked. Then the reward of 400, starting from
		// cleared keys, and WoodQuestDone = 1 are saved.
		Host.Step();
		Host.Step();
		Assert.True(s.gameManager.GetComponent<Quests>().allQuests[0].complete);
		Assert.Equal(1, PlayerPrefs.GetInt("WoodQuestDone"));
		Assert.Equal(400, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal("400", qm.ShowCoins.text);
		Assert.False(s.woodQuest.activeSelf);
		Assert.True(s.boatQuest.activeSelf);
		Assert.Equal("Quest is successfully Completed", ui.CompleteText.text);
		Host.Run(1);
		// A second later the score is still 400, so the reward was paid only once.
		Assert.Equal(400, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void TheBoatAndFriendsQuestsCompleteAndThenOpenTheBoat()
	{
		Accept(s.boatQuest);
		Scenes.Touch(s.player, s.friendsQuest);
		// With a quest accepted, pressing L and running one frame completes that quest.
		Host.PressKey(KeyCode.L);
		Host.Step();
		Assert.True(QuestManager.Task1);
		Assert.Equal(0, s.boatQuest.GetComponent<bl_MiniMapItem>().Size);
		// The boat trigger hides 0.35 s after completion and the friends trigger appears. The
		// finish message shows about 14 s after completion.
		Host.Run(0.35f);
		Assert.False(s.boatQuest.activeSelf);
		Assert.True(s.friendsQuest.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("BoatQuestDone"));
		Host.Run(13.65f);
		Assert.Equal("You have collect boat parts successfully please go for next task", ui.CompleteText.text);

		Accept(s.friendsQuest);
		Host.PressKey(KeyCode.L);
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("FriendsQuestDone"));
		// TotalScore reads 400 after both the boat and the friends quests are done.
		Assert.Equal(400, PlayerPrefs.GetInt("TotalScore"));
		Host.Run(5);
		Assert.Equal("You have Find your Friends successfully please go for next task", ui.CompleteText.text);
		// The boat's second child gets its collider enabled.
		Assert.True(qm.BoatObjects.transform.GetChild(1).GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void BoatPartsAreBuiltIntoTheBoat()
	{
		Accept(s.boatQuest);
		// Touching boat part 2 hides the HUD canvas while the part is built.
		Scenes.Touch(s.player, s.boatParts[2]);
		Assert.False(qm.canvas.gameObject.activeSelf);
		// At 3.1 s the part shows on the first boat child. At 9.1 s it shows on the second child
		// and the pickup is hidden. At 13.1 s the canvas returns and the count has gone from 4 to
		// 3.
		Host.Run(3.1f);
		Assert.True(qm.BoatObjects.transform.GetChild(0).GetChild(2).gameObject.activeSelf);
		Host.Run(6);
		Assert.True(qm.BoatObjects.transform.GetChild(1).GetChild(2).gameObject.activeSelf);
		Assert.False(s.boatParts[2].activeSelf);
		Host.Run(4);
		Assert.True(qm.canvas.gameObject.activeSelf);
		Assert.Equal(3, qm.getTargetsAmount()[0]);
	}

	[Fact]
	public void ALaterStartRestoresPositionFacingAndFinishedQuests()
	{
		s.player.transform.position = new Vector3(3, 1, 4);
		s.player.transform.rotation = Quaternion.Euler(0, 90, 0);
		PlayerPrefs.SetInt("WoodQuestDone", 1);
		PlayerPrefs.SetInt("BoatQuestDone", 1);
		PlayerPrefs.SetInt("FriendsQuestDone", 1);
		// One frame runs with the new pose before the scene is unloaded and built again.
		Host.Step();
		Host.Unload();
		Scenes again = Scenes.Island();
		Host.Step();
		Assert.Equal(new Vector3(3, 1, 4), again.player.transform.position);
		Assert.Equal(90, again.player.transform.eulerAngles.y, 2);
		Assert.True(QuestManager.Task1 && QuestManager.Task2);
		Assert.False(again.tutorialQuest.activeSelf);
		Assert.False(again.boatQuest.activeSelf);
		Assert.True(again.questManager.BoatObjects.transform.GetChild(1).GetChild(3).gameObject.activeSelf);
		Assert.True(again.questManager.PlayerFriends[2].GetComponent<AIfriendC>().enabled);
		Quests quests = again.gameManager.GetComponent<Quests>();
		// With all three done-keys saved, allQuests[2] and [3] load as complete and allQuests[1]
		// does not.
		Assert.True(!quests.allQuests[1].complete && quests.allQuests[2].complete && quests.allQuests[3].complete);
		Assert.False(again.questManager.SphereApple.activeSelf);
		Assert.True(again.questManager.canvas.gameObject.activeSelf);
	}

	[Fact]
	public void TheInfoPanelTellsWhereThePlayerStands()
	{
		// The text follows the saved done-keys: none gives the wood text, BoatQuestDone gives the
		// boat text, and FriendsQuestDone as well gives the final text.
		qm.OpenInfoPanel();
		Assert.Equal("Collect 3 pieces of wood for a fire", ui.CompleteText.text);
		PlayerPrefs.SetInt("BoatQuestDone", 1);
		qm.OpenInfoPanel();
		Assert.Equal("You have Complete Boat Quest go for next", ui.CompleteText.text);
		PlayerPrefs.SetInt("FriendsQuestDone", 1);
		qm.OpenInfoPanel();
		Assert.StartsWith("You have Completed all main Quests", ui.CompleteText.text);
		qm.questInfoPanel.gameObject.SetActive(true);
		qm.CloseInfoPanel();
		Assert.False(qm.questInfoPanel.gameObject.activeSelf);

		// The second argument delays the OK button: it is hidden at first and shown 2.1 s later.
		qm.showInfoBox("Find the boat", 2);
		Assert.Equal("Find the boat", qm.infoBox.GetComponentInChildren<Text>().text);
		Assert.False(qm.infoBoxOk.gameObject.activeSelf);
		Host.Run(2.1f);
		Assert.True(qm.infoBoxOk.gameObject.activeSelf);
		// timeScale is set to 0 here so the test can see the OK button set it back to 1.
		Time.timeScale = 0;
		qm.infoBoxOk.onClick.Invoke();
		Assert.Equal(1, Time.timeScale);
		Assert.True(s.player.GetComponent<NewHealthBarC>().allowHunger);
	}

	[Fact]
	public void SuccessShowsItsBoxAndGoesOnToTheNextQuest()
	{
		qm.setQuestID(2);
		// For quest 2 the rate box is shown and time is paused. For quest 0 the success box is
		// shown instead.
		qm.showSuccessBox();
		Assert.True(qm.rateBox.gameObject.activeSelf);
		Assert.Equal(0, Time.timeScale);
		PlayerPrefs.SetInt("TotalScore", 400);
		qm.hideSuccessStartNext();
		Assert.Equal(1, Time.timeScale);
		// 400 plus 1000 gives 1400. Quest 2 is saved and the InAppPurchase scene is loaded.
		Assert.Equal(1400, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(2, PlayerPrefs.GetInt("Quest"));
		Assert.Equal("InAppPurchase", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

		qm.setQuestID(0);
		qm.showSuccessBox();
		Assert.True(qm.successBox.gameObject.activeSelf);
	}

	[Fact]
	public void FailureAlternatesTheFailedBoxAndTheSkipOffer()
	{
		// Each game over opens its box after a 2.1 s delay. The first call shows the failed box,
		// the second shows the skip offer, and the third shows the failed box again.
		qm.GameOver();
		Host.Run(2.1f);
		Assert.True(qm.failedBox.gameObject.activeSelf);
		qm.failedBox.gameObject.SetActive(false);
		qm.GameOver("Eaten by a crab");
		Assert.Equal("Eaten by a crab", qm.gameOverPanel.GetComponentInChildren<Text>().text);
		Host.Run(2.1f);
		Assert.True(qm.skipPanel.gameObject.activeSelf);
		Assert.False(qm.failedBox.gameObject.activeSelf);
		qm.GameOver();
		Host.Run(2.1f);
		Assert.True(qm.failedBox.gameObject.activeSelf);

		// With no video available, skip opens the no-video panel. Closing that panel brings back
		// the failed box.
		qm.skip();
		Assert.True(qm.noVideoPanel.gameObject.activeSelf);
		qm.failedBox.gameObject.SetActive(false);
		qm.CloseNoVideo();
		Assert.True(qm.failedBox.gameObject.activeSelf);

		qm.setQuestID(3);
		// Once a rewarded video has been given, skip saves quest 3 and loads InAppPurchase.
		ConsoliAds.Instance.GiveRewardedVideo();
		qm.skip();
		Assert.Equal(3, PlayerPrefs.GetInt("Quest"));
		Assert.Equal("InAppPurchase", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TimeUpRestartsTheSameQuest()
	{
		Accept(s.woodQuest);
		qm.reached("Wood");
		qm.TimeUp();
		Assert.Equal("TIME UP !", qm.gameOverPanel.GetComponentInChildren<Text>().text);
		// 3.1 s after TimeUp the same quest starts again: the count goes from 2 back to 3 and the
		// game is no longer paused.
		Host.Run(3.1f);
		Assert.Equal(3, qm.getTargetsAmount()[0]);
		Assert.False(qm.pause);
	}

	[Fact]
	public void PauseMenuOpensAndResumes()
	{
		// Escape is read in the next frame. It opens the pause window and hides the HUD canvas.
		// Each call to PauseMenu then toggles the window.
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		Assert.True(qm.pauseWindow.gameObject.activeSelf);
		Assert.False(qm.canvas.gameObject.activeSelf);
		qm.PauseMenu();
		Assert.False(qm.pauseWindow.gameObject.activeSelf);
		Assert.True(qm.canvas.gameObject.activeSelf);
		qm.PauseMenu();
		qm.Resume();
		Assert.False(qm.pause);
		Assert.True(qm.canvas.gameObject.activeSelf);
		qm.Rate();
		// Rate opens the store link built from ids.PACKAGE_NAME.
		Assert.Equal("market://details?id=" + ids.PACKAGE_NAME, Host.openedURL);
		qm.setQuestID(3);
		qm.Home();
		Assert.Equal(3, PlayerPrefs.GetInt("Quest"));
		Assert.Equal("MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void HudControlsDoWhatTheirButtonsSay()
	{
		Scenes.Touch(s.player, s.woodQuest);
		s.player.GetComponent<m_QuestTrigger>().QuestOpenbtn.onClick.Invoke();
		Assert.True(ui.QuestPanel.gameObject.activeSelf);
		qm.hideGUI();
		Assert.False(qm.CFPP.activeSelf);
		qm.showGUI();
		Assert.True(qm.canvas.gameObject.activeSelf);
		// "JUMP" maps to touchZones[1] of the touch controller.
		qm.CfppControl("JUMP", true);
		Assert.True(qm.CFPP.GetComponent<TouchController>().touchZones[1].visible);

		EasyJoystick joystick = qm.GetComponent<dogsactive>().joystick.GetComponent<EasyJoystick>();
		Image run = s.canvas.AddComponent<Image>();
		run.gameObject.AddComponent<SpriteChanger>().imageSprites = new[] { new Sprite(), new Sprite() };
		// The run toggle sets the joystick's forward speed to 8 and shows the second sprite.
		// Pressing Y in a later frame sets it back to 1.5.
		qm.PlayerToggleRun(run);
		Assert.Equal(8, joystick.speed.y);
		Assert.Same(run.GetComponent<SpriteChanger>().imageSprites[1], run.sprite);
		Host.PressKey(KeyCode.Y);
		Host.Step();
		Assert.Equal(1.5f, joystick.speed.y);

		qm.changeWeapon();
		Assert.True(s.player.GetComponent<WeaponSwitch>().weapons[1].activeSelf);
		qm.FPsCamera();
		Assert.True(qm.FPSCamera.gameObject.activeSelf);
		qm.setArrowDirection(s.woodQuest.transform);
		Host.Step();
		Assert.Equal(116.6f, qm.arrow[0].transform.eulerAngles.y, 1); // from (10, 0, 5) towards (20, 0, 0)
		qm.enableChild1();
		Assert.True(qm.childHorse1.GetComponent<AIfriendC>().allowFollowing);
		qm.startFuriousAttack();
		Assert.True(s.player.GetComponent<FuriousAttack>().targets[0].activeSelf);
		qm.setPanel(-206.67f);
		Assert.Equal(125, qm.panel.rectTransform.sizeDelta.y);
	}

	[Fact]
	public void EatingStepsTheBarDownAndDrinkingQuenchesThirst()
	{
		qm.showEat();
		// The first bite leaves the bar at 0.8. The range for the total number of bites allows for
		// float rounding on the last step.
		Assert.True(qm.Eatbar());
		Assert.Equal(0.8f, qm.EatBAR.fillAmount, 3);
		int bites = 1;
		while (qm.Eatbar()) bites++;
		Assert.InRange(bites, 4, 5);
		Assert.False(qm.Eat.gameObject.activeSelf);

		qm.drink();
		EasyJoystick joystick = qm.GetComponent<dogsactive>().joystick.GetComponent<EasyJoystick>();
		// Drinking stops the joystick, shows equipment 0 and plays "drink". 2.1 s later thirst is
		// 100 and the speed is back to 8.
		Assert.Equal(0, joystick.speed.y);
		Assert.True(s.player.GetComponent<WeaponSwitch>().equipment[0].activeSelf);
		Assert.Equal("drink", s.model.GetComponent<Animator>().playedState);
		Host.Run(2.1f);
		Assert.Equal(100, s.player.GetComponent<NewHealthBarC>().thirst);
		Assert.Equal(8, joystick.speed.y);
	}
}
