using UnityEngine;
using System.Collections;

/// <summary>
/// Throws one chalk at a time. Further Throw calls are ignored until 3.5 seconds after the last
/// throw starts.
/// </summary>
public class ThrowAtC : MonoBehaviour {

	public GameObject model;								// main model/character
	public Transform attackPoint;							// chalk spawn point
	public Transform mainThrowPoint;
	public Transform target;								// target object to aim at!
	public GameObject projectile;							// object to shoot! default -> chalk, can be changed
	GameObject chalk;										// chalk hold in hand
	GameObject aimObj;										// target lock on sprite
	QuestManager manager;									// questmanager reference

	bool allowThrow = true;									// Allow Throw ->true or false
	public float firingAngle = 45.0f;						// default arc in Degree
	public float gravity = 9.8f;							// shooting at gravity

	// Use this for initialization
	void Start () {
		manager = GetComponent<Manager> ().gameManager.GetComponent<QuestManager>(); 
	}

	/// <summary>
	/// Without a manager argument, the QuestManager found in Start is used.
	/// </summary>
	public void Throw (GameObject aim = null, QuestManager manager = null)
	{
		if (manager == null) manager = this.manager;
		if (allowThrow == true) 
		{
			model.GetComponent<Animator> ().Play ("Throw");                                                 // Trigger play animation

			aimObj = aim;

			chalk = Instantiate (projectile, attackPoint.position, attackPoint.rotation) as GameObject;     // spawn chalk in hand

			chalk.GetComponent<TriggerObject> ().SetTriggerObject (manager);								// pass manager ref into ChildObject ( Can be overriden ) 
			// Parented so the chalk follows the hand until it is released.
			chalk.transform.parent = attackPoint;															// set chalk parent to origin ( to prevent jitter in main-Thread )

			StartCoroutine (throwing ());                                                                   // start throwing coroutine

			// The sound is delayed 0.4 s so it plays near the moment of release.
			manager.GetComponent<SoundContainer> ().Invoke ("PlayThrowChalkSound", 0.4f); 
		}
	}

	IEnumerator throwing()
	{
		allowThrow = false;
		if (aimObj) 
		{
			aimObj.SetActive (false);																		// disable target object on HUD
			aimObj.GetComponent<AimingC> ().targetUI.gameObject.SetActive (false);							// disable aim object from camera Robot traking script
		}

		// The chalk stays in the hand for half a second before release.
		yield return new WaitForSeconds (0.5f);

		chalk.transform.parent = null;                                                                      // unparent chalk for physics added to rgdBody

		// A force of 50 along mainThrowPoint's forward, applied at the aim position (without an aim,
		// at the chalk itself), so an off-centre point also spins the chalk.
		chalk.GetComponent<Rigidbody>().AddForceAtPosition(mainThrowPoint.forward * 50, aimObj ? aimObj.transform.position : chalk.transform.position);			// apply force to rgdBody
		chalk.GetComponent<Rigidbody> ().useGravity = true;																	// gravity = true

		// The HUD aim and throwing come back 3 s after release.
		yield return new WaitForSeconds (3);
		if (aimObj)
		{
			aimObj.SetActive (true);																		// enable target object on HUD
			aimObj.GetComponent<AimingC> ().targetUI.gameObject.SetActive (true);							// enable aim object from camera Robot traking script
		}

		allowThrow = true;
	}
}
