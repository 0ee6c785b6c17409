using UnityEngine;
using Xunit;

public class SmallBehaviourTests : EngineTest
{
	[Fact]
	public void ShaderQualityFollowsTheLevelSetForTheQuest()
	{
		GameObject manager = new GameObject("GameManager");
		PerformanceManager performance = manager.AddComponent<PerformanceManager>();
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
