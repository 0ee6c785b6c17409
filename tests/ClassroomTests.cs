/*
 * These tests check the classroom quest: throwing chalk at the teacher, how the teacher reacts to
 * each hit, and the mission timer. The base class has already unloaded the engine and cleared
 * saved keys before this constructor builds the scene. Each test taps the throw button or calls
 * the quest manager, moves time forward with Host.Run, and sends trigger messages between chalk
 * and teacher through Scenes.Touch. The times passed to Host.Run are chosen to fall just before or
 * just after the delays the scripts wait on.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ClassroomTests : EngineTest
{
	readonly Scenes s;
	readonly QuestManager qm;
	readonly TeacherAI teacher;

	public ClassroomTests()
	{
		// Saved before the scene is built, so the scripts read it while the scene starts up.
		PlayerPrefs.SetInt("Tutorial", 0);
		s = Scenes.Classroom();
		qm = s.questManager;
		teacher = s.teacher.GetComponent<TeacherAI>();
		// The first frame runs before quest 9 is chosen. All timings in the tests count from this
		// point.
		Host.Step();
		qm.setQuestID(9);
	}

	/// <summary>
	/// In the first test the chalk is still a child of attackPoint right after the tap and is free
	/// 0.55 s later. So this helper returns a chalk that is already in flight.
	/// </summary>
	GameObject Throw()
	{
		s.throwButton.onClick.Invoke();
		Host.Run(0.55f);
		return LastChalk();
	}

	/// <summary>
	/// Picks the last match in Host.objects order. It throws IndexOutOfRangeException if no object
	/// is tagged "TriggerObject".
	/// </summary>
	GameObject LastChalk()
	{
		GameObject[] chalks = GameObject.FindGameObjectsWithTag("TriggerObject");
		return chalks[chalks.Length - 1];
	}

	// The chalk meets the teacher: both get the trigger message.
	void Hit() { Scenes.Touch(Throw(), s.teacher); }

	[Fact]
	public void ThrowingReleasesChalkAtTheAimAndReportsWhatItHits()
	{
		s.throwButton.onClick.Invoke();
		Assert.Equal("Throw", s.model.GetComponent<Animator>().playedState);
		Assert.False(s.aim.activeSelf);
		Assert.Equal(1, s.player.GetComponent<ThrowAtC>().attackPoint.childCount);
		Host.Run(0.55f);
		GameObject chalk = LastChalk();
		Assert.Null(chalk.transform.parent);
		Assert.True(chalk.GetComponent<Rigidbody>().useGravity);
		Transform throwPoint = s.player.GetComponent<ThrowAtC>().mainThrowPoint;
		// The push is 50 times the unit vector from mainThrowPoint to the aim, compared within
		// 0.01.
		Assert.True(Vector3.Distance((s.aim.transform.position - throwPoint.position).normalized * 50, chalk.GetComponent<Rigidbody>().force) < 0.01f);
		Assert.Equal(s.aim.transform.position, chalk.GetComponent<Rigidbody>().forcePosition);
		Assert.Contains(qm.GetComponent<SoundContainer>().throwChalkSound, qm.GetComponent<AudioSource>().played);
		Scenes.Touch(chalk, s.teacher);
		Assert.Equal(3, qm.getTargetsAmount()[0]);
		Assert.Equal("1", qm.GetComponent<HUDEventHandler>().controlsA.scoreText.text);
		// The aim comes back 3.55 s after the tap. The thrown chalk is gone by 5.05 s after the
		// tap.
		Host.Run(3);
		Assert.True(s.aim.activeSelf && s.aim.GetComponent<AimingC>().targetUI.gameObject.activeSelf);
		Host.Run(1.5f);
		Assert.False(chalk);
	}

	[Fact]
	public void ASecondThrowWaitsUntilTheAimIsBack()
	{
		s.throwButton.onClick.Invoke();
		Host.Run(1);
		s.throwButton.onClick.Invoke();
		// One second after the first tap the aim is still hidden, so this tap adds no chalk.
		// Exactly one tagged object besides the scene's own s.chalk exists.
		Assert.Single(GameObject.FindGameObjectsWithTag("TriggerObject"), c => c != s.chalk);
		Host.Run(2.6f);
		s.throwButton.onClick.Invoke();
		// This tap comes 3.6 s after the first one, so it is accepted. Three tagged objects now
		// exist: s.chalk and two thrown chalks.
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("TriggerObject").Length);
	}

	[Fact]
	public void AThrowWithoutAimOrManagerStillReleasesAndComesBack()
	{
		// This calls ThrowAtC.Throw directly instead of tapping. The push is then applied at the
		// chalk's own position.
		s.player.GetComponent<ThrowAtC>().Throw();
		Host.Run(0.55f);
		GameObject chalk = LastChalk();
		Assert.Null(chalk.transform.parent);
		Assert.Equal(chalk.transform.position, chalk.GetComponent<Rigidbody>().forcePosition);
		Assert.Contains(qm.GetComponent<SoundContainer>().throwChalkSound, qm.GetComponent<AudioSource>().played);
		Host.Run(3);
		s.player.GetComponent<ThrowAtC>().Throw();
		// No Host.Run follows the call, so the new chalk already exists before it is released.
		Assert.NotSame(chalk, LastChalk());
	}

	[Fact]
	public void AHitMakesTheTeacherLookAroundAndCountsTheChalkOnce()
	{
		GameObject chalk = Throw();
		Scenes.Touch(chalk, s.teacher);
		Assert.Equal("Watcher", s.teacher.tag);
		Assert.Equal("Nothing", chalk.tag);
		Assert.True(qm.GetComponent<HUDEventHandler>().controlsA.waitText.gameObject.activeSelf);
		// Touching the same chalk again does not lower temper a second time.
		Scenes.Touch(chalk, s.teacher);
		Assert.Equal(2, teacher.temper);
		Host.Run(6.1f);
		// This touch lands 6.65 s after the first one (6.1 s plus 0.55 s for the throw). It leaves
		// temper at 2 and does not start a chase.
		Hit();
		Assert.Equal(2, teacher.temper);
		Host.Run(2);
		// By 8.65 s after the first hit the teacher is tagged "Teacher" again and the wait text is
		// hidden.
		Assert.Equal("Teacher", s.teacher.tag);
		Assert.False(qm.GetComponent<HUDEventHandler>().controlsA.waitText.gameObject.activeSelf);
	}

	[Fact]
	public void TheThirdHitSendsTheTeacherOutAndWinsTheQuest()
	{
		// Touches land 8.65 s apart. Temper reads 2 after one counted hit and 0 after three.
		Hit();
		Host.Run(8.1f);
		Hit();
		Host.Run(8.1f);
		Hit();
		Host.Run(4.05f);
		Assert.Equal(0, teacher.temper);
		Assert.True(teacher.mainModel.GetComponent<Animator>().GetBool("walk"));
		Assert.Equal("celebrate", s.model.GetComponent<Animator>().playedState);
		// One more frame must run before succeed is set. TotalScore then reads 500, starting from
		// cleared keys.
		Host.Step();
		Assert.True(qm.succeed);
		Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
		Host.Run(6);
		Assert.True(qm.successBox.gameObject.activeSelf);
	}

	[Fact]
	public void AHitWhileLookingStartsAChaseThatEndsTheGame()
	{
		// The second touch lands 4.05 s after the first one, while the teacher is still looking.
		// This starts the chase.
		Hit();
		Host.Run(3.5f);
		Hit();
		Assert.False(qm.canvas.gameObject.activeSelf);
		Assert.True(teacher.mainModel.GetComponent<Animator>().GetBool("run"));
		// By 1.5 s later the teacher is within 5 units of the player, and the quest has failed.
		// The failed box appears 2.1 s after that.
		Host.Run(1.5f);
		Assert.True(Vector3.Distance(s.teacher.transform.position, s.player.transform.position) <= 5);
		Assert.Equal("Angry", teacher.mainModel.GetComponent<Animator>().playedState);
		Assert.True(qm.failed);
		Host.Run(2.1f);
		Assert.True(qm.failedBox.gameObject.activeSelf);
	}

	[Fact]
	public void TheMissionTimerCountsDownToGameOver()
	{
		TimerMission timer = Object.FindObjectOfType<TimerMission>();
		Text text = timer.timeText;
		// The text reads "60" after 1.05 s. After 11.05 s the check allows either 50 or 51. By
		// 71.05 s it reads "Time Over".
		Host.Run(1.05f);
		Assert.Equal("60", text.text);
		Host.Run(10);
		Assert.InRange(int.Parse(text.text), 50, 51);
		Host.Run(60);
		Assert.Equal("Time Over", text.text);
		Assert.True(qm.failed);
	}

	[Fact]
	public void TheTimerSparesAQuestAlreadyWon()
	{
		// Setting succeed before any time passes stops the countdown from failing the quest. The
		// text ends at "0", not "Time Over".
		qm.succeed = true;
		Host.Run(70);
		Assert.Equal("0", Object.FindObjectOfType<TimerMission>().timeText.text);
		Assert.False(qm.failed);
	}
}
