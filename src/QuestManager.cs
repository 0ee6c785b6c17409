/*
 * Runs the quest flow for the scene around one shared pair of arrays, target (names) and Amount
 * (remaining counts). Start restores the player's saved position, hunger, thirst, finished-quest
 * markers and coin total from PlayerPrefs. getQuest loads a quest through the sibling Quests
 * component, leaves only that quest's enemy zone active, and copies the quest's targets into
 * target and Amount. Gameplay code then calls reached, consumed, targetKilled or targetGoal to
 * count targets down. Each frame, Update checks whether every Amount entry has reached zero and,
 * if so, runs the completion branch for the current questId. GUI toggles, pause and result panels,
 * timers, fades and ad requests are coroutines and handlers on the same component, and most of
 * them index players and arrow with the static gameplay.count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// Nearly every method looks up a sibling component on this GameObject with GetComponent at the
/// point of use, such as Quests, M_Q_UI, dogsactive or AudioSource, so those components must sit on
/// the same object.
/// </summary>
public class QuestManager : MonoBehaviour 
{
  // *** GUI Functions ***
	[Header ("GUIFunctions Variables")]
	public Image pauseWindow; 
	public Image infoBox; 
  	public Button infoBoxOk;
	public Image successBox;
	public Image failedBox; 
	public Image skipPanel;
	public Image noVideoPanel;
	public Image rateBox;
	public Image questInfoPanel;
  	public Image Eat; 
  	public Image panelInteract;
	public GameObject drivingPanel;
  	public GameObject healthbar;
  	public GameObject timerPanel;
  	public Image EatBAR;
  	public Image fader;
  	public Text extraInfo;
  	public Image leavingImage;
  	public AudioClip sound_touch;

  	/// <summary>
  	/// Assigned in Start from the dog model held by dogsActive, and assigned again by showEat
  	/// through a scene-wide FindObjectOfType.
  	/// </summary>
  	private PlayerInputControllerC playerInputController;
  	/// <summary>
  	/// Tracks whether PauseMenu last opened the pause window, so the next PauseMenu call closes it
  	/// instead.
  	/// </summary>
  	private bool showWindow;
  	private GameObject player;
  	/// <summary>
  	/// Start fills this with GetComponent&lt;QuestManager&gt;() on the same GameObject. PauseMenu,
  	/// Resume, Home and hideSuccessStartNext reach pause, getQuestID and startNext through it.
  	/// </summary>
  	[HideInInspector]public QuestManager questM;

  // End of GUI Functions.

	private bool allowEat = true;
	/// <summary>
	/// Fill level of the eat bar. It starts full at 1.0, Eatbar removes 0.2 per call, and it
	/// refills to 1.0 when it runs low.
	/// </summary>
	private float eatProgress = 1.0f;
	private bool startFlow = true;
	/// <summary>
	/// QuestSuccessRoutine compares this with "celebrate" and "normal". Any other value skips both
	/// branches and goes straight to the success box.
	/// </summary>
	private string successType = "celebrate";

  	[Header ("QuestManager Variables")]
  	public int QID; 
  	public bool tutorial;
  	public GameObject zone1enemies;
	public GameObject zone2enemies;
	public GameObject zone3enemies;
	public GameObject zone4enemies;
	public GameObject zone5enemies;
	public GameObject zone6enemies;
	public GameObject zone7enemies;
	public GameObject zone8enemies;
	public GameObject zone9enemies;
	public GameObject zone10enemies;
	public GameObject zone11enemies;
	public GameObject zone12enemies;
	public GameObject zone13enemies;
	public GameObject zone14enemies;
  	public GameObject[] zoneenemies;
	public GameObject freeQuestenemies;
  	public GameObject[] raftPositions;
  	public GameObject[] randomObjects;
  	private GameObject Enemies;
	public GameObject home2;
	public GameObject mate;
	public GameObject mate2;
	public GameObject minimap;

	public GameObject childHorse1,childHorse2;
	public GameObject CFPP; 

	public GameObject[] arrow;
	public Text timerLabel,timerText;
	public GameObject TargetPoint;
	public GameObject[] points;  
	public GameObject[] zonePositions;
	public Transform[] matePositions;
	public GameObject[] players;

	public Canvas canvas;
	public Transform trafficSpawner;

	public GameObject CutSceneCam;
	/// <summary>
	/// Seconds left on the countdown that Update drives through timer(). It starts at 140 and is
	/// set back to 140 when it runs out.
	/// </summary>
	private int timerCount = 140;
	/// <summary>
	/// Gate for the countdown branch in Update. That branch clears it while a one-second timer()
	/// coroutine is pending, and timer() sets it again.
	/// </summary>
	private bool allowTimer = false;

	/// <summary>
	/// Index of the quest in progress, written only by getQuest. When the FreeMode key is 1,
	/// getQuest forces it to 11.
	/// </summary>
	private int questId;

	public Image gameOverPanel;
	public Image Notifier;
	public Image panel;
	private Vector3 pivot;
	[HideInInspector]public bool succeed = false;
	[HideInInspector]public bool failed = false;
  // *** Target Points For Quest ***
	public GameObject[] PointToTrigger;

	/// <summary>
	/// Target names that match Amount by index, so Amount[i] is the count still needed for
	/// target[i]. getQuest replaces the array with the quest's own targets.
	/// </summary>
	private string[] target = new string[9];
	private string questStatement = string.Empty;

	/// <summary>
	/// Tally rebuilt every frame by Update: the number of Amount entries that equal zero. It is
	/// compared with Amount.Length and then set back to 0.
	/// </summary>
	[HideInInspector]public int counter = 0;
	/// <summary>
	/// The decrement methods below each check Amount[i] &gt; 0 before decrementing, so these counts
	/// stop at zero. getQuest replaces this array, and its length can then differ from 12.
	/// </summary>
	[HideInInspector]public int[] Amount = new int[12]; 

	/// <summary>
	/// Running vertical offset used by setPivot, lowered by 87.36 on every call. TimeUpRoutine puts
	/// it back to 190.13 before the quest restarts.
	/// </summary>
	private float pivotPoint = 190.13f;

	[HideInInspector]
	public bool pause = false;
	[HideInInspector]
	public bool celebrate = false;
	[HideInInspector]
	public bool death = false;
	[HideInInspector]
	public bool timeDeath = false;
	[HideInInspector]
	public bool startQuest = false;
	private QuestProgress questProgress;

	/// <summary>
	/// Quest clock. TimeRoutine lowers it by one per step, ResetTime sets it back to 100, and
	/// Update calls TimeUp once it is at or below 1.
	/// </summary>
	private double time = 100;

	/// <summary>
	/// Lets the time check in Update fire only once. It is cleared after TimeUp and set again at
	/// the end of TimeUpRoutine.
	/// </summary>
	private bool decreaseTime = true;

	public AudioClip successSound;
	public AudioClip failureSound;

	/// <summary>
	/// Running total of targetGoal hits, shown on the HUD score text. No method shown here resets
	/// it.
	/// </summary>
	private int goalCounter;

	// Animals To Display When We FInd....
	public GameObject[] animals = new GameObject[3];

	[HideInInspector]public int failCounter = 0; // to decide where to go when quest fails.
	private dogsactive dogsActive;

  [HideInInspector]
  public ControlEventHandler controlEventHandler;
  [HideInInspector]
  public HUDEventHandler hudEventHandler;
  public m_QuestTrigger questTrigger;
  public Text ShowCoins;
  public Text appearText;
  public Image FadeImage;
  public Image DayNightImage;
  /// <summary>
  /// Task1 and Task2 record the boat-part and friends quests respectively. When both are true,
  /// Update enables the collider on the boat's second child.
  /// </summary>
  public static bool Task1;
  public static bool Task2;
  public bool DayNightBool = false;
  public Camera FPSCamera;
  public GameObject SphereApple;
  public GameObject CurrentQuestObject;
  public GameObject BoatObjects;
  public GameObject bagObject;
  public string DayNightString = "DayNight";
  public Canvas MiniMapObject;
  /// <summary>
  /// Name of a PlayerPrefs key. OffCompleteQuest reads it before Start writes 1 to it, so on the
  /// first run ever the apple sphere stays visible. From then on it is hidden and the GUI is shown
  /// at startup.
  /// </summary>
  public string stores = "StorySet";
  /// <summary>
  /// Scene markers indexed in step with offQuestKey. OffCompleteQuest hides a marker when its key
  /// is saved as 1.
  /// </summary>
  public GameObject[] N_ofQuest;
  public GameObject[] PlayerFriends;
  /// <summary>
  /// Saved keys that mark finished quests. Update writes index 0 when quest 0 completes, index 1
  /// when quest 2 completes and index 2 when quest 3 completes, and OffCompleteQuest reads the same
  /// indices on load.
  /// </summary>
  public string[] offQuestKey;
  /// <summary>
  /// On-screen copy of the saved TotalScore. It is reloaded in Start and rewritten whenever a quest
  /// adds coins in Update.
  /// </summary>
  public int CollectCoins;
  public int onboatobject;
  public AudioClip PickSound;
  public bool startok = true;

	/// <summary>
	/// Points at the instance enabled most recently, since OnEnable overwrites it.
	/// </summary>
	public static QuestManager questManager = null;

	public class BarImages
	{
		public Image Hunger;
	}

	/// <summary>
	/// OnEnable runs before any Start, so the static reference and both event handlers are in place
	/// before other scripts' Start methods use them.
	/// </summary>
	void OnEnable () 
	{
		questManager = this;
		controlEventHandler = GetComponent<ControlEventHandler>();
		hudEventHandler = GetComponent<HUDEventHandler>();
	}
	//init
  	void Start() 
	{

		questM = GetComponent<QuestManager>();
		dogsActive = GetComponent<dogsactive>();
    // questTrigger has to be found before ButtonClickFun runs, because that call adds a listener
    // to a button held by questTrigger.
    questTrigger = FindObjectOfType(typeof(m_QuestTrigger)) as m_QuestTrigger;
    ButtonClickFun();
		// dogsActive, fetched just above, has to exist here, because the input controller comes
		// from its dog model.
		playerInputController = dogsActive.germanshepherds.GetComponent<PlayerInputControllerC>();
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		death = false;
		celebrate = false;

		CutSceneCam.SetActive(false); 
		// The QuestProgress component on the player object; QuestSuccessRoutine starts and stops
		// the celebration through it.
		questProgress = playerInputController.GetComponent<QuestProgress>();
    // With no Tutorial key saved, the tutorial starts, the active camera is switched on and the
    // gameplay GUI is hidden.
    if(!PlayerPrefs.HasKey("Tutorial")){
     GetComponent<Tutorials>().tutorialOk();
      GetComponent<dogsactive>().getActiveCamera().SetActive(true);
      hideGUI();
    }else{
    }

    // GetFloat returns 0 for a missing key, so both a fresh save and a saved x of exactly 0 place
    // the player at the first zone position.
    if(PlayerPrefs.GetFloat("Posx") == 0){
		  players[gameplay.count].gameObject.transform.position = zonePositions[0].transform.position; 
		  players[gameplay.count].gameObject.transform.rotation = zonePositions[0].transform.rotation;
      }else{
        settingPositions();
      }
      // A saved bagoff of 1 lets hunger drain from the first frame.
      if(PlayerPrefs.GetInt("bagoff") == 1){
        players[gameplay.count].GetComponent<NewHealthBarC>().allowHunger = true;
      }
      CFPP.GetComponent<TouchController>().EnableController();
      // Enables and shows every touch zone whose name is FIRE.
      CfppControl("FIRE",true);
      // Besides switching off all enemy zones, this loads the saved hunger and thirst into the
      // player's health bar.
      disableEnemies();
      StartCoroutine(VehicleCamJerk());
      // The static flags outlive a scene: only the saved keys set them again.
      Task1 = Task2 = false;
      // Must run after the flags are cleared so that the saved quest keys can set them again.
      OffCompleteQuest();
      StartCoroutine(JoystickSpeed());
      // Coins come from the saved total, so the label matches what the completion branches below
      // add to.
      CollectCoins = PlayerPrefs.GetInt("TotalScore");
      ShowCoins.text = CollectCoins.ToString();

      PlayerPrefs.SetInt(stores,1);
  } // Start()

  /// <summary>
  /// Add1 to Add5 each wait 1.5 seconds and then request an interstitial ad; they differ only in
  /// the index they pass.
  /// </summary>
  IEnumerator Add1()
	{
		yield return new WaitForSeconds(1.5f);
      ConsoliAds.Instance.ShowInterstitial(6);
	}
  IEnumerator Add2()
	{
		yield return new WaitForSeconds(1.5f);
      ConsoliAds.Instance.ShowInterstitial(7);
	}
  IEnumerator Add3()
	{
		yield return new WaitForSeconds(1.5f);
     ConsoliAds.Instance.ShowInterstitial(8);
	}
  IEnumerator Add4()
	{
		yield return new WaitForSeconds(1.5f);
     ConsoliAds.Instance.ShowInterstitial(9);
	}
  IEnumerator Add5()
	{
		yield return new WaitForSeconds(1.5f);
      ConsoliAds.Instance.ShowInterstitial(10);
	}

	// process game logic
  void Update() 
	{

    if(Task1 && Task2){
      BoatObjects.transform.GetChild(1).GetComponent<BoxCollider>().enabled = true;
    }
    // Sets startok back to true on the frame after anything clears it.
    if(!startok){
      startok = true;
    }
    // Called with no image, PlayerToggleRun only toggles the joystick movement state.
    if(Input.GetKeyDown(KeyCode.Y)){
      PlayerToggleRun();
    }
	  // Escape toggles the pause window through PauseMenu.
	  if(Input.GetKeyDown(KeyCode.Escape)) {
	    PauseMenu();
	  }
    // *** Start Quest is false will be true when we select start quest button ***
	  if(startQuest) 
	  {
	  	// Example: with Amount {0,2,0}, counter becomes 2, which is not Length 3, so no completion
	  	// branch runs. After two more decrements Amount is {0,0,0}, counter becomes 3 and the
	  	// branch for questId runs.
	  	for(int i = 0 ; i < Amount.Length ; i++ )
	  	{
	  		if(Amount[i] == 0) counter++;
	  	}

		  	// Each pass starts one timer() coroutine. It lowers timerCount at once and allows the
		  	// next pass a second later, so the label counts down by one per second. At zero, the
		  	// collection quest is told time ran out and TimeUp restarts the quest.
		  	if(allowTimer) 
		  	{
		  		if(timerCount > 0){
		  			StartCoroutine(timer());
		  			timerText.text = timerCount.ToString();
		  			allowTimer = false;
		  			}
		  		else 
		  		{
		  			allowTimer = false;
		  			GetComponent<CollectionQuest>().removeOnTimeUp();
		  			timerLabel.gameObject.SetActive(false);
		  			TimeUp();
		  			timerCount = 140;
		  		}
		  	}

		  	// Setting pause in TimeUp and clearing decreaseTime here keeps TimeUp from running
		  	// again on later frames.
		  	if(!pause && decreaseTime)
		  	{
			  if(time <= 1) 
			  {
			  	// timeUp
			  	TimeUp();
			  	decreaseTime = false;
			  }
		  	}


	  	// Pressing L sets the tally to Length, so the check below passes this frame for the
	  	// current quest whatever Amount holds.
	  	if(Input.GetKeyDown(KeyCode.L)) 
	  	{
	  		counter = Amount.Length;
	  		startQuest = true;
	  	}	
	  		// Quest 0: marks it complete, saves its key, adds 200 coins and shows the completion
	  		// panel. Setting startQuest to false stops these checks from running again.
	  		if(counter == Amount.Length && questId == 0) 
		    {
		       startQuest = false;
           GetComponent<Quests>().allQuests[questId].complete = true;
           // The bar fills only when it is exactly empty; FillExpBar raises it by 0.2 five times.
           if(players[gameplay.count].GetComponent<NewHealthBarC>().ExpBar.fillAmount == 0)
            {
              StartCoroutine(FillExpBar());
            }
          PlayerPrefs.SetInt(offQuestKey[questId],1);
          // The bonus is added to the saved total, not to CollectCoins. Example: a saved 300
          // becomes 500, which is shown and saved.
          CollectCoins = PlayerPrefs.GetInt("TotalScore") + 200;
          ShowCoins.text = CollectCoins.ToString();
          PlayerPrefs.SetInt("TotalScore", CollectCoins);
          CurrentQuestObject.SetActive(false);
          GetComponent<M_Q_UI>().questUI.QuestComplete.gameObject.SetActive(true);
          GetComponent<M_Q_UI>().questUI.CompleteText.text = "Quest is successfully Completed";
          StartCoroutine(Add1());
		    }
        // Quest 1 only ends the quest checks, with no reward or save.
        if(counter == Amount.Length && questId == 1) 
		    {
          startQuest = false;
		    }
		    
	    	// Quest 2 is saved under offQuestKey[1], not [2]. OffCompleteQuest reads key 1 to
	    	// restore Task1, the boat parts and allQuests[2].
	    	if(counter == Amount.Length && questId == 2) 
		    {
		       startQuest = false;
           Task1 = true;
           GetComponent<Quests>().allQuests[questId].complete = true;
          PlayerPrefs.SetInt(offQuestKey[1],1);
          CollectCoins = PlayerPrefs.GetInt("TotalScore") + 200;
          ShowCoins.text = CollectCoins.ToString();
          PlayerPrefs.SetInt("TotalScore", CollectCoins);
          // Shrinks the quest's minimap icon at once; OffQuestMarker hides the object 0.3 seconds
          // later.
          CurrentQuestObject.GetComponent<bl_MiniMapItem>().Size = 0;
          StartCoroutine(OffQuestMarker());
          StartCoroutine(SuccessQuest());
          StartCoroutine(Add2());
		     
		    }
        // Quest 3 is saved under offQuestKey[2], which OffCompleteQuest reads to restore Task2,
        // the friends and allQuests[3].
        if(counter == Amount.Length && questId == 3) 
		    {
          startQuest = false;
          Task2 = true;
          GetComponent<Quests>().allQuests[questId].complete = true;
          PlayerPrefs.SetInt(offQuestKey[2],1);
          CollectCoins = PlayerPrefs.GetInt("TotalScore") + 200;
          ShowCoins.text = CollectCoins.ToString();
          PlayerPrefs.SetInt("TotalScore", CollectCoins);
          CurrentQuestObject.GetComponent<bl_MiniMapItem>().Size = 0;
          StartCoroutine(OffQuestMarker());
          StartCoroutine(SuccessQuest());
          StartCoroutine(Add3());
		    
		    }
        // Quests 4 to 8 only end the checks and request an ad.
        if(counter == Amount.Length && questId == 4) 
		    {
		       startQuest = false;
          StartCoroutine(Add4());
		     
		    }
         if(counter == Amount.Length && questId == 5) 
		    {
		       startQuest = false;
          StartCoroutine(Add5());
		     
		    }
		    if(counter == Amount.Length && questId == 6) 
		    {
		       startQuest = false;
           StartCoroutine(Add1());
		    }
		    if(counter == Amount.Length && questId == 7) 
		    {
		       startQuest = false;
          StartCoroutine(Add2());
		    }
		    if(counter == Amount.Length && questId == 8) 
		    {
		       startQuest = false;
          StartCoroutine(Add3());
		    }
		    // Quests 9 to 15 go through questSuccessfull, which adds 500 to the saved score and
		    // starts the success sequence.
		    if(counter == Amount.Length && questId == 9) 
		    {
		       startQuest = false;
           questSuccessfull();
          StartCoroutine(Add4());
		    }
        if(counter == Amount.Length && questId == 10) 
		    {
		       startQuest = false;
           questSuccessfull();
           StartCoroutine(Add5());
		    }
        if(counter == Amount.Length && questId == 11) 
		    {
		       startQuest = false;
           questSuccessfull();
		    }
        if(counter == Amount.Length && questId == 12) 
		    {
		       startQuest = false;
           questSuccessfull();
		    }
        if(counter == Amount.Length && questId == 13) 
		    {
		       startQuest = false;
           questSuccessfull();
		    }
        if(counter == Amount.Length && questId == 14) 
		    {
		       startQuest = false;
           questSuccessfull();
		    }
        if(counter == Amount.Length && questId == 15) 
		    {
		       startQuest = false;
           questSuccessfull();
		    }

	    	// Reset at the end of every frame so the next frame counts zeros from scratch instead
	    	// of adding to this frame's tally.
	    	counter = 0;
	    }
  	}
  // timer starts
	IEnumerator TimeRoutine() 
	{
		decreaseTime = false;
		if(questId > 1) {
			yield return new WaitForSeconds(questId);
		}else 
			yield return new WaitForSeconds(1);

		time--;
		decreaseTime = true;
	}

	// get the quest, target, descreption etc after 2 seconds.
  IEnumerator IdleWait () 
	{
		string show = string.Empty;
		yield return new WaitForSeconds(2);
	
		if(questId == 0) 
		{
		}else{
		show = "Quest "+questId+"\nYour Targets are : \n";
		for(int i =0 ; i < target.Length;i++){
			show += target[i]+" , ";
			}
			show = string.Empty;
		}
	}

	// Show or dispaly the notifier
	IEnumerator WaitNotifier() 
	{
		yield return new WaitForSeconds(0);
	}

	// check for the start of the quest.
	public bool questStarted() 
	{
		return startQuest;
	}

	// reset time when quest animation is given.
	public void ResetTime() 
	{
		time = 100;
	}

	// to access time
	public double getTime() 
	{
		return time;
	}

	// *** After the quest is completed ***
	public void questSuccessfull() 
	{
		StartCoroutine(QuestSuccessRoutine());
		UpdateScore();
		this.arrow[gameplay.count].gameObject.SetActive(false);
	}

  // *** to add score ***
  private void UpdateScore()
  {

    int totalScore = PlayerPrefs.GetInt("TotalScore");
    totalScore +=500;

    PlayerPrefs.SetInt("TotalScore", totalScore);

  }

  // *** when all quest is completed ***
	public void questProgression() 
	{
    // Adds 1000 to the saved total.
    int totalScore = PlayerPrefs.GetInt("TotalScore") + 1000;
    PlayerPrefs.SetInt("TotalScore", totalScore);

    // Only quests below 14 report progress to CLProgress. In every case the static flag is set and
    // the InAppPurchase scene is loaded.
    leavingImage.gameObject.SetActive(true);
      if(questId < 14){
      GetComponent<CLProgress>().updateLevel("Quest", questId);
      }
      gameplay.startCrazyLevel = true;
		  Application.LoadLevel("InAppPurchase");
		  ResetTime();

	}

	// * SUBROUTINES & SUPPORTING *
  IEnumerator QuestSuccessRoutine() 
	{
		succeed = true;
		yield return new WaitForSeconds(1);
		// Modify here for quest success actions
		if(timerPanel) {
			timerPanel.SetActive(false);
		}
		if(GetComponent<DrivingManager>()){
			GetComponent<DrivingManager>().rccCanvas.SetActive(false);
		}

		if(successType == "celebrate") 
		{
			questProgress.StartCelebration();
			hideGUI();
			if(GetComponent<dogsactive>().currentModel){
			GetComponent<dogsactive>().currentModel.GetComponent<Animator>().SetBool("Combo1", false);
			GetComponent<dogsactive>().getActiveJoystick().GetComponent<EasyJoystick>().enable = false;
			}
			if(GetComponent<dogsactive>().currentModel.activeSelf){
			GetComponent<dogsactive>().currentModel.GetComponent<Animator>().Play("success");
			}
			if(successSound){
			GetComponent<AudioSource>().PlayOneShot(successSound);
			}
			yield return new WaitForSeconds(5);
			questProgress.StopCelebration();
		}

		if(successType == "normal")
		{
			hideGUI();
			if(successSound) {
			GetComponent<AudioSource>().PlayOneShot(successSound);
			}
			yield return new WaitForSeconds(2);
		}
			// showSuccessBox freezes time, so the health reset just after it runs in the same
			// frame, before the freeze takes effect.
			showSuccessBox();

		players[gameplay.count].GetComponent<StatusC>().health = 200;
	}

// next level call
	public void startNext() 
	{
		questProgression();
	}

	//passed to the resulter to recieved the clone instance.
	private Vector3 setPivot(float X) 
	{
		pivot = new Vector3(X, pivotPoint - 87.36f);
		pivotPoint -= 87.36f;

		return pivot;
	}
  
  // gameover
	public void GameOver() 
	{
		failed = true;
		death = true;
		StartCoroutine(WaitForGameOver());
	}
	
	// called by the quests & code 
	public void GameOver(string argument) 
	{
		death = true;
		gameOverPanel.GetComponentInChildren<Text>().text = argument;
		Debug.Log("Game Over Called");
		StartCoroutine(WaitForGameOver());
	}
	
	/// <summary>
	/// Failures alternate between two panels through the static gameplay.skipCount. Example: at 0
	/// the failed box appears and the count becomes 1; the next failure shows the skip panel and
	/// sets it back to 0.
	/// </summary>
	IEnumerator WaitForGameOver() 
	{
		if(failureSound) {
		GetComponent<AudioSource>().PlayOneShot(failureSound);
		}
		hideGUI();
		yield return new WaitForSeconds(2);

		if(gameplay.skipCount == 1)// run out of chance.
		{
			skipPanel.gameObject.SetActive(true);
			gameplay.skipCount = 0;
		}
		else {
			failedBox.gameObject.SetActive(true);
			gameplay.skipCount++;
		}
	}

	/// <summary>
	/// Sets pause so the time check in Update stops. It plays the game-over animation with TIME UP
	/// text, and the routine below restarts the same quest.
	/// </summary>
	public void TimeUp() 
	{
		pause = true;
		gameOverPanel.GetComponentInChildren<Text>().text = "TIME UP !";
		gameOverPanel.GetComponent<Animation>().Play("GameOver_Open");
		StartCoroutine(TimeUpRoutine());
	}

	IEnumerator TimeUpRoutine() 
	{
		yield return new WaitForSeconds(2);
		gameOverPanel.GetComponent<Animation>().Play("GameOver_Close");
		yield return new WaitForSeconds(1);
		ResetTime();
		pivotPoint = 190.13f; // In order to clone at correct position.
		pause = false;
		decreaseTime = true;
    
		// Restarting through getQuest reloads target and Amount, so all progress on the quest is
		// lost.
		getQuest(questId);
	}

	// Quest set by the GUIManager.
	public void setQuestID(int questId) 
	{
		print(questId);
		getQuest(questId);
	}

// anyone can get.
	public int getQuestID() 
	{
		return questId;
	}

	/// <summary>
	/// Switches off all fourteen zone groups and the free-quest group. It also loads hunger and
	/// thirst from their saved keys, so every getQuest call puts those stats back to the saved
	/// values.
	/// </summary>
	private void disableEnemies() 
	{
		zone1enemies.SetActive(false);
		zone2enemies.SetActive(false);
		zone3enemies.SetActive(false);
		zone4enemies.SetActive(false);
		zone5enemies.SetActive(false);
		zone6enemies.SetActive(false);
		zone7enemies.SetActive(false);
		zone8enemies.SetActive(false);
		zone9enemies.SetActive(false);
		zone10enemies.SetActive(false);
		zone11enemies.SetActive(false);
		zone12enemies.SetActive(false);
		zone13enemies.SetActive(false);
		zone14enemies.SetActive(false);
		freeQuestenemies.SetActive(false);
    players[gameplay.count].GetComponent<NewHealthBarC>().hunger = PlayerPrefs.GetFloat("HungerKey");
    players[gameplay.count].GetComponent<NewHealthBarC>().thirst = PlayerPrefs.GetFloat("ThirstKey");
	}

  	// *** Will activate AI for that quest. ***
	private void activatingEnemies(int quest)
	{
		if(quest == 0)
		{
			zone1enemies.SetActive(true);
			Enemies = zone1enemies;
		}
		if(quest == 1)
		{
			zone2enemies.SetActive(true);
		}
		if(quest == 2)
		{
			zone3enemies.SetActive(true);
		}
		if(quest == 3)
		{
			zone4enemies.SetActive(true);
		}
		if(quest == 4)
		{
			zone5enemies.SetActive(true);
		}
		if(quest == 5)
		{
			zone6enemies.SetActive(true);
		}
		if(quest == 6)
		{
			zone7enemies.SetActive(true);
		}
		if(quest == 7)
		{
			zone8enemies.SetActive(true);
		}
		if(quest == 8)
		{
			zone9enemies.SetActive(true);
		}
		if(quest == 9)
		{
			zone10enemies.SetActive(true);
		}
		if(quest == 10)
		{
			zone11enemies.SetActive(true);
		}
		if(quest == 11)
		{
			zone12enemies.SetActive(true);
		}
		if(quest == 12)
		{
			zone13enemies.SetActive(true);
		}
		if(quest == 13)
		{
			zone14enemies.SetActive(true);
		}
		if(quest == 14)
		{
			zone13enemies.SetActive(true);
		}
		if(quest == 15)
		{
		}
		if(quest == 16)
		{
			zone13enemies.SetActive(true);
		}
    if(quest == 17)
		{
			zone14enemies.SetActive(true);
		}
		if(quest == 18)
		{
			freeQuestenemies.SetActive(true);
		}
	}

  // will set the position to the target.
	private void settingPositions() 
	{
      Vector3 pos;
      pos.x = PlayerPrefs.GetFloat("Posx");
      pos.y = PlayerPrefs.GetFloat("Posy");
      pos.z = PlayerPrefs.GetFloat("Posz");

      // The three saved Euler angles, in degrees.
      Vector3 rot;
      rot.x = PlayerPrefs.GetFloat("Posxr");
      rot.y = PlayerPrefs.GetFloat("Posyr");
      rot.z = PlayerPrefs.GetFloat("Poszr");
      
      players[gameplay.count].gameObject.transform.position = pos;
      players[gameplay.count].gameObject.transform.rotation = Quaternion.Euler(rot.x,rot.y,rot.z);

	}
	// main logic to start each quest.
	public void getQuest(int questId) 
	{
	    if(PlayerPrefs.GetInt("FreeMode") == 1){
	      questId = 11;
	    }
		this.questId = questId;
		bool noerror = GetComponent<Quests>().setQuest(questId);
	    disableEnemies();
		activatingEnemies(questId);

		QID = questId;
		

		//for button1  //Quest1 ********************
		if(questId == 0)
		{ 
      GetComponent<M_Q_UI>().questUI.QuestPanel.gameObject.SetActive(true);
      GetComponent<M_Q_UI>().questUI.QuestText.text = GetComponent<Quests>().allQuests[questId].statement;
			zone1enemies.gameObject.SetActive(true);
		}

		if(questId == 1)
		{
			zone2enemies.gameObject.SetActive(true);
		}

    	//for button2 ***********  //Quest2 **************
		if(questId == 2) 
		{ 
			zone3enemies.gameObject.SetActive(true);
			zone3enemies.transform.GetChild(0).gameObject.SetActive(true);
		}
		
		//Quest3 *********************
		if(questId == 3) 
		{
		}

	    //Quest4 ****************
		if(questId == 4) 
		{
			drivingPanel.SetActive(true);
		}
		//Quest5 *******************
		if(questId == 5) 
		{
			drivingPanel.SetActive(true);
		}
		//Quest6 *********************
		if(questId == 6) 
		{
			drivingPanel.SetActive(true);
		}
		//Quest7 ********************
		if(questId == 7) 
		{
			drivingPanel.SetActive(true);
		}
        //Quest8 car *****************
        if(questId == 8) 
		{
			drivingPanel.SetActive(true);
		}

		if(questId == 14)
		{			
       // Quest 14 also plays a four-second cutscene, after which waitForCutScene shows the info
       // box.
       StartCoroutine(waitForCutScene(4));
		}

		// On success the quest checks in Update turn on and the target lists are copied in. On
		// failure, meaning Quests has no such quest, the game-completed panel plays instead.
		if(noerror)
    	{
			// Main logic called for every quest to initialise to a new quest module.
			StartCoroutine(IdleWait());
			startQuest = true;
			target = GetComponent<Quests>().getQuestTarget();
			Amount = GetComponent<Quests>().getQuestTargetAmount();
		}
		else
    	{
			//gameover
			gameOverPanel.GetComponentInChildren<Text>().text = "Game Completed !";
			gameOverPanel.GetComponent<Animation>().Play("GameOver_Open");
			StartCoroutine(GameComplete());
		}

		// PerformanceManager is optional; when it is present it is tuned per quest.
		if(GetComponent<PerformanceManager>()) {
		GetComponent<PerformanceManager>().SetPerformance(questId);
      
		}
	} // getQuest()

  /// <summary>
  /// Takes the quest ID from the trigger object the current player is touching and starts that
  /// quest. It remembers the object as CurrentQuestObject, which the completion branches hide, and
  /// disables its collider so it cannot offer the quest again.
  /// </summary>
  public void f_AcceptQuest()
  {
    ConsoliAds.Instance.ShowInterstitial(12);
		setQuestID(players[gameplay.count].GetComponent<m_QuestTrigger>().trigobject.GetComponent<M_trigobj>().ID);
    GetComponent<M_Q_UI>().questUI.QuestPanel.gameObject.SetActive(false);
    CurrentQuestObject = players[gameplay.count].GetComponent<m_QuestTrigger>().trigobject.gameObject;
     players[gameplay.count].GetComponent<m_QuestTrigger>().trigobject.GetComponent<BoxCollider>().enabled = false;
  }

  public void f_RejectQuest()
  {
    GetComponent<M_Q_UI>().questUI.QuestPanel.gameObject.SetActive(false);
  }

  public void f_QuestComplete()
  {
    ConsoliAds.Instance.ShowInterstitial(12);
    GetComponent<M_Q_UI>().questUI.QuestComplete.gameObject.SetActive(false);
  }

	// *** Hides GUI from the visilble area ***
	public void hideGUI() 
	{
		canvas.gameObject.SetActive(false);
		GetComponent<dogsactive>().disableComponents();
		CFPP.gameObject.SetActive(false);
		GetComponent<MyInventroy>().inventUI.InventOpen.gameObject.SetActive(false);
    DayNightImage.gameObject.SetActive(false);
    MiniMapObject.enabled = false;
    panelInteract.gameObject.SetActive(false);
	}

	// *** Shows GUI to the visible like detached from background ***
	public void showGUI() 
	{
    CFPP.gameObject.SetActive(true);
	  GetComponent<dogsactive>().enableComponents();
    GetComponent<dogsactive>().getActiveJoystick().GetComponent<EasyJoystick>().enable = true;
		canvas.gameObject.SetActive(true);
		GetComponent<MyInventroy>().inventUI.InventOpen.gameObject.SetActive(true);
    DayNightImage.gameObject.SetActive(true);
    MiniMapObject.enabled = true;
    panelInteract.gameObject.SetActive(true);
	}

  /// <summary>
  /// Looks up touch zones by exact name and enables and shows, or disables and hides, each zone
  /// that matches.
  /// </summary>
  public void CfppControl(string button = "null",bool status = true){
   for(int i = 0; i < CFPP.GetComponent<TouchController>().touchZones.Length; i++){
    if(button == CFPP.GetComponent<TouchController>().touchZones[i].name){
      CFPP.GetComponent<TouchController>().touchZones[i].Enable(status);
      CFPP.GetComponent<TouchController>().touchZones[i].Show(status);
    }
  }
  }

  // *** Set Player To Walk ***
  public void PlayerToggleRun(Image runImage = null){
    dogsActive.JoystickMovementStatus();
    if(!runImage){
      return;
    }
    if(runImage.GetComponent<SpriteChanger>()){
      if(runImage.GetComponent<SpriteChanger>().counter == 0){
        runImage.GetComponent<SpriteChanger>().SetSprite(1);
        runImage.GetComponent<SpriteChanger>().counter = 1;
      }else{
        runImage.GetComponent<SpriteChanger>().SetSprite(0);
        runImage.GetComponent<SpriteChanger>().counter = 0;
      }
    }
    
  }

	//setting player In Water for first Quest
	IEnumerator playerWaterPositionJugaar(int pos)
	{
        yield return new WaitForSeconds(1);
        players[gameplay.count].gameObject.transform.position = zonePositions[pos].transform.position;
	}
	//setting player for  Quest
	IEnumerator jugaarForQuest(int pos)
	{

        yield return new WaitForSeconds(1);
        players[gameplay.count].gameObject.transform.position = zonePositions[pos].transform.position;
	}

	/// <summary>
	/// Lowers timerCount right away and re-opens the gate in Update a second later, which gives one
	/// step per second.
	/// </summary>
	IEnumerator timer()
	{
		timerCount--;
		yield return new WaitForSeconds(1);
		allowTimer = true;
	}

	/// <summary>
	/// Hides the play camera and GUI for sceneTime seconds while the cutscene runs for questId. It
	/// then restores the camera and GUI and shows the quest statement in the info box.
	/// </summary>
	IEnumerator waitForCutScene(float sceneTime,GameObject extraCam = null)
	{
		CutSceneCam.GetComponent<CutsceneManager>().StartCutscene(questId, sceneTime, extraCam);
		GetComponent<dogsactive>().getActiveCamera().SetActive(false);
    hideGUI();
		yield return new WaitForSeconds(sceneTime);

        GetComponent<dogsactive>().getActiveCamera().SetActive(true);
        GetComponent<dogsactive>().actionCam.SetActive(false);
        showGUI();
        showInfoBox(GetComponent<Quests>().getStatement(), questId); // show this only when cut scene is complete
		AfterCutScene();
	}

	// called when cut Scene is completed.
	public void AfterCutScene() 
	{

	} // AfterCutScene()

	/// <summary>
	/// Sequence over about seven seconds: after 3 seconds it hides the panel and sets the final
	/// text, after 2 more it plays the close animation, then it waits 2 more.
	/// </summary>
	IEnumerator GameComplete() 
	{
		yield return new WaitForSeconds(3);
		panel.gameObject.SetActive(false);
		gameOverPanel.GetComponentInChildren<Text>().text =  "FROM NOW, HORSE RULES !";
		yield return new WaitForSeconds(2);
		gameOverPanel.GetComponent<Animation>().Play("GameOver_Close");

		yield return new WaitForSeconds(2);

	}

  public void setArrowDirection(Transform pos)
  {
   arrow[gameplay.count].GetComponent<arrow>().setTarget(pos);
  }

  // for collection quest
	public void reached(string targetName) 
	{
		for(int i = 0 ; i < target.Length ; i++ ) {
			if(targetName.Equals(target[i]) && Amount[i] > 0) 
			{
				Amount[i]--;
        // *** for quest3 main quest when we found enough parts ***
        if(questId == 2){
          onboatobject = players[gameplay.count].gameObject.GetComponent<PickQuestItem>().pickID;
          StartCoroutine(Fading());
          StartCoroutine(BuildBoatCortine(onboatobject));
        }
        
			}
		}
	}

	// to be called when it's consumed.
	public void consumed(string targetName) 
	{
		for(int i = 0 ; i < target.Length ; i++ ) {
			if(targetName.Equals(target[i]) && Amount[i] > 0) 
			{
				Amount[i]--;
				for(int j=0; j<animals.Length; j++) {
					if(animals[j].gameObject.name.Equals(targetName)) {
					animals[j].gameObject.GetComponentInChildren<Text>().text = Amount[i].ToString();
					break;
					}
				}
			}
		}
	}

	public void targetKilled(string targetName) {
		for(int i = 0 ; i < target.Length ; i++ ) {
			if(targetName.Equals(target[i]) && Amount[i] > 0) 
			{
				Amount[i]--;
			}
		}
	}

	// will change with quest. Like if you get diferrent arrow for treasure and you get more health for killing.
	public void targetGoal(string targetName) {
		for(int i = 0 ; i < target.Length ; i++ ) {
			if(targetName.Equals(target[i]) && Amount[i] > 0) 
			{
				Amount[i]--;
        goalCounter++;
        hudEventHandler.controlsA.scoreText.text = goalCounter.ToString();
        
      }
		}
	}

	// setting panel for new title getting added.
	public void setPanel(float pivot) 
	{
		if(pivot == -206.67f)
		{
			panel.rectTransform.sizeDelta = new Vector3(panel.rectTransform.sizeDelta.x,panel.rectTransform.sizeDelta.y+125);
			panel.transform.localPosition = new Vector3(panel.transform.localPosition.x,panel.transform.localPosition.y-25);
		}
		if(pivot == -294.03f)
		{
			panel.rectTransform.sizeDelta = new Vector3(panel.rectTransform.sizeDelta.x,panel.rectTransform.sizeDelta.y+150);
			panel.transform.localPosition = new Vector3(panel.transform.localPosition.x,panel.transform.localPosition.y-25);
		}
	}

  /// <summary>
  /// Both getters return the arrays themselves, so changes made by callers affect the counts this
  /// class checks.
  /// </summary>
  public string[] getTargets(){
    return target;
    }
    public int[] getTargetsAmount()
    {
      return Amount;
    }
   

/******** HORSE SETUP ********/
public void enableChild1()
{
	childHorse1.SetActive(true);
	childHorse1.GetComponent<AIfriendC>().allowFollowing = true;
}

