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
		QuestManager.Task1 = QuestManager.Task2 = false;
		gameplay.skipCount = 0;
	}

	public void Dispose() { Assert.Empty(Host.errors); }
}
