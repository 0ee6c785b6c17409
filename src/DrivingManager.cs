using UnityEngine;

/// <summary>
/// The driving HUD.
/// </summary>
public class DrivingManager : MonoBehaviour {

	public GameObject rccCanvas;
}
