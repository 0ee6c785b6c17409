using UnityEngine;

/// <summary>
/// Points a classroom character to the GameManager object.
/// </summary>
public class Manager : MonoBehaviour {

	public GameObject gameManager;
}
