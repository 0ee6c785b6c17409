/*
 * Checks the island's survival loop on the shared scene from IslandTest: tutorial pages, picking
 * and using items, water refills, quest pickups, the day-night clock, swimming, forest patches and
 * the final boat. Much of the state is kept in PlayerPrefs, so several tests reload the island
 * with Host.Unload and Scenes.Island and check what comes back. The three properties fetch
 * components from the player and the game manager on each read. QuestManager.Task1 and Task2 are
 * static, so tests set them directly to open the paths that need both main tasks done.
 */
using UnityEngine;
using Xunit;

public class SurvivalTests : IslandTest
{
	TutorialPanel tutorial { get { return s.player.GetComponent<TutorialPanel>(); } }
	MyInventroy inventory { get { return s.gameManager.GetComponent<MyInventroy>(); } }
	DayNightCircle clock { get { return s.gameManager.GetComponent<DayNightCircle>(); } }

	[Fact]
	public void TutorialPagesTurnAndThenPlayBegins()
	{
		Tutorials tutorials = s.gameManager.GetComponent<Tutorials>();
		// Four presses in all: two turn to the second page, two more close the panel, show the
		// apple marker and give the player control.
		tutorials.tutorialOk();
		tutorials.tutorialOk();
		Assert.True(tutorials.tutorialPanel.transform.GetChild(1).gameObject.activeSelf);
		Assert.False(tutorials.tutorialPanel.transform.GetChild(0).gameObject.activeSelf);
		tutorials.tutorialOk();
		tutorials.tutorialOk();
		Assert.False(tutorials.tutorialPanel.gameObject.activeSelf);
		Assert.True(qm.SphereApple.activeSelf);
		Assert.True(s.player.GetComponent<PlayerInputControllerC>().enabled);
	}

	[Fact]
	public void TutorialFlowLeadsFromTheAppleToTheMission()
	{
		// The first apple touch opens the tutorial panel and saves appleoff; after 0.4 s a second
		// touch puts one apple in slot 1.
		Scenes.Touch(s.player, s.apple);
		Assert.True(tutorial.ApplePanel.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("appleoff"));
		Host.Run(0.4f);
		Scenes.Touch(s.player, s.apple);
		Assert.Equal(1, inventory.inventItems[1].itemCount);
		tutorial.OpenInvent();
		Assert.True(inventory.inventUI.InventPanel.gameObject.activeSelf);
		tutorial.CloseInvent();
		Assert.False(inventory.inventUI.InventPanel.gameObject.activeSelf);
		Scenes.Touch(s.player, s.tutorialQuest);
		Assert.True(tutorial.QuestPanelTutorial.gameObject.activeSelf);
		// The extra argument sends the leaving message instead of the entering one.
		Scenes.Touch(s.player, s.tutorialQuest, "OnTriggerExit");
		Assert.False(tutorial.QuestPanelTutorial.gameObject.activeSelf);
		tutorial.opentutorialpanel();
		tutorial.accepttutorial();
		Assert.True(s.bag.activeSelf);
		Scenes.Touch(s.player, s.bag);
		Assert.True(qm.bagObject.activeSelf);
		// Picking up the bag shows the bag object and saves a total score of 200.
		Assert.Equal(200, PlayerPrefs.GetInt("TotalScore"));
		tutorial.hideScoreTeller();
		qm.hideGUI();
		tutorial.startMissionFun();
		Assert.True(qm.canvas.gameObject.activeSelf && qm.DayNightImage.gameObject.activeSelf);
		Assert.True(s.player.GetComponent<NewHealthBarC>().allowHunger);

		Host.Unload();
		// After a reload the saved keys keep the apple hidden and the bag shown.
		Scenes again = Scenes.Island();
		Host.Step();
		Assert.False(again.apple.activeSelf);
		Assert.True(again.questManager.bagObject.activeSelf);
	}