public void enableChild2()
{
	childHorse2.SetActive(true);
	childHorse2.GetComponent<AIfriendC>().allowFollowing = true;
}

public void startFuriousAttack()
{
	players[gameplay.count].GetComponent<FuriousAttack>().showTargets();
}

public void CarStop(GameObject car){
}

	// Start story scene when some quest is complete
	private void startStoryScene(int qid) 
	{
		qid--;
		// can be changed or merged depending on this.
		if(qid == 2 || qid == 10)
		{
			PlayerPrefs.SetString("Scene","CutScene"); // checks for sequential change in story.
			Application.LoadLevel("Loading");
		}
		
	}

	// *** Pause Menu ***
	public void PauseMenu() 
	{
		Play_ButtonClickSound();
		if(!showWindow && Time.timeScale != 0)
    	{
        ConsoliAds.Instance.ShowInterstitial(3);
			hideGUI();
			showWindow = true;
			questM.pause = true;
			pauseWindow.gameObject.SetActive(true);
		}
		else
    	{
			showWindow = false;
			showGUI();
			Time.timeScale = 1;
			questM.pause = false;
			pauseWindow.gameObject.SetActive(false);
			successBox.gameObject.SetActive(false);
			rateBox.gameObject.SetActive(false);
		}
	}

// *** Resume Game ***
	public void Resume() 
	{
		Play_ButtonClickSound();
		showWindow = false;
		Time.timeScale = 1;
		Screen.lockCursor = true; // mouse inactive with pointer in the mids
		questM.pause = false;
		pauseWindow.gameObject.SetActive(false);
		showGUI();
	}

