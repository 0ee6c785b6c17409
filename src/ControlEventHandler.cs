using UnityEngine;

/// <summary>
/// Handlers of the HUD's control buttons, beside the QuestManager.
/// </summary>
public class ControlEventHandler : MonoBehaviour {

	// The throw button: the active player throws at its target.
	public void Throw(){
		ThrowAtC thrower = GetComponent<dogsactive> ().getActivePlayer ().GetComponent<ThrowAtC> ();
		thrower.Throw (thrower.target.gameObject, GetComponent<QuestManager> ());
	}
}