	[Fact]
	public void PickedItemsFillTheirSlotsAndConsumingUsesThem()
	{
		Scenes.Touch(s.player, s.apple);
		Assert.Equal(1, PlayerPrefs.GetInt("Fruit"));
		Assert.Equal(0, s.apple.GetComponent<bl_MiniMapItem>().Size);
		Host.Run(0.4f);
		Assert.False(s.apple.activeSelf);
		// One bottle fills the water slot to five at once.
		Scenes.Touch(s.player, s.waterBottle);
		Assert.Equal("5", inventory.inventItems[3].ItemText.text);

		NewHealthBarC health = s.player.GetComponent<NewHealthBarC>();
		// Using slot 1 sets hunger to 100 and slot 3 sets thirst to 100, taking the saved Water
		// from 5 to 4; a second apple use empties slot 1 and the saved Fruit.
		inventory.ConsumedItem(1);
		Assert.Equal(100, health.hunger);
		inventory.ConsumedItem(3);
		Assert.Equal(100, health.thirst);
		Assert.Equal(4, PlayerPrefs.GetInt("Water"));
		inventory.ConsumedItem(1);
		Assert.Equal(0, inventory.inventItems[1].itemCount);
		Assert.Equal(0, PlayerPrefs.GetInt("Fruit"));

		Host.Unload();
		// The reloaded inventory reads the 4 waters back from PlayerPrefs.
		Scenes again = Scenes.Island();
		Host.Step();
		Assert.Equal(4, again.gameManager.GetComponent<MyInventroy>().inventItems[3].itemCount);
	}

	[Fact]
	public void WaterTopsUpToFiveButPastThatAddsOne()
	{
		// From empty, saving Water sets the slot to 5 and the next save adds 1 to make 6; Plate
		// adds 1 each time, so two saves give 2.
		inventory.SavetItem(3, "Water");
		Assert.Equal(5, inventory.inventItems[3].itemCount);
		inventory.SavetItem(3, "Water");
		Assert.Equal(6, inventory.inventItems[3].itemCount);
		inventory.SavetItem(2, "Plate");
		inventory.SavetItem(2, "Plate");
		Assert.Equal(2, PlayerPrefs.GetInt("Plate"));
	}

	[Fact]
	public void TheBridgeFillsTheBottle()
	{
		// Entering the bridge shows the fill button and leaving hides it; a click saves 5 waters
		// and hides it again.
		Scenes.Touch(s.player, s.bridge);
		Assert.True(inventory.b_FillWater.gameObject.activeSelf);
		Scenes.Touch(s.player, s.bridge, "OnTriggerExit");
		Assert.False(inventory.b_FillWater.gameObject.activeSelf);
		Scenes.Touch(s.player, s.bridge);
		inventory.b_FillWater.onClick.Invoke();
		Assert.Equal(5, PlayerPrefs.GetInt("Water"));
		Assert.False(inventory.b_FillWater.gameObject.activeSelf);
	}

	[Fact]
	public void WoodAndBoatPartsArePickedForTheirQuests()
	{
		Accept(s.woodQuest);
		Scenes.Touch(s.player, s.woods[0]);
		Assert.False(s.woods[0].activeSelf);
		Assert.Equal(2, qm.getTargetsAmount()[0]);

		// A boat part is out of reach until its quest starts.
		Scenes.Touch(s.player, s.boatParts[1]);
		// pickID stays 0 before the boat quest; once accepted the part is picked with id 1, the
		// canvas hides and the part is gone within 0.6 s.
		Assert.Equal(0, s.player.GetComponent<PickQuestItem>().pickID);
		Assert.True(qm.canvas.gameObject.activeSelf);
		Accept(s.boatQuest);
		Scenes.Touch(s.player, s.boatParts[1]);
		Assert.Equal(1, s.player.GetComponent<PickQuestItem>().pickID);
		Assert.Equal(0, s.boatParts[1].GetComponent<bl_MiniMapItem>().Size);
		Assert.False(qm.canvas.gameObject.activeSelf);
		Host.Run(0.6f);
		Assert.False(s.boatParts[1].activeSelf);
	}

