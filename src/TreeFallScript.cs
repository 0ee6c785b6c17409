using UnityEngine;

/// <summary>
/// A "BagPick" object that enters stops moving, and the tree animation starts.
/// </summary>
public class TreeFallScript : MonoBehaviour {

	public GameObject Tree;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	//wood falling on the tree..after that on the bridge
	public void OnTriggerEnter(Collider other) {
		if (other.gameObject.CompareTag("BagPick")) {

			other.GetComponent<TranslateObject>().enabled = false;
			Tree.GetComponent<Animator> ().enabled = true;

		}

	}
}