// *** Rate Us ***
	public void Rate() 
	{
		Application.OpenURL("market://details?id=" + ids.PACKAGE_NAME);
    pauseWindow.gameObject.SetActive(false);
    Time.timeScale = 1;
    showGUI();
	}

	/// <summary>
	/// Shows text in extraInfo for delay seconds, then hides it.
	/// </summary>
	IEnumerator ShowExtraInfoForSeconds(float delay, string text) 
	{
		extraInfo.gameObject.SetActive(true);
		extraInfo.text = text;
		
		yield return new WaitForSeconds(delay);

		extraInfo.gameObject.SetActive(false);
	}

	// *** Restart Game ***
	public void Restart() 
	{
    ConsoliAds.Instance.ShowInterstitial(4);
    GetComponent<DayNightCircle>().f_DaysEnd();
	}

	// *** Go To Mainmenu Scene ***
	public void Home() 
	{
    ConsoliAds.Instance.ShowInterstitial(5);
		PlayerPrefs.SetInt("Quest", questM.getQuestID());

		if(player) 
		{
			Destroy(player);
		}
		Application.LoadLevel("MainMenu");
	}
		
  // *** Objectives info box ***
	public void showInfoBox(string statement, int quest) {

    infoBox.gameObject.SetActive(true);
	infoBox.GetComponentInChildren<Text>().text = statement;

	StartCoroutine(showOk());
	}

	// to display button after some time. Not pressed without reading.
	IEnumerator showOk() {
		infoBoxOk.gameObject.SetActive(false);
		yield return new WaitForSeconds(2);
		infoBoxOk.gameObject.SetActive(true);
	}

	public void skip() { // called when more than 1
		GetComponent<watchvideo>().watchVideo();
	}

	// video watched -> move to next quest.
	public void skipVideoWatched() {
		skipPanel.gameObject.SetActive(false);
		Time.timeScale = 1;
		questProgression();
	}

	// show the information that video not watched.
	public void skipVideoNotWatched() {
		noVideoPanel.gameObject.SetActive(true);
		skipPanel.gameObject.SetActive(false);
	}

	// closing the information that video not watched...
	public void CloseNoVideo() {
		noVideoPanel.gameObject.SetActive(false);
		failedBox.gameObject.SetActive(true);
	}

	// *** When Infobox Open ***
	public void StartOk() {
		players[gameplay.count].tag = "Player" ;
		Time.timeScale = 1;
		players[gameplay.count].GetComponent<NewHealthBarC>().allowHunger = true;
		CFPP.GetComponent<TouchController>().EnableController();
		GetComponent<dogsactive>().CameraRefresh();
	}

	// sccuess dispaly quest
	public void showSuccessBox() {
		if(questId == 2 || questId == 8)
		{
			rateBox.gameObject.SetActive(true);
			Time.timeScale = 0;
		}else
		{
    	successBox.gameObject.SetActive(true);
    	Time.timeScale = 0;
		}
	}

	/// <summary>
	/// Quests from 13 up load InAppPurchase directly, which skips questProgression and its 1000
	/// bonus; lower quests go through startNext.
	/// </summary>
	public void hideSuccessStartNext() {
		Play_ButtonClickSound();
		Time.timeScale = 1;
		successBox.gameObject.SetActive(false);
		rateBox.gameObject.SetActive(false);
    if(questId >= 13){
      Application.LoadLevel("InAppPurchase");
        }else{
         questM.startNext();
      }
		
	}

	// update eat progress bar
	public bool Eatbar() {

		if(eatProgress > 0.2f) {
		eatProgress -= 0.2f;
		EatBAR.fillAmount = eatProgress;
		allowEat = true;
		}else {
		hideEat();
		eatProgress = 1.0f;
		allowEat = false;
		}
		return allowEat;
	}

  // ***Eat ***
	public void showEat() 
	{
		playerInputController = FindObjectOfType(typeof(PlayerInputControllerC)) as PlayerInputControllerC;
		Eat.gameObject.SetActive(true);
	}

	public void hideEat() 
	{
		Eat.gameObject.SetActive(false);
	}

  public void changeWeapon()
  {
    players[gameplay.count].GetComponent<WeaponSwitch>().nextWeapon();
  }

