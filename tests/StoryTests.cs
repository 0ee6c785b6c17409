/*
 * Plays the island's story scripts on the shared scene from IslandTest: friend chats, cutscenes,
 * the boat cutscene scene and the loading bar. Tests touch trigger objects with Scenes.Touch,
 * advance the host clock, then assert on dialogue text, active flags, animator states and the
 * joystick speed a chat sets to 0. The dialogue property fetches the DialogueManager from the game
 * manager on each read. Tests that need another scene call Host.Unload before building it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StoryTests : IslandTest
{
	DialogueManager dialogue { get { return s.gameManager.GetComponent<DialogueManager>(); } }

	[Fact]
	public void MeetingAFriendRunsTheChatAndHandsOverTheSpear()
	{
		// With the friends quest accepted, the touch counts towards it: the first target amount
		// reads 2 right after.
		Accept(s.friendsQuest);
		// The array is read before the touch so the objects can be checked once the chat switches
		// them off, about 1.4 s later.
		GameObject[] before = s.friends[0].GetComponent<iChatC>().beforeChatObjects.disableObject;
		Scenes.Touch(s.player, s.friends[0]);
		Assert.Equal(2, qm.getTargetsAmount()[0]);
		Assert.Equal("bark", s.model.GetComponent<Animator>().playedState);
		Assert.Equal(0, qm.GetComponent<dogsactive>().joystick.GetComponent<EasyJoystick>().speed.y);
		Assert.True(qm.fader.gameObject.activeSelf);
		// Just over a second after the touch the first line shows, the friend follows the player,
		// the second weapon is put away and the model plays Give.
		Host.Run(1.05f);
		Assert.Equal("You found me! Take me to the boat.", dialogue.messageText.text);
		Assert.True(qm.PlayerFriends[0].activeSelf && qm.PlayerFriends[0].GetComponent<AIfriendC>().enabled);
		Assert.False(s.player.GetComponent<WeaponSwitch>().weapons[1].activeSelf);
		Assert.Equal("Give", s.model.GetComponent<Animator>().playedState);
		Host.Run(0.35f);
		Assert.False(before[0].activeSelf);
		Assert.False(before[1].activeSelf);
		// At about 4.4 s in total the second line shows, with the second character's sprite.
		Host.Run(3);
		Assert.Equal("Woof!", dialogue.messageText.text);
		Assert.Same(dialogue.characters[1], dialogue.actorImage.sprite);
	}

	[Fact]
	public void TheChatGivesTheControlsBackAtItsEnd()
	{
		iChatC chat = s.friends[1].GetComponent<iChatC>();
		// A third line makes this chat longer; by 9.1 s it has closed, the friend is gone and the
		// joystick speed is back to 1.5.
		chat.dialogues = new[] { chat.dialogues[0], chat.dialogues[1], new iChatC.Dialogues { dialogue = "Hurry!" } };
		Scenes.Touch(s.player, s.friends[1]);
		Host.Step();
		Assert.True(dialogue.dialoguePanel.gameObject.activeSelf);
		Assert.Equal(0, qm.GetComponent<dogsactive>().joystick.GetComponent<EasyJoystick>().speed.y);
		Host.Run(9.1f);
		Assert.False(dialogue.dialoguePanel.gameObject.activeSelf);
		Assert.False(s.friends[1].activeSelf);
		Assert.Equal(1.5f, qm.GetComponent<dogsactive>().joystick.GetComponent<EasyJoystick>().speed.y);
		Assert.True(s.player.GetComponent<PlayerInputControllerC>().enabled);

		// A shorter chat after it shows its own two lines only.
		Scenes.Touch(s.player, s.friends[2]);
		// Three lines close by 9.1 s and two by 6.1 s, about three seconds a line.
		Host.Run(6.1f);
		Assert.False(dialogue.dialoguePanel.gameObject.activeSelf);
	}

	[Fact]
	public void AButtonChatStillCountsTheFriend()
	{
		Accept(s.friendsQuest);
		// With buttonInteract set the touch still counts the friend but opens no panel; the chat
		// starts only on StartDialogue.
		s.friends[2].GetComponent<iChatC>().buttonInteract = true;
		Scenes.Touch(s.player, s.friends[2]);
		Assert.Equal(2, qm.getTargetsAmount()[0]);
		Assert.False(dialogue.dialoguePanel.gameObject.activeSelf);
		s.friends[2].GetComponent<iChatC>().StartDialogue();
		Host.Step();
		Assert.True(dialogue.dialoguePanel.gameObject.activeSelf);
	}

	[Fact]
	public void ACutsceneHidesThePlayerUntilItEnds()
	{
		iRunCutsceneC cut = s.cutscene.GetComponent<iRunCutsceneC>();
		GameObject wreck = cut.cutsceneObjects;
		// With nextCutscene cleared the run ends after its first part, so everything is back by
		// 4.1 s.
		cut.nextCutscene = null;
		Scenes.Touch(s.player, s.cutscene);
		Assert.False(s.player.activeSelf);
		Assert.False(qm.canvas.gameObject.activeSelf);
		Assert.True(wreck.activeSelf);
		Host.Run(4.1f);
		Assert.True(s.player.activeSelf && qm.canvas.gameObject.activeSelf);
		Assert.False(wreck.activeSelf);
		Assert.True(cut.enableObject[0].activeSelf);
		Assert.False(cut.disableObject[0].activeSelf);
		// The trigger object itself is destroyed once the cutscene ends.
		Assert.False(s.cutscene);
	}

	[Fact]
	public void ATwoPartCutsceneRunsBothPartsThenDestroysItsTrigger()
	{
		iRunCutsceneC cut = s.cutscene.GetComponent<iRunCutsceneC>();
		GameObject camp = cut.nextCutscene;
		// Run starts the cutscene without a touch: after the first part the fader shows, one
		// second later the camp part runs with the player still hidden, and four seconds after
		// that both are over.
		cut.Run();
		Host.Run(4.1f);
		Assert.True(qm.fader.gameObject.activeSelf);
		Host.Run(1);
		Assert.True(camp.activeSelf);
		Assert.False(s.player.activeSelf);
		Host.Run(4);
		Assert.False(camp.activeSelf);
		Assert.True(s.player.activeSelf);
		Assert.False(s.cutscene);
	}

	[Fact]
	public void TheBoatCutsceneEndsInTheLoadingScene()
	{
		Host.Unload();
		Scenes b = Scenes.BoatCutscene();
		BoatCameraObject boat = b.boatCutscene;
		// Running totals: 5.05 s tree animated and boat past z 9, 6.55 s boat stopped on the
		// second camera, 12.55 s dead tree and third camera, 17.05 s fall sound, 19.55 s the
		// Loading scene.
		Host.Run(5.05f);
		Assert.True(boat.Tree.GetComponent<Animator>().enabled);
		Assert.True(boat.Boat.transform.position.z > 9);
		Host.Run(1.5f);
		Assert.False(boat.Boat.GetComponent<TranslateObject>().enabled);
		Assert.True(boat.AllCam[1].gameObject.activeSelf && !boat.AllCam[0].gameObject.activeSelf);
		Assert.True(boat.Boat1.activeSelf);
		Assert.False(boat.AllModels[0].activeSelf);
		Host.Run(6);
		Assert.True(boat.DeadTree[1].activeSelf && boat.AllCam[2].gameObject.activeSelf);
		Host.Run(4.5f);
		Assert.Contains(boat.FallSound, boat.MainCanvas.GetComponent<AudioSource>().played);
		Host.Run(2.5f);
		Assert.Equal("Loading", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void ALogEnteringTheTreeStopsAndFellsIt()
	{
		Host.Unload();
		Scenes b = Scenes.BoatCutscene();
		// A log tagged BagPick that enters the tree's trigger is stopped and the tree animator
		// starts.
		GameObject log = new GameObject("Log") { tag = "BagPick" };
		log.AddComponent<BoxCollider>();
		log.AddComponent<TranslateObject>();
		Scenes.Touch(log, b.treeFall.gameObject);
		Assert.False(log.GetComponent<TranslateObject>().enabled);
		Assert.True(b.treeFall.Tree.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void TheLoadingBarFillsInFourSeconds()
	{
		Host.Unload();
		LoadingBar bar = Scenes.Loading().loadingBar;
		Assert.False(bar.ExitCanvas.gameObject.activeSelf);
		// Off at 3.9 s and on at 4.1 s, so the main canvas shows at about four seconds.
		Host.Run(3.9f);
		Assert.False(bar.MainCanvas.gameObject.activeSelf);
		Host.Run(0.2f);
		Assert.True(bar.MainCanvas.gameObject.activeSelf);
	}
}
