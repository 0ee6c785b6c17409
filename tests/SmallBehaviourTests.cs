/*
 * Drives small scene scripts through the stepped engine host and checks their timed and per-frame
 * effects. Each test builds bare GameObjects, fills in the public fields the scripts read, then
 * advances time with Host.Step or Host.Run and asserts on component state. Make keeps that wiring
 * short. Several scripts share one test and one clock, so each later assertion depends on the
 * total time run so far, not just on the last Run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Small scripts on objects built as a scene would hold them.</summary>
public class SmallBehaviourTests : EngineTest
{
	/// <summary>
	/// Each call creates its own new GameObject, so extra components for the same object must be
	/// added through the returned component's gameObject.
	/// </summary>
	static T Make<T>(string name = "Object") where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

	[Fact]
	public void UiTimingScriptsWaitBeforeTheyShow()
	{
		HealthBarAnim bars = Make<HealthBarAnim>();
		bars.barsPanel = Make<Image>("Bars");
		bars.barsPanel.gameObject.AddComponent<Animator>().enabled = false;
		bars.playerbutton = Make<Button>("Player");
		// OpenBars acts at once: the button goes off and the animator on; the button comes back
		// only after the delay checked near the end of the test.
		bars.OpenBars();
		Assert.False(bars.playerbutton.enabled);
		Assert.True(bars.barsPanel.GetComponent<Animator>().enabled);

		GameObject popup = new GameObject("Popup");
		// The popup starts inactive so wait and the buttons can be set before it wakes; activating
		// it hides the Yes button at once.
		popup.SetActive(false);
		PopUPOn pop = popup.AddComponent<PopUPOn>();
		pop.wait = 1;
		pop.PopupButtons = new[] { Make<Button>("Yes") };
		popup.SetActive(true);
		Assert.False(pop.PopupButtons[0].gameObject.activeSelf);

		ObjectMeshOff mesh = new GameObject("Mesh").AddComponent<MeshRenderer>().gameObject.AddComponent<ObjectMeshOff>();
		mesh.GetComponent<MeshRenderer>().enabled = false;
		mesh.seconds = 3;
		Make<infowait>().seconds = 1;

		GameObject manager = new GameObject("GameManager");
		manager.AddComponent<AudioSource>();
		Text label = Make<Text>("Label");
		label.text = "Hi!";
		TextLoop loop = new GameObject("Typing").AddComponent<TextLoop>();
		loop.TutorialText = label;
		loop.GameManager = manager;
		loop.textsound = new AudioClip();

		// A first 0.02 s step shows one letter; the next Run adds five more 0.02 s steps, enough
		// for the other two letters of "Hi!", and each letter plays the clip once, so three sounds
		// in all.
		Host.Step(0.02f);
		Assert.Equal("H", label.text);
		Host.Run(0.1f, 0.02f);
		Assert.Equal("Hi!", label.text);
		Assert.Equal(3, manager.GetComponent<AudioSource>().played.Count);
		// Clock total: 0.12 s before this run and 1.12 s after it, past the popup's 1-second wait.
		Host.Run(1);
		Assert.True(pop.PopupButtons[0].gameObject.activeSelf);
		pop.OFFpopupbuttons();
		Assert.False(pop.PopupButtons[0].gameObject.activeSelf);
		// 3.12 s in total by now, past the mesh's 3 seconds.
		Host.Run(2);
		Assert.True(mesh.GetComponent<MeshRenderer>().enabled);
		// 8.12 s in total; the bars' button and the animator's health bool are expected by then.
		Host.Run(5);
		Assert.True(bars.playerbutton.enabled);
		Assert.True(bars.barsPanel.GetComponent<Animator>().GetBool("health"));

		SpriteChanger changer = Make<Image>("Run").gameObject.AddComponent<SpriteChanger>();
		changer.imageSprites = new[] { new Sprite(), new Sprite() };
		// Assert.Same checks that the very Sprite instance at index 1 lands on the Image.
		changer.SetSprite(1);
		Assert.Same(changer.imageSprites[1], changer.GetComponent<Image>().sprite);
	}

	[Fact]
	public void WaitForpanelHoldsWhileTimeIsStopped()
	{
		WaitForpanel wait = Make<WaitForpanel>();
		wait.PaneWait = Make<Image>("Pane");
		wait.HandWait = Make<Image>("Hand");
		wait.PaneWait.gameObject.SetActive(false);
		// With timeScale 0, five seconds of host time pass and the pane stays off, so the wait is
		// expected to advance on scaled time only; at scale 1 just over two seconds turns it on.
		Time.timeScale = 0;
		Host.Run(5);
		Assert.False(wait.PaneWait.gameObject.activeSelf);
		Time.timeScale = 1;
		Host.Run(2.05f);
		Assert.True(wait.PaneWait.gameObject.activeSelf);
	}

	[Fact]
	public void FollowersTurnAndMoveAsSet()
	{
		// The MainCamera tag lets the scripts find this camera; it sits at the origin facing +z,
		// and the marker for the aim point straight ahead at depth 10 is expected at screen point
		// (640, 360) with z kept at 10.
		GameObject camera = new GameObject("Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		AimingC aiming = Make<AimingC>("Aim");
		aiming.transform.position = new Vector3(0, 0, 10);
		aiming.targetUI = new GameObject("Marker").transform;
		LookAtAim look = Make<LookAtAim>("Head");
		look.target = aiming.transform;
		look.rotation = new Vector3(10, 0, -10);
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new Vector3(0, 0, -5);
		// Target gets no fields; the test expects it to turn towards the Player-tagged object,
		// which lies on -z from the origin, so yaw 180.
		Target watcher = Make<Target>("Watcher");
		TranslateObject mover = Make<TranslateObject>("Raft");
		mover.speed = 2;
		// With Forward and Right both set at speed 2, one second moves the raft 2 units on z and 2
		// on x: each axis gets the full speed.
		mover.Forward = mover.Right = true;
		Host.Run(1);
		Assert.Equal(new Vector3(640, 360, 10), aiming.targetUI.position);
		Assert.Equal(90, look.transform.eulerAngles.y, 1);
		Assert.Equal(180, watcher.transform.eulerAngles.y, 1);
		Assert.Equal(2, mover.transform.position.z, 3);
		Assert.Equal(2, mover.transform.position.x, 3);
	}

	[Fact]
	public void WaterDeathSpinsSinksAndIsGone()
	{
		WaterDeath body = Make<WaterDeath>("Body");
		body.moveSpeed = 1;
		body.delay = 3;
		// At 1 s the body has spun but y is still 0; by 3 s it is below -0.5.
		Host.Run(1);
		Assert.NotEqual(0, body.transform.eulerAngles.z);
		Assert.Equal(0, body.transform.position.y);
		Host.Run(2);
		Assert.True(body.transform.position.y < -0.5f);
		// Assert.True on a Unity object uses its bool conversion, which turns false once the
		// object is destroyed; here that happens between 3 s and 5.05 s.
		Assert.True(body);
		Host.Run(2.05f);
		Assert.False(body);
	}

	[Fact]
	public void AGuardSeesThePlayerOnlyWhenNothingIsNearer()
	{
		WatchingOut guard = Make<WatchingOut>("Guard");
		guard.gameObject.AddComponent<AIsetC>();
		guard.origins = new[] { new GameObject("Eye").transform };
		guard.origins[0].gameObject.AddComponent<LineRenderer>();
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<BoxCollider>();
		player.transform.position = new Vector3(0, 0, 20);
		GameObject rock = new GameObject("Rock");
		rock.AddComponent<BoxCollider>();
		// The rock at z 10 lies between the eye at the origin and the player at z 20, so with it
		// in place the detect range stays 15.
		rock.transform.position = new Vector3(0, 0, 10);
		Host.Step();
		Assert.Equal(15, guard.GetComponent<AIsetC>().detectRange);
		Assert.Equal(new Vector3(0, 0, 50), guard.origins[0].GetComponent<LineRenderer>().GetPosition(1));
		// With the rock switched off the player is in sight, and the guard's ranges change to 198,
		// 200 and 300.
		rock.SetActive(false);
		Host.Step();
		Assert.Equal(198, guard.GetComponent<AIsetC>().approachDistance);
		Assert.Equal(200, guard.GetComponent<AIsetC>().detectRange);
		Assert.Equal(300, guard.GetComponent<AIsetC>().lostSight);
	}

	[Fact]
	public void TWToolsActivatesDownTheLevelsAndDeactivatesTheRootOnly()
	{
		GameObject root = new GameObject("Root");
		GameObject a = TWTools.AddChild(root), b = TWTools.AddChild(root), grandchild = TWTools.AddChild(a);
		GameObject holder = new GameObject("Holder") { layer = 5 }, prefab = new GameObject("Prefab");
		TWTools.AddChild(prefab);
		// Copying the prefab under holder gives the copy holder's layer 5 and keeps the prefab's
		// one child.
		GameObject c = TWTools.AddChild(holder, prefab);
		Assert.Equal(5, c.layer);
		Assert.Same(holder.transform, c.transform.parent);
		Assert.Equal(1, c.transform.childCount);
		foreach (GameObject go in new[] { a, b, grandchild }) go.SetActive(false);
		// Switching the root off and on again brings every level back on, though each child was
		// off before.
		TWTools.SetActive(root, false);
		TWTools.SetActive(root, true);
		Assert.True(a.activeSelf && b.activeSelf && grandchild.activeSelf);
		grandchild.SetActive(false);
		b.SetActive(false);
		// Deactivation touches the root only: a keeps its own active flag.
		TWTools.SetActive(root, false);
		Assert.False(root.activeSelf);
		Assert.True(a.activeSelf);
		TWTools.SetActive(root, true);
		Assert.False(b.activeSelf || grandchild.activeSelf);

		// Outside the editor both wait for the end of the frame.
		TWTools.Destroy(b);
		TWTools.DestroyImmediate(a);
		// Both objects still count as alive until the next step ends the frame; grandchild is gone
		// with its parent a.
		Assert.True(a && b);
		Host.Step();
		Assert.False(a || b || grandchild);
	}
	[Fact]
	public void ShaderQualityFollowsTheLevelSetForTheQuest()
	{
		GameObject manager = new GameObject("GameManager");
		PerformanceManager performance = manager.AddComponent<PerformanceManager>();
		// questQuality maps a quest index to a level: index 0 gives 1 and index 1 gives 3,
		// expected as global maximum LOD 200 and 400 after a step.
		performance.questQuality = new[] { 1, 3 };
		manager.AddComponent<ShaderQuality>();
		performance.SetPerformance(0);
		Host.Step();
		Assert.Equal(200, Shader.globalMaximumLOD);
		performance.SetPerformance(1);
		Host.Step();
		Assert.Equal(400, Shader.globalMaximumLOD);
	}
}