// Drinking
	public void drink()
	{ 
      StartCoroutine(drinkdelay());
	}

  /// <summary>
  /// Stops forward joystick speed for two seconds while the drink animation and sound play. It then
  /// sets the speed to 8, not the 1.5 that JoystickSpeed sets, fills thirst by 100 and shows the
  /// interact panel again.
  /// </summary>
  IEnumerator drinkdelay()
  {
        players[gameplay.count].GetComponent<WeaponSwitch>().activateEquipmentForTime(0,2,true);
        GetComponent<dogsactive>().getActiveJoystick().GetComponent<EasyJoystick>().speed.y = 0;
        GetComponent<dogsactive>().getActivePlayer().GetComponent<PlayerMecanimAnimationC>().PlayDrinkAnim();
        panelInteract.gameObject.SetActive(false);

      if(GetComponent<SoundContainer>().drinkSound) {
        GetComponent<AudioSource>().PlayOneShot(GetComponent<SoundContainer>().drinkSound, 0.9f);
        } 

        yield return new WaitForSeconds(2);
      GetComponent<dogsactive>().getActiveJoystick().GetComponent<EasyJoystick>().speed.y = 8;
      GetComponent<dogsactive>().getActivePlayer().GetComponent<NewHealthBarC>().fillThirst(100);
      panelInteract.gameObject.SetActive(true);
  }
