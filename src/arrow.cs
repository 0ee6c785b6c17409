using UnityEngine;

/// <summary>
/// The guide arrow: turns to its target every frame.
/// </summary>
public class arrow : MonoBehaviour {

	Transform target;

	public void setTarget(Transform pos){
		target = pos;
	}

	void Update () {
		if (target) {
			transform.LookAt (target);
		}
	}
}
