using System;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an unloaded engine with no saved keys, as a fresh install would, and fails
/// if a script threw during its frames.</summary>
public abstract class EngineTest : IDisposable
{
	protected EngineTest()
	{
		Host.Unload();
		PlayerPrefs.DeleteAll();
		gameplay.skipCount = 0;
	}

	public void Dispose() { Assert.Empty(Host.errors); }
}

/// <summary>The island as the game opens it: the scene built by the example, its first frame run.</summary>
public abstract class IslandTest : EngineTest
{
	protected readonly Scenes s;
	protected readonly QuestManager qm;
	protected readonly M_Q_UI.QuestUI ui;

	// A returning player: the tutorial was read, so the game opens with the HUD on.
	protected IslandTest()
	{
		PlayerPrefs.SetInt("Tutorial", 0);
		PlayerPrefs.SetInt("StorySet", 1);
		s = Scenes.Island();
		qm = s.questManager;
		ui = s.gameManager.GetComponent<M_Q_UI>().questUI;
		Host.Step();
	}

	protected void Accept(GameObject questTrigger)
	{
		Scenes.Touch(s.player, questTrigger);
		s.player.GetComponent<m_QuestTrigger>().QuestOpenbtn.onClick.Invoke();
		ui.AcceptButton.onClick.Invoke();
	}
}