// Quest Information
  public void CloseInfoPanel(){

    Play_ButtonClickSound();
    questInfoPanel.gameObject.SetActive(false);
  }

  public void Play_ButtonClickSound(){
      if(sound_touch){
        GetComponent<AudioSource>().PlayOneShot(sound_touch, 0.7f);
      }
    }

  /// <summary>
  /// Checks are made in order: both main keys saved, then only the boat key (offQuestKey[1]), then
  /// only the friends key (offQuestKey[2]), then quest 3 in progress. Otherwise the current quest's
  /// statement is shown.
  /// </summary>
  public void OpenInfoPanel(){
    Play_ButtonClickSound();
    if(PlayerPrefs.GetInt(offQuestKey[2]) == 1 && PlayerPrefs.GetInt(offQuestKey[1]) == 1){
        GetComponent<M_Q_UI>().questUI.CompleteText.text = "You have Completed all main Quests. Please Go to the Boat and take your friends Home";
        GetComponent<M_Q_UI>().questUI.QuestComplete.gameObject.SetActive(true);
    }else if(PlayerPrefs.GetInt(offQuestKey[1]) == 1){
      if(questId == 3){
          GetComponent<M_Q_UI>().questUI.CompleteText.text = "Please Find Your Friends To Complete Quest";
          GetComponent<M_Q_UI>().questUI.QuestComplete.gameObject.SetActive(true);
      }else{
        GetComponent<M_Q_UI>().questUI.CompleteText.text = "You have Complete Boat Quest go for next";
        GetComponent<M_Q_UI>().questUI.QuestComplete.gameObject.SetActive(true);
      }
    }else if(PlayerPrefs.GetInt(offQuestKey[2]) == 1){
      GetComponent<M_Q_UI>().questUI.CompleteText.text = "You have Complete Friend Quest go for next";
      GetComponent<M_Q_UI>().questUI.QuestComplete.gameObject.SetActive(true);
    }else if(questId == 3)
    {
      GetComponent<M_Q_UI>().questUI.CompleteText.text = "Please Find Your Friends To Complete Quest";
      GetComponent<M_Q_UI>().questUI.QuestComplete.gameObject.SetActive(true);
    }
    else{
      GetComponent<M_Q_UI>().questUI.CompleteText.text = GetComponent<Quests>().allQuests[questId].statement.ToString();
      GetComponent<M_Q_UI>().questUI.QuestComplete.gameObject.SetActive(true);
    }
  }

	/// <summary>
	/// Turns the vehicle camera script off for 0.1 seconds and then on again.
	/// </summary>
	IEnumerator VehicleCamJerk(){
      GetComponent<dogsactive>().getActiveCamera().GetComponent<VehicleCamera>().enabled = false;
      yield return new WaitForSeconds(0.1f);
      GetComponent<dogsactive>().getActiveCamera().GetComponent<VehicleCamera>().enabled = true;
  }

  /// <summary>
  /// Each call adds one more listener, so calling it twice makes ReadQUest run twice per click;
  /// Start calls it once.
  /// </summary>
  public void ButtonClickFun(){
   questTrigger.QuestOpenbtn.onClick.AddListener(questTrigger.ReadQUest);
  }

  /// <summary>
  /// Switches from the dog camera to the first-person camera and shows the touch controls.
  /// </summary>
  public void FPsCamera(){
    CFPP.gameObject.SetActive(true);
    GetComponent<dogsactive>().getActiveCamera().SetActive(false);
    FPSCamera.gameObject.SetActive(true);
  }

  /// <summary>
  /// Replays saved completions. Key 1 restores the four built boat parts under the boat's second
  /// child, and key 2 restores three friends with following enabled. N_ofQuest and PlayerFriends
  /// need at least three entries each, and that boat child needs at least four children.
  /// </summary>
  public void OffCompleteQuest(){

    if(PlayerPrefs.GetInt(offQuestKey[0]) == 1){
      N_ofQuest[0].gameObject.SetActive(false);
    }
    if(PlayerPrefs.GetInt(offQuestKey[1]) == 1){
      Task1 = true;
      N_ofQuest[1].gameObject.SetActive(false);
      for(int i = 0; i <= 3; i++){
          BoatObjects.gameObject.transform.GetChild(1).GetChild(i).gameObject.SetActive(true);
      }
      GetComponent<Quests>().allQuests[2].complete = true;
    }
    if(PlayerPrefs.GetInt(offQuestKey[2]) == 1){
      Task2 = true;
      N_ofQuest[2].gameObject.SetActive(false);
      for(int i = 0; i <= 2; i++){
          PlayerFriends[i].gameObject.SetActive(true);
          PlayerFriends[i].GetComponent<AIfriendC>().enabled = true;
      }
      GetComponent<Quests>().allQuests[3].complete = true;
    }
    
    if(PlayerPrefs.GetInt(stores) == 1){
      SphereApple.gameObject.SetActive(false);
      showGUI();
    }
  }

  /// <summary>
  /// Holds forward joystick speed at 0 for 0.4 seconds after load, then sets it to 1.5.
  /// </summary>
  IEnumerator JoystickSpeed(){
    GetComponent<dogsactive>().getActiveJoystick().GetComponent<EasyJoystick>().speed.y = 0;
    yield return new WaitForSeconds(0.4f);
    GetComponent<dogsactive>().getActiveJoystick().GetComponent<EasyJoystick>().speed.y = 1.5f;
  }

  /// <summary>
  /// Raises the experience bar five times by 0.2 over 0.6 seconds, from empty to full.
  /// </summary>
  IEnumerator FillExpBar(){

      yield return new WaitForSeconds(0.2f);
      players[gameplay.count].GetComponent<NewHealthBarC>().ExpBar.fillAmount += 0.2f;
      yield return new WaitForSeconds(0.1f);
      players[gameplay.count].GetComponent<NewHealthBarC>().ExpBar.fillAmount += 0.2f;
      yield return new WaitForSeconds(0.1f);
      players[gameplay.count].GetComponent<NewHealthBarC>().ExpBar.fillAmount += 0.2f;
      yield return new WaitForSeconds(0.1f);
      players[gameplay.count].GetComponent<NewHealthBarC>().ExpBar.fillAmount += 0.2f;
      yield return new WaitForSeconds(0.1f);
      players[gameplay.count].GetComponent<NewHealthBarC>().ExpBar.fillAmount += 0.2f;
  }

  // *** will switch to first object and hide prev object and will open second object  ***
  IEnumerator BuildBoatCortine(int part){

    yield return new WaitForSeconds(3);
      BoatObjects.transform.GetChild(0).gameObject.SetActive(true);
      BoatObjects.transform.GetChild(0).GetChild(part).gameObject.SetActive(true);
    yield return new WaitForSeconds(3);
      StartCoroutine(Fading());
    yield return new WaitForSeconds(1);
      BoatObjects.transform.GetChild(0).gameObject.SetActive(false);
      BoatObjects.transform.GetChild(0).GetChild(part).gameObject.SetActive(false);
    yield return new WaitForSeconds(2);
      BoatObjects.transform.GetChild(2).gameObject.SetActive(true);
      BoatObjects.transform.GetChild(1).GetChild(part).gameObject.SetActive(true);
    yield return new WaitForSeconds(4);
    BoatObjects.transform.GetChild(2).gameObject.SetActive(false);
      showGUI();
  }
  public IEnumerator TestCortine(){
    yield return new WaitForSeconds(5);
    yield return new WaitForSeconds(5);
    yield return new WaitForSeconds(5);
     yield return new WaitForSeconds(5);
  }

  /// <summary>
  /// Stops every coroutine started on this component, including timers, fades, the boat build and
  /// ad delays.
  /// </summary>
  public void StopCortineFun(){
    StopAllCoroutines();
  }

 /// <summary>
 /// Alpha goes 0.3, 0.6, 0.9, then 1.0 over 0.9 seconds, holds for 3 seconds, then hands over to
 /// FadingOut.
 /// </summary>
 public IEnumerator Fading(){
 		FadeImage.gameObject.SetActive(true);

     	FadeImage.GetComponent<CanvasGroup>().alpha = 0.3f;
        yield return new WaitForSeconds(0.3f);
        FadeImage.GetComponent<CanvasGroup>().alpha += 0.3f;
        yield return new WaitForSeconds(0.3f);
        FadeImage.GetComponent<CanvasGroup>().alpha += 0.3f;
        yield return new WaitForSeconds(0.3f);
        FadeImage.GetComponent<CanvasGroup>().alpha += 0.1f;
        yield return new WaitForSeconds(3);
        StartCoroutine(FadingOut());
	}

  /// <summary>
  /// Jumps to 0.7, then drops to 0.4, 0.1 and 0 over 0.9 seconds, and then deactivates the fade
  /// image.
  /// </summary>
  public IEnumerator FadingOut(){
  		FadeImage.GetComponent<CanvasGroup>().alpha = 0.7f;
        yield return new WaitForSeconds(0.3f);
        FadeImage.GetComponent<CanvasGroup>().alpha -= 0.3f;
        yield return new WaitForSeconds(0.3f);
        FadeImage.GetComponent<CanvasGroup>().alpha -= 0.3f;
        yield return new WaitForSeconds(0.3f);
        FadeImage.GetComponent<CanvasGroup>().alpha -= 0.1f;
        FadeImage.gameObject.SetActive(false);
  }

  public IEnumerator OffQuestMarker(){
    yield return new WaitForSeconds(0.3f);
    CurrentQuestObject.SetActive(false);
  }

  /// <summary>
  /// Delays the completion message: 14 seconds for quest 2, so it follows the boat build, and 5
  /// seconds for quest 3.
  /// </summary>
  public IEnumerator SuccessQuest(){
    if(questId == 2){
      yield return new WaitForSeconds(14);
      GetComponent<M_Q_UI>().questUI.CompleteText.text = "You have collect boat parts successfully please go for next task";
      GetComponent<M_Q_UI>().questUI.QuestComplete.gameObject.SetActive(true);
    }
    if(questId == 3){
      yield return new WaitForSeconds(5);
      GetComponent<M_Q_UI>().questUI.CompleteText.text = "You have Find your Friends successfully please go for next task";
      GetComponent<M_Q_UI>().questUI.QuestComplete.gameObject.SetActive(true);
    }
  }

}
