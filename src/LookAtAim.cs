using UnityEngine;

public class LookAtAim : MonoBehaviour {

	public Vector3 rotation;
	public Transform target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// rotation is added to the target's position as an offset, not as an angle.
		transform.LookAt (new Vector3 (target.position.x + rotation.x, target.position.y + rotation.y, target.position.z + rotation.z));
	}

}
