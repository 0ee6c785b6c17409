using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD's texts.
/// </summary>
public class HUDEventHandler : MonoBehaviour {

	[System.Serializable]
	public class Controls {
		public Text waitText;
		public Text scoreText;
	}

	public Controls controlsA;
}
