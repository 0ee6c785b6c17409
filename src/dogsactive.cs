using UnityEngine;

/// <summary>
/// The active player (the dog), its model, camera and joystick, and the switches for its controls.
/// </summary>
public class dogsactive : MonoBehaviour {

	public GameObject germanshepherds;
	public GameObject currentModel;
	public GameObject playerCamera;
	public GameObject actionCam;
	public GameObject joystick;
	public float walkSpeed = 1.5f;
	public float runSpeed = 8f;
	bool running;

	public GameObject getActivePlayer(){
		return germanshepherds;
	}

	public GameObject getActiveCamera(){
		return playerCamera;
	}

	public GameObject getActiveJoystick(){
		return joystick;
	}

	// Gives the player the controls back.
	public void enableComponents(){
		germanshepherds.GetComponent<PlayerInputControllerC> ().enabled = true;
		joystick.GetComponent<EasyJoystick> ().enable = true;
	}

	// Takes the controls away from the player.
	public void disableComponents(){
		germanshepherds.GetComponent<PlayerInputControllerC> ().enabled = false;
		joystick.GetComponent<EasyJoystick> ().enable = false;
	}

	// true holds the player where it stands; false frees it at its walking or running speed.
	public void StopJoystick(bool stop){
		joystick.GetComponent<EasyJoystick> ().speed.y = stop ? 0 : running ? runSpeed : walkSpeed;
	}

	// Toggles between walking and running.
	public void JoystickMovementStatus(){
		running = !running;
		StopJoystick (false);
	}

	// Restarts the follow camera.
	public void CameraRefresh(){
		playerCamera.GetComponent<VehicleCamera> ().enabled = false;
		playerCamera.GetComponent<VehicleCamera> ().enabled = true;
	}
}
