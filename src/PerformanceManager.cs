using UnityEngine;

/// <summary>
/// Sets the quality level each quest runs at; ShaderQuality follows it.
/// </summary>
public class PerformanceManager : MonoBehaviour {

	// The quality level for each quest id; quests past the list keep the current level.
	public int[] questQuality;

	public void SetPerformance(int quest){
		if (quest >= 0 && quest < questQuality.Length) {
			QualitySettings.SetQualityLevel (questQuality [quest]);
		}
	}
}