	[Fact]
	public void TheDayDrainsInFiveMinutesWhileTheBagIsCarried()
	{
		// With bagoff unset the fill stays at 1 for 100 s, so the clock runs only once the bag is
		// carried.
		Host.Run(100, 0.5f);
		Assert.Equal(1, qm.DayNightImage.fillAmount);
		PlayerPrefs.SetInt("bagoff", 1);
		// From here: phase 0 after 100 s, phase 1 with its skybox after 200 s, and day 2 saved
		// after 300.5 s.
		Host.Run(100, 0.5f);
		Assert.True(clock.dayNightClass[0].Direction.gameObject.activeSelf);
		Host.Run(100, 0.5f);
		Assert.True(clock.dayNightClass[1].Direction.gameObject.activeSelf);
		Assert.Equal(RenderSettings.skybox, clock.dayNightClass[1].SkyBoxs);
		Host.Run(100.5f, 0.5f);
		Assert.Equal("2", clock.dayCounter.DayCounterText.text);
		Assert.Equal(2, PlayerPrefs.GetInt("NoOfDays"));
		// 610 more seconds end the days: the count is 0 and the end panel is up.
		Host.Run(610, 0.5f);
		Assert.Equal(0, clock.dayCounter.DayCount);
		Assert.True(clock.DaysEndPanel.gameObject.activeSelf);

		// The next game starts fresh: nothing the scene saves while the menu loads outlives the wipe.
		s.player.transform.position = new Vector3(3, 1, 4);
		QuestManager.Task1 = QuestManager.Task2 = true;
		clock.f_DaysEnd();
		while (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "MainMenu") Host.Step();
		// Hunger is written back as 100, while the day count, position and clock keys are gone.
		Assert.Equal(100, PlayerPrefs.GetFloat("HungerKey"));
		Assert.False(PlayerPrefs.HasKey("NoOfDays") || PlayerPrefs.HasKey("Posx") || PlayerPrefs.HasKey("D_N_Key"));
		Host.Unload();
		Scenes again = Scenes.Island();
		Host.Step();
		// A fresh island puts the player at (10, 0, 5), not the saved (3, 1, 4), and keeps the
		// second boat object's collider off.
		Assert.Equal(new Vector3(10, 0, 5), again.player.transform.position);
		Assert.False(again.questManager.BoatObjects.transform.GetChild(1).GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void SwimmingTakesTheFriendsAwayUntilTheirQuestIsSaved()
	{
		CharacterMotorC motor = s.player.GetComponent<CharacterMotorC>();
		Scenes.Touch(s.player, s.water);
		// Enter then Stay: gravity drops to 0, the motor stops, animator layer 2 takes full
		// weight, and the splash and fall sound play.
		Scenes.Touch(s.player, s.water, "OnTriggerStay");
		Assert.Equal(0, motor.movement.gravity);
		Assert.False(motor.enabled);
		Assert.Equal(1, s.model.GetComponent<Animator>().GetLayerWeight(2));
		Assert.True(s.player.GetComponent<EnvTrigger>().WaterSplash.activeSelf);
		Assert.Contains(s.gameManager.GetComponent<SoundContainer>().fallSound, s.gameManager.GetComponent<AudioSource>().played);
		Scenes.Touch(s.player, s.water, "OnTriggerExit");
		// Leaving restores gravity 20, but the first friend stays off while the friends quest is
		// not saved as done.
		Assert.Equal(20, motor.movement.gravity);
		Assert.False(qm.PlayerFriends[0].activeSelf);

		// With FriendsQuestDone saved, leaving the water brings the first friend back with its AI
		// on.
		PlayerPrefs.SetInt("FriendsQuestDone", 1);
		Scenes.Touch(s.player, s.water, "OnTriggerStay");
		Scenes.Touch(s.player, s.water, "OnTriggerExit");
		Assert.True(qm.PlayerFriends[0].activeSelf && qm.PlayerFriends[0].GetComponent<AIfriendC>().enabled);
	}

	[Fact]
	public void PlacesSwitchTheForestPatches()
	{
		GameObject[] patch = s.player.GetComponent<EnvTrigger>().EnvPatch;
		// Place 0 shows patch 1 and hides 0; place 2 shows patch 2; place 1 shows 0 and hides 1
		// while patch 2 stays on.
		Scenes.Touch(s.player, s.places[0]);
		Assert.True(patch[1].activeSelf && !patch[0].activeSelf);
		Scenes.Touch(s.player, s.places[2]);
		Assert.True(patch[2].activeSelf && !patch[0].activeSelf);
		Scenes.Touch(s.player, s.places[1]);
		Assert.True(patch[0].activeSelf && !patch[1].activeSelf && patch[2].activeSelf);
	}

	[Fact]
	public void TheFinalBoatCongratulates()
	{
		// Closed to a fresh game: its collider comes on once both main tasks are done.
		Scenes.Touch(s.player, s.finalBoat);
		// Before both tasks are done the touch brings no end panel even after 4.1 s.
		Host.Run(4.1f);
		Assert.False(clock.DaysEndPanel.gameObject.activeSelf);
		QuestManager.Task1 = QuestManager.Task2 = true;
		// One step lets the boat's collider come on after both tasks are set.
		Host.Step();
		Scenes.Touch(s.player, s.finalBoat);
		Assert.False(qm.canvas.gameObject.activeSelf);
		// The final cutscene shows by 1.1 s, and the congratulation panel by 4.1 s.
		Host.Run(1.1f);
		Assert.True(s.player.GetComponent<m_QuestTrigger>().BoatFinalCutScene.activeSelf);
		Host.Run(3);
		Assert.True(clock.DaysEndPanel.gameObject.activeSelf);
		Assert.StartsWith("Congratulation", clock.DaysEndText.text);
	}
}
