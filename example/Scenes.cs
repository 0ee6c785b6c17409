/*
 * Builds scene hierarchies in code and keeps handles to the objects that Program drives and reads.
 * BuildGame creates the parts shared by the island and the classroom: the GameManager with its
 * managers and HUD, the player with its scripts, the camera, the enemy zones and the boat objects.
 * Island and Classroom then add their own triggers and scripts and switch the root on last.
 * BoatCutscene and Loading skip BuildGame and build only a small root of their own. The static
 * helpers Obj, Add, Trigger, Panel, Btn, Marked and Asset make every object, and Touch delivers
 * trigger contacts between two objects.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scenes Unity would load, built with their fields set as the scenes' Inspector would set them (scene
/// files and art are not part of the repository: clips, sprites and materials are blank placeholders).
/// Each scene is built under an inactive root and then activated, so every script wakes up after the whole
/// scene is there, as on a scene load.
/// </summary>
public class Scenes
{
	/// <summary>
	/// Island and Classroom fill all of these through BuildGame; BoatCutscene and Loading set only
	/// root and their own scene field, leaving the rest null.
	/// </summary>
	public GameObject root, gameManager, player, model, canvas;
	public QuestManager questManager;

	// Island
	public GameObject woodQuest, boatQuest, friendsQuest, tutorialQuest, apple, bag, bridge, water, finalBoat, waterBottle, cutscene;
	/// <summary>
	/// The woods array is handed to CollectionQuest in BuildGame before Island fills it, and the
	/// same array is shared, so CollectionQuest sees the woods Island adds later; in the classroom
	/// its three entries stay null.
	/// </summary>
	public GameObject[] woods = new GameObject[3], boatParts = new GameObject[4], friends = new GameObject[3], places = new GameObject[3];

	// Classroom
	public GameObject teacher, chalk, aim;
	/// <summary>
	/// Set only by Classroom.
	/// </summary>
	public Button throwButton;

	// Boat cutscene and loading screen
	public BoatCameraObject boatCutscene;
	public TreeFallScript treeFall;
	public LoadingBar loadingBar;

	/// <summary>
	/// The index is the item ID: Island gives the apple ID 1 ("Fruit") and the water bottle ID 3
	/// ("Water"), and BuildGame makes one inventory slot per name in this order.
	/// </summary>
	public static readonly string[] itemNames = { "Chalk", "Fruit", "Plate", "Water" };

	/// <summary>Sends OnTriggerEnter both ways, as the physics engine does when two colliders meet: only while both
	/// objects are active and both colliders are on.</summary>
	public static void Touch(GameObject a, GameObject b, string message = "OnTriggerEnter")
	{
		// Both objects must carry a Collider, since its enabled flag is read with no null check; a
		// BoxCollider is found here as a Collider.
		Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
		// activeInHierarchy also checks the parents, so a wood under an inactive zone gets no
		// contact even though its own activeSelf is true.
		if (!a.activeInHierarchy || !b.activeInHierarchy || !ca.enabled || !cb.enabled) return;
		// Object a receives the message first, then b; each side is handed the other's collider,
		// as OnTriggerEnter expects.
		a.SendMessage(message, cb);
		b.SendMessage(message, ca);
	}

	/// <summary>
	/// Every scene object is made here: named, tagged, parented (a null parent makes a scene root),
	/// then set active or inactive.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		if (parent) go.transform.parent = parent.transform;
		// The active flag is set after parenting, so a child marked active under the
		// still-inactive root stays asleep until the root is switched on.
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Makes a fresh object to hold the component and returns the component, not the object.
	/// </summary>
	static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// The BoxCollider is what Touch needs; the position is set after parenting and is in world
	/// space.
	/// </summary>
	static GameObject Trigger(string name, GameObject parent, string tag, Vector3 at)
	{
		GameObject go = Obj(name, parent, true, tag);
		go.transform.position = at;
		go.AddComponent<BoxCollider>();
		return go;
	}

	// A panel with a text inside it.
	static Image Panel(string name, GameObject parent, bool active = false)
	{
		// The panel starts hidden by default while its text child is active, so the text shows as
		// soon as the panel is switched on.
		Image image = Add<Image>(name, parent, active);
		Add<Text>(name + " text", image.gameObject);
		return image;
	}

	/// <summary>
	/// With a null onClick the button has no listener yet; callers add one later, as with the
	/// inventory buttons and the fill-water button.
	/// </summary>
	static Button Btn(string name, GameObject parent, UnityAction onClick, bool active = true)
	{
		Button button = Add<Button>(name, parent, active);
		if (onClick != null) button.onClick.AddListener(onClick);
		return button;
	}

	/// <summary>
	/// A trigger that also carries a bl_MiniMapItem.
	/// </summary>
	static GameObject Marked(string name, GameObject parent, string tag, Vector3 at)
	{
		GameObject go = Trigger(name, parent, tag, at);
		go.AddComponent<bl_MiniMapItem>();
		return go;
	}

	/// <summary>
	/// Creates a bare, named asset object with nothing in it; it is used for clips, sprites and
	/// materials.
	/// </summary>
	static T Asset<T>(string name) where T : Object, new() { return new T { name = name }; }

	/// <summary>
	/// The index is the quest ID that M_trigobj, setQuestID and questQuality use. Targets and
	/// amounts are parallel arrays: quest 0 needs 3 of "Wood", and quest 9 needs 4 of "Teacher".
	/// Quests with nothing to collect get empty arrays rather than null.
	/// </summary>
	public static Quests.Quest[] QuestList()
	{
		Quests.Quest[] quests = new Quests.Quest[10];
		quests[0] = new Quests.Quest { statement = "Collect 3 pieces of wood for a fire", finishstatment = "The fire is burning", targets = new[] { "Wood" }, amounts = new[] { 3 } };
		quests[1] = new Quests.Quest { statement = "Explore the island", finishstatment = "You know the island", targets = new string[0], amounts = new int[0] };
		quests[2] = new Quests.Quest { statement = "Find the 4 parts of the boat", finishstatment = "The boat is built", targets = new[] { "Boat" }, amounts = new[] { 4 } };
		quests[3] = new Quests.Quest { statement = "Find your 3 friends", finishstatment = "Your friends are with you", targets = new[] { "Hero" }, amounts = new[] { 3 } };
		// Quests 4 to 8 (driving) belong to no scene built here.
		for (int i = 4; i < 9; i++) quests[i] = new Quests.Quest { statement = "", finishstatment = "", targets = new string[0], amounts = new int[0] };
		// The classroom: the chalk counts each hit on the teacher, and the teacher leaving counts once more.
		quests[9] = new Quests.Quest { statement = "Make the teacher leave the class", finishstatment = "The class is free", targets = new[] { "Teacher" }, amounts = new[] { 4 } };
		return quests;
	}

	/// <summary>The GameManager with its HUD, and the player with the scripts every level gives it.</summary>
	void BuildGame(string playerName)
	{
		// Everything made below goes under this inactive root, so no component wakes up until the
		// scene builder's final SetActive(true).
		root = Obj("Scene", null, false);
		gameManager = Obj("GameManager", root);
		player = Obj(playerName, root, true, "Player");
		// The player's collider lets Touch deliver contacts to it.
		player.AddComponent<BoxCollider>();
		model = Obj(playerName + " model", player);
		model.AddComponent<Animator>();
		GameObject hud = Obj("HUD", root);
		canvas = hud;
		// The MainCamera tag is what Camera.main looks up.
		GameObject cameraObject = Obj("Main Camera", root, true, "MainCamera");
		cameraObject.transform.position = new Vector3(0, 3, -8);
		cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<VehicleCamera>();
		Obj("Camera effects", cameraObject);

		GameObject gm = gameManager;
		gm.AddComponent<AudioSource>();
		SoundContainer sounds = gm.AddComponent<SoundContainer>();
		sounds.fallSound = Asset<AudioClip>("fall"); sounds.drinkSound = Asset<AudioClip>("drink");
		sounds.throwChalkSound = Asset<AudioClip>("throw chalk"); sounds.teacherHitSound = Asset<AudioClip>("teacher hit");
		sounds.pickObjectSound = Asset<AudioClip>("pick object");
		// Each scene built through BuildGame gets its own copy of the quest list.
		gm.AddComponent<Quests>().allQuests = QuestList();
		gm.AddComponent<CLProgress>();
		gm.AddComponent<watchvideo>();
		// The array reference is shared here; see the woods field.
		gm.AddComponent<CollectionQuest>().collectables = woods;
		// Ten values, one per quest ID in QuestList, so index 9 (the classroom) gets 1.
		gm.AddComponent<PerformanceManager>().questQuality = new[] { 2, 2, 3, 3, 5, 5, 5, 5, 5, 1 };
		gm.AddComponent<ShaderQuality>();

		dogsactive dogs = gm.AddComponent<dogsactive>();
		dogs.germanshepherds = player;
		dogs.currentModel = model;
		// The player camera is the Main Camera above; Island later reaches it through this field
		// for EnvTrigger.
		dogs.playerCamera = cameraObject;
		dogs.actionCam = Obj("Action camera", root, false);
		// Outside the HUD canvas: hideGUI takes the joystick away through disableComponents, not by hiding it.
		dogs.joystick = Obj("Joystick", root);
		dogs.joystick.AddComponent<EasyJoystick>();

		// The same Canvas becomes qm.canvas, whose active flag Program prints as the HUD state.
		Canvas hudCanvas = hud.AddComponent<Canvas>();
		HUDEventHandler hudEvents = gm.AddComponent<HUDEventHandler>();
		hudEvents.controlsA = new HUDEventHandler.Controls { waitText = Add<Text>("Wait text", hud, false), scoreText = Add<Text>("Score", hud) };
		gm.AddComponent<ControlEventHandler>();
		gm.AddComponent<DrivingManager>().rccCanvas = Obj("Driving canvas", root, false);

		GameObject ui = Obj("Panels", root);
		DialogueManager dialogue = gm.AddComponent<DialogueManager>();
		// There is one level with four empty dialogues. ShowDialogues stops at the first null
		// message, so until messages are written in it opens the panel and closes it again at
		// once.
		dialogue.allLevelDialogues = new[] { new DialogueManager.LevelDialogues { dialogues = new DialogueManager.Dialogue[4] } };
		for (int i = 0; i < 4; i++) dialogue.allLevelDialogues[0].dialogues[i] = new DialogueManager.Dialogue();
		dialogue.dialoguePanel = Add<Image>("Dialogue", ui, false);
		dialogue.actorImage = Add<Image>("Speaker", dialogue.dialoguePanel.gameObject);
		dialogue.messageText = Add<Text>("Message", dialogue.dialoguePanel.gameObject);
		// Both fields get one shared empty array, so ShowDialogues switches nothing on or off
		// until they are replaced.
		dialogue.enableObjects = dialogue.disableObjects = new GameObject[0];
		// With no sprites, the length check in ShowDialogues skips setting the speaker image.
		dialogue.characters = new Sprite[0];

		M_Q_UI questUI = gm.AddComponent<M_Q_UI>();
		Image questPanel = Add<Image>("Quest panel", ui, false);
		questUI.questUI = new M_Q_UI.QuestUI
		{
			QuestPanel = questPanel,
			QuestComplete = Add<Image>("Quest complete", ui, false),
			questImages = new[] { Add<Image>("Boat quest image", questPanel.gameObject, false), Add<Image>("Friends quest image", questPanel.gameObject, false) },
		};
		questUI.questUI.QuestText = Add<Text>("Quest text", questUI.questUI.QuestPanel.gameObject);
		questUI.questUI.CompleteText = Add<Text>("Complete text", questUI.questUI.QuestComplete.gameObject);

		MyInventroy inventory = gm.AddComponent<MyInventroy>();
		inventory.inventUI = new MyInventroy.InventryUI
		{
			InventCanvas = Add<Canvas>("Inventory canvas", root),
			InventPanel = Add<Image>("Inventory", ui, false),
			InventOpen = Btn("Inventory open", hud, null),
			InventClose = Btn("Inventory close", ui, null),
		};
		// The listeners are added here because the buttons were built with a null onClick.
		inventory.inventUI.InventOpen.onClick.AddListener(inventory.OnOpenPanel);
		inventory.inventUI.InventClose.onClick.AddListener(inventory.OnClosePanel);
		inventory.itemNameS = itemNames;
		// There is one slot per item name, and each slot's itemID equals its index, matching
		// itemNames.
		inventory.inventItems = new MyInventroy.InvetryItems[itemNames.Length];
		for (int i = 0; i < itemNames.Length; i++)
			inventory.inventItems[i] = new MyInventroy.InvetryItems { itemID = i, itemName = itemNames[i], itemImage = Add<Image>(itemNames[i], inventory.inventUI.InventPanel.gameObject), ItemText = Add<Text>(itemNames[i] + " count", inventory.inventUI.InventPanel.gameObject) };
		// The button starts hidden, and its listener is added at the end of BuildGame once
		// m_QuestTrigger exists.
		inventory.b_FillWater = Btn("Fill water", hud, null, false);

		DayNightCircle dayNight = gm.AddComponent<DayNightCircle>();
		dayNight.DayNightImage = Add<Image>("Day night", hud);
		dayNight.dayNightClass = new DayNightCircle.DayNightClass[2];
		for (int i = 0; i < 2; i++)
			dayNight.dayNightClass[i] = new DayNightCircle.DayNightClass { SkyBoxs = Asset<Material>(i == 0 ? "day sky" : "night sky"), Direction = Add<Light>(i == 0 ? "Sun" : "Moon", root), LightImage = Add<Image>(i == 0 ? "Sun icon" : "Moon icon", hud) };
		dayNight.dayCounter = new DayNightCircle.DayCounter { DayCount = 3, DayCounterText = Add<Text>("Days", hud) };
		dayNight.DaysEndPanel = Add<Image>("Days end", ui, false);
		dayNight.DaysEndText = Add<Text>("Days end text", dayNight.DaysEndPanel.gameObject);

		Tutorials tutorials = gm.AddComponent<Tutorials>();
		tutorials.tutorialPanel = Add<Image>("Tutorial", ui, false);
		// There are three pages, matching the three tutorialOk calls Program makes.
		for (int i = 0; i < 3; i++) Add<Image>("Tutorial page " + i, tutorials.tutorialPanel.gameObject, false);

		QuestManager qm = questManager = gm.AddComponent<QuestManager>();
		qm.canvas = hudCanvas;
		qm.pauseWindow = Add<Image>("Pause", ui, false);
		qm.infoBox = Panel("Info box", ui);
		// The OK button runs StartOk and then hides the info box, in the order the listeners were
		// added.
		qm.infoBoxOk = Btn("Info OK", qm.infoBox.gameObject, qm.StartOk);
		qm.infoBoxOk.onClick.AddListener(() => qm.infoBox.gameObject.SetActive(false));
		qm.successBox = Add<Image>("Success", ui, false);
		qm.failedBox = Add<Image>("Failed", ui, false);
		qm.skipPanel = Add<Image>("Skip", ui, false);
		qm.noVideoPanel = Add<Image>("No video", ui, false);
		qm.rateBox = Add<Image>("Rate", ui, false);
		qm.questInfoPanel = Add<Image>("Quest info", ui, false);
		qm.Eat = Add<Image>("Eat", hud, false);
		qm.EatBAR = Add<Image>("Eat bar", qm.Eat.gameObject);
		qm.panelInteract = Add<Image>("Interact", hud);
		qm.drivingPanel = Obj("Driving panel", hud, false);
		qm.healthbar = Obj("Health bar", hud);
		qm.timerPanel = Obj("Timer panel", hud);
		qm.fader = Add<Image>("Fader", ui, false);
		qm.fader.gameObject.AddComponent<Fader>();
		qm.extraInfo = Add<Text>("Extra info", hud, false);
		qm.leavingImage = Add<Image>("Leaving", ui, false);
		qm.sound_touch = Asset<AudioClip>("touch");
		qm.successSound = Asset<AudioClip>("success");
		qm.failureSound = Asset<AudioClip>("failure");
		qm.PickSound = Asset<AudioClip>("pick");

		GameObject enemies = Obj("Enemies", root);
		// There are fourteen numbered zones plus a free-quest group; Island puts the woods under
		// zone 1 and the boat parts under zone 3.
		qm.zone1enemies = Obj("Zone 1", enemies); qm.zone2enemies = Obj("Zone 2", enemies); qm.zone3enemies = Obj("Zone 3", enemies);
		Obj("Zone 3 boss", qm.zone3enemies, false);
		qm.zone4enemies = Obj("Zone 4", enemies); qm.zone5enemies = Obj("Zone 5", enemies); qm.zone6enemies = Obj("Zone 6", enemies);
		qm.zone7enemies = Obj("Zone 7", enemies); qm.zone8enemies = Obj("Zone 8", enemies); qm.zone9enemies = Obj("Zone 9", enemies);
		qm.zone10enemies = Obj("Zone 10", enemies); qm.zone11enemies = Obj("Zone 11", enemies); qm.zone12enemies = Obj("Zone 12", enemies);
		qm.zone13enemies = Obj("Zone 13", enemies); qm.zone14enemies = Obj("Zone 14", enemies); qm.freeQuestenemies = Obj("Free quest", enemies);

		qm.childHorse1 = Obj("Child 1", root, false); qm.childHorse1.AddComponent<AIfriendC>();
		qm.childHorse2 = Obj("Child 2", root, false); qm.childHorse2.AddComponent<AIfriendC>();
		qm.CFPP = Obj("Touch controls", hud);
		TouchController touch = qm.CFPP.AddComponent<TouchController>();
		touch.touchZones = new[] { new TouchController.TouchZone { name = "FIRE" }, new TouchController.TouchZone { name = "JUMP" } };
		qm.arrow = new[] { Obj("Arrow", player) };
		qm.arrow[0].AddComponent<arrow>();
		qm.timerLabel = Add<Text>("Timer label", hud);
		qm.timerText = Add<Text>("Timer", hud);
		// There is one start point at (10, 0, 5), turned 90 degrees about Y so that it faces +X.
		qm.zonePositions = new[] { Obj("Start point", root) };
		qm.zonePositions[0].transform.position = new Vector3(10, 0, 5);
		qm.zonePositions[0].transform.rotation = Quaternion.Euler(0, 90, 0);
		qm.players = new[] { player };
		qm.CutSceneCam = Obj("Cutscene camera", root);
		qm.CutSceneCam.AddComponent<CutsceneManager>();
		// Unlike the other panels, the game-over panel starts shown.
		qm.gameOverPanel = Panel("Game over", ui, true);
		qm.gameOverPanel.gameObject.AddComponent<Animation>();
		qm.Notifier = Add<Image>("Notifier", ui, false);
		qm.panel = Add<Image>("Titles", ui);
		qm.animals = new GameObject[3];
		// Each of the three counters is an object named Fish, Crab or Bird under the HUD, holding
		// a Text named "count". The array element is assigned inside the call, so i = 1 stores the
		// Crab object in animals[1].
		for (int i = 0; i < 3; i++) Add<Text>("count", qm.animals[i] = Obj(new[] { "Fish", "Crab", "Bird" }[i], hud));
		qm.ShowCoins = Add<Text>("Coins", hud);
		qm.appearText = Add<Text>("Appear", hud);
		qm.FadeImage = Add<Image>("Fade", ui, false);
		qm.FadeImage.gameObject.AddComponent<CanvasGroup>();
		qm.DayNightImage = dayNight.DayNightImage;
		qm.FPSCamera = Add<Camera>("FPS camera", root, false);
		qm.SphereApple = Obj("Apple sphere", root, false);
		qm.BoatObjects = Obj("Boat objects", root);
		qm.bagObject = Obj("Carried bag", player, false);
		qm.MiniMapObject = Add<Canvas>("Minimap", root);
		qm.offQuestKey = new[] { "WoodQuestDone", "BoatQuestDone", "FriendsQuestDone" };
		// These three quest-giver objects fill the slots for the classroom; Island overwrites all
		// three slots with its own triggers, which leaves these objects in the scene unused.
		qm.N_ofQuest = new[] { Obj("Quest 0 giver", root), Obj("Quest 1 giver", root), Obj("Quest 2 giver", root) };
		// The boat: 0 the build view with the parts, 1 the final boat with its parts and its collider (on once
		// Task1 and Task2 are done), 2 the build camera.
		Obj("Build view", qm.BoatObjects, false);
		// The boat's collider starts off, so Touch ignores the final boat until it is enabled.
		GameObject boat = Obj("Boat", qm.BoatObjects, true, "FinalBoat");
		boat.AddComponent<BoxCollider>().enabled = false;
		Obj("Build camera", qm.BoatObjects, false);
		// The build view is created first, so GetChild(0) returns it and the boat is child 1,
		// which Island reads as the final boat. Each of the two gets four hidden parts.
		for (int i = 0; i < 4; i++)
		{
			Obj("Boat part " + i, qm.BoatObjects.transform.GetChild(0).gameObject, false);
			Obj("Boat part " + i, boat, false);
		}
		// The three followers start hidden; Island's friend chats enable them one by one.
		qm.PlayerFriends = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			qm.PlayerFriends[i] = Obj("Friend " + i + " following", root, false);
			qm.PlayerFriends[i].AddComponent<AIfriendC>().allowFollowing = true;
		}

		player.AddComponent<PlayerInputControllerC>();
		player.AddComponent<QuestProgress>().model = model;
		player.AddComponent<StatusC>();
		player.AddComponent<AttackTriggerC>().mainModel = model;
		player.AddComponent<CharacterMotorC>();
		player.AddComponent<PlayerMecanimAnimationC>().mainModel = model;
		player.AddComponent<FuriousAttack>().targets = new[] { Obj("Attack target", root, false) };
		WeaponSwitch weapons = player.AddComponent<WeaponSwitch>();
		// Index 0 is the stick, which starts active, and index 1 is the spear, which starts
		// hidden; Island gives the spear to the first friend.
		weapons.weapons = new[] { Obj("Stick", model), Obj("Spear", model, false) };
		weapons.equipment = new[] { Obj("Bottle", model, false) };
		NewHealthBarC health = player.AddComponent<NewHealthBarC>();
		health.HungerBar = Add<Image>("Hunger", hud);
		health.ThirstBar = Add<Image>("Thirst", hud);
		health.ExpBar = Add<Image>("Experience", hud);
		// Only the experience bar starts empty; hunger and thirst keep the Image default fill of
		// 1.
		health.ExpBar.fillAmount = 0;
		m_QuestTrigger questTrigger = player.AddComponent<m_QuestTrigger>();
		questTrigger.GameManager = gm;
		// The button starts hidden and gets no listener here.
		questTrigger.QuestOpenbtn = Btn("Open quest", hud, null, false);
		questTrigger.BoatFinalCutScene = Obj("Final boat cutscene", root, false);
		// This is added here because m_QuestTrigger only now exists.
		inventory.b_FillWater.onClick.AddListener(questTrigger.f_FillWater);
		// The accept and reject buttons sit inside the quest panel and call straight into the
		// QuestManager.
		questUI.questUI.AcceptButton = Btn("Accept", questUI.questUI.QuestPanel.gameObject, qm.f_AcceptQuest);
		questUI.questUI.RejectButton = Btn("Reject", questUI.questUI.QuestPanel.gameObject, qm.f_RejectQuest);
	}

	public static Scenes Island()
	{
		Scenes s = new Scenes();
		s.BuildGame("Dog");
		QuestManager qm = s.questManager;
		GameObject world = Obj("Island", s.root);

		// The chained assignment stores the same trigger in both the field and its N_ofQuest slot:
		// 0 is the tutorial, 1 the boat and 2 the friends. The wood quest has no slot.
		s.tutorialQuest = qm.N_ofQuest[0] = Trigger("Tutorial quest", world, "T_Quest", new Vector3(5, 0, 5));
		s.woodQuest = Trigger("Wood quest", world, "Quest", new Vector3(20, 0, 0));
		s.boatQuest = qm.N_ofQuest[1] = Trigger("Boat quest", world, "Quest", new Vector3(30, 0, 0));
		s.friendsQuest = qm.N_ofQuest[2] = Trigger("Friends quest", world, "Quest", new Vector3(40, 0, 0));
		// The IDs 0, 2 and 3 match the quest indexes in QuestList; quest 1, exploring, has no
		// giver trigger.
		s.woodQuest.AddComponent<M_trigobj>().ID = 0;
		s.boatQuest.AddComponent<M_trigobj>().ID = 2;
		s.friendsQuest.AddComponent<M_trigobj>().ID = 3;
		foreach (GameObject q in new[] { s.woodQuest, s.boatQuest, s.friendsQuest }) q.AddComponent<bl_MiniMapItem>();
		// The woods and boat parts are out only while their quest's zone is on.
		for (int i = 0; i < 3; i++) s.woods[i] = Trigger("Wood " + i, qm.zone1enemies, "Wood", new Vector3(20 + i, 0, 10));

		for (int i = 0; i < 4; i++)
		{
			// There are four pickups under zone 3, at x = 30 to 33, with SetID 0 to 3.
			s.boatParts[i] = Marked("Boat part pickup " + i, qm.zone3enemies, "Boat", new Vector3(30 + i, 0, 10));
			s.boatParts[i].AddComponent<SetID>().ID = i;
		}

		// The three friends: each chat turns on the friend who follows, and takes down its marker and signal fire.
		Sprite[] speakers = { Asset<Sprite>("friend"), Asset<Sprite>("dog") };
		for (int i = 0; i < 3; i++)
		{
			GameObject friend = s.friends[i] = Trigger("Friend " + i, world, "Untagged", new Vector3(40 + i, 0, 10));
			Obj("Friend " + i + " model", friend).AddComponent<Animator>();
			iChatC chat = friend.AddComponent<iChatC>();
			chat.animType = Asset<AnimationClip>("bark");
			chat.characters = speakers;
			// The friend had no children before its model was added, so child 0 is that model.
			chat.currentModel = friend.transform.GetChild(0).gameObject;
			chat.dialogues = new[] { new iChatC.Dialogues { actor = iChatC.Actor.NPC, dialogue = "You found me! Take me to the boat." }, new iChatC.Dialogues { actor = iChatC.Actor.Player, dialogue = "Woof!" } };
			// The marker and signal fire are built here at the origin, and the chat's
			// beforeChatObjects turns them off.
			chat.beforeChatObjects = new iChatC.BeforeChat { enableObject = new[] { qm.PlayerFriends[i] }, disableObject = new[] { Marked("Friend " + i + " marker", world, "Untagged", Vector3.zero), Marked("Friend " + i + " signal fire", world, "Untagged", Vector3.zero) } };
			chat.enableObject = new GameObject[0];
			// After the chat, the friend it belongs to is switched off.
			chat.disableObject = new[] { friend };
		}
		// The first friend is hungry: the dog gives it the spear to fish with.
		s.friends[0].GetComponent<iChatC>().giveAnything = true;
		s.friends[0].GetComponent<iChatC>().screenFadeBeforeDialog = true;
		s.friends[0].AddComponent<PlayerItemsStatus>().items = new[] { s.player.GetComponent<WeaponSwitch>().weapons[1] };

		// The apple is the fruit slot's pickup.
		s.apple = Marked(itemNames[1], world, "Apple", new Vector3(3, 0, 3));
		s.bag = Trigger("Bag", world, "BagPick", new Vector3(6, 0, 3));
		// The bag is built and then switched off; Touch ignores it until something activates it.
		s.bag.SetActive(false);
		s.bridge = Trigger("Bridge", world, "WaterFill", new Vector3(50, 0, 0));
		// Child 1 of BoatObjects is the "Boat" made in BuildGame.
		s.finalBoat = qm.BoatObjects.transform.GetChild(1).gameObject;
		s.water = Trigger("Sea", world, "Untagged", new Vector3(0, -1, 60));
		s.water.layer = LayerMask.NameToLayer("Swim");
		s.waterBottle = Marked("Water", world, "Untagged", new Vector3(8, 0, 8));
		foreach (GameObject item in new[] { s.apple, s.waterBottle }) item.AddComponent<PickItem>().GameManager = s.gameManager;
		// The IDs match itemNames: 3 is "Water" and 1 is "Fruit".
		s.waterBottle.GetComponent<PickItem>().ID = 3;
		s.apple.GetComponent<PickItem>().ID = 1;

		TutorialPanel tutorial = s.player.AddComponent<TutorialPanel>();
		GameObject tutorialUI = Obj("Tutorial panels", s.root);
		// The tutorial canvas and every tutorial panel start hidden.
		tutorial.TutorialCanvas = Add<Canvas>("Tutorial canvas", s.root, false);
		tutorial.ApplePanel = Add<Image>("Apple panel", tutorialUI, false);
		tutorial.QuestPanelTutorial = Add<Image>("Tutorial quest panel", tutorialUI, false);
		tutorial.questinfotutorial = Add<Image>("Tutorial quest info", tutorialUI, false);
		tutorial.scoreteller = Add<Image>("Score teller", tutorialUI, false);
		tutorial.startMission = Add<Image>("Start mission", tutorialUI, false);
		tutorial.apple = s.apple;
		tutorial.bagpack = s.bag;
		tutorial.GameManager = s.gameManager;
		// The inventory button sits under the HUD and starts hidden.
		tutorial.InventInButton = Obj("Inventory button", s.canvas, false);

		PickQuestItem pick = s.player.AddComponent<PickQuestItem>();
		pick.GameManager = s.gameManager;
		s.player.AddComponent<CharacterPosition>();
		EnvTrigger env = s.player.AddComponent<EnvTrigger>();
		env.GameManager = s.gameManager;
		env.MainCamera = s.questManager.GetComponent<dogsactive>().playerCamera.GetComponent<Camera>();
		env.WaterSplash = Obj("Water splash", s.player, false);
		env.EnvPatch = new GameObject[3];
		// Only the first forest patch starts active.
		for (int i = 0; i < 3; i++) env.EnvPatch[i] = Obj("Forest patch " + i, world, i == 0);
		for (int i = 0; i < 3; i++)
		{
			s.places[i] = Trigger("Place " + i, world, "Untagged", new Vector3(70 + i, 0, 0));
			// The three places sit on the Extra layer with SetID 0 to 2, at x = 70 to 72.
			s.places[i].layer = LayerMask.NameToLayer("Extra");
			s.places[i].AddComponent<SetID>().ID = i;
		}

		// A cutscene in two parts, from the cliff: the wreck, then the old camp it leaves on the beach.
		s.cutscene = Trigger("Cliff cutscene", world, "Untagged", new Vector3(80, 0, 0));
		iRunCutsceneC cut = s.cutscene.AddComponent<iRunCutsceneC>();
		cut.cutsceneObjects = Obj("Wreck cutscene", world, false);
		cut.nextCutscene = Obj("Camp cutscene", world, false);
		// The old camp starts hidden and the smoke starts shown.
		cut.enableObject = new[] { Obj("Old camp", world, false) };
		cut.disableObject = new[] { Obj("Smoke", world) };

		// Activating the root last wakes every script only after all references above are set.
		s.root.SetActive(true);
		return s;
	}

	public static Scenes Classroom()
	{
		Scenes s = new Scenes();
		s.BuildGame("Student");
		GameObject room = Obj("Classroom", s.root);
		s.player.AddComponent<Manager>().gameManager = s.gameManager;

		// The chalk prefab: an asset, kept out of the scene's way.
		s.chalk = Obj("Chalk", null, true, "TriggerObject");
		// The chalk has no parent, so it sits outside the root and is active at once. It waits far
		// below the room, at y = -1000, and with gravity off its Rigidbody keeps it there.
		s.chalk.transform.position = new Vector3(0, -1000, 0);
		s.chalk.AddComponent<Rigidbody>().useGravity = false;
		s.chalk.AddComponent<BoxCollider>();
		s.chalk.AddComponent<TriggerObject>();

		s.aim = Obj("Aim", room);
		s.aim.transform.position = new Vector3(0, 1.5f, 20);
		// The crosshair image is placed on the HUD.
		s.aim.AddComponent<AimingC>().targetUI = Add<Image>("Crosshair", s.canvas).transform;

		ThrowAtC thrower = s.player.AddComponent<ThrowAtC>();
		thrower.model = s.model;
		thrower.attackPoint = Obj("Hand", s.model).transform;
		LookAtAim throwPoint = Add<LookAtAim>("Throw point", s.player);
		throwPoint.target = s.aim.transform;
		thrower.mainThrowPoint = throwPoint.transform;
		// The throw target is the aim at (0, 1.5, 20); ControlEventHandler.Throw passes this
		// target and the QuestManager to ThrowAtC.Throw.
		thrower.target = s.aim.transform;
		thrower.projectile = s.chalk;
		// The button's listener is ControlEventHandler.Throw, which finds the active player
		// through dogsactive.getActivePlayer.
		s.throwButton = Btn("Throw", s.canvas, s.gameManager.GetComponent<ControlEventHandler>().Throw);

		// The teacher stands at (0, 0, 15) and moveTo is the door, 10 units to the side at (10, 0,
		// 15).
		s.teacher = Trigger("Teacher", room, "Teacher", new Vector3(0, 0, 15));
		TeacherAI teacher = s.teacher.AddComponent<TeacherAI>();
		teacher.mainModel = Obj("Teacher model", s.teacher);
		teacher.mainModel.AddComponent<Animator>();
		teacher.targetStudent = s.player;
		teacher.moveTo = Obj("Door", room);
		teacher.moveTo.transform.position = new Vector3(10, 0, 15);

		// The timer is set to a maximum of 60 and is on from the start.
		TimerMission timer = Obj("Timer", room).AddComponent<TimerMission>();
		timer.questM = s.questManager;
		timer.timeText = Add<Text>("Time", s.canvas);
		timer.maxTime = 60;
		timer.runTimer = true;

		s.root.SetActive(true);
		return s;
	}

	/// <summary>The story's boat cutscene: the boat sails, a tree falls on it, and the story goes on loading.</summary>
	public static Scenes BoatCutscene()
	{
		// The cutscene gets no BuildGame, so it has no GameManager, player, HUD or QuestManager.
		Scenes s = new Scenes { root = Obj("Scene", null, false) };
		BoatCameraObject b = s.boatCutscene = Obj("Boat cutscene", s.root).AddComponent<BoatCameraObject>();
		b.seconds = 5;
		b.AllCam = new Camera[3];
		// Only camera 0 starts active.
		for (int i = 0; i < 3; i++) b.AllCam[i] = Add<Camera>("Camera " + i, s.root, i == 0);
		b.Boat = Obj("Boat", s.root);
		b.Boat.AddComponent<TranslateObject>().Forward = true;
		b.Boat.GetComponent<TranslateObject>().speed = 2;
		b.AllModels = new[] { Obj("Friend", b.Boat), Obj("Dog", b.Boat) };
		foreach (GameObject m in b.AllModels) m.AddComponent<Animator>();
		b.BoatParts = new[] { Obj("Hull", b.Boat), Obj("Sail", b.Boat) };
		b.DeadTree = new[] { Obj("Dead tree 0", s.root, false), Obj("Dead tree 1", s.root, false) };
		b.Boat1 = Obj("Wrecked boat", s.root, false);
		b.Tree = Obj("Tree", s.root);
		// The tree's Animator starts disabled.
		b.Tree.AddComponent<Animator>().enabled = false;
		b.FadeImage = Add<Image>("Fade", s.root, false);
		b.FadeImage.gameObject.AddComponent<CanvasGroup>();
		b.MainCanvas = Add<Canvas>("Canvas", s.root);
		b.MainCanvas.gameObject.AddComponent<AudioSource>();
		b.FallSound = Asset<AudioClip>("tree fall");
		// The tree trigger sits at the origin, and its TreeFallScript points at the same tree as
		// the cutscene.
		s.treeFall = Trigger("Tree trigger", s.root, "Untagged", Vector3.zero).AddComponent<TreeFallScript>();
		s.treeFall.Tree = b.Tree;
		s.root.SetActive(true);
		return s;
	}

	public static Scenes Loading()
	{
		Scenes s = new Scenes { root = Obj("Scene", null, false) };
		LoadingBar bar = s.loadingBar = Obj("Loading", s.root).AddComponent<LoadingBar>();
		bar.LoadImage = Add<Image>("Bar", s.root);
		bar.LoadImage.fillAmount = 0;
		// The loading bar starts at a fill of 0, the main canvas is hidden and the exit canvas is
		// shown.
		bar.MainCanvas = Add<Canvas>("Main canvas", s.root, false);
		bar.ExitCanvas = Add<Canvas>("Exit canvas", s.root);
		s.root.SetActive(true);
		return s;
	}
}
