/*
 * Each frame, moves the object along every enabled direction at speed units per second in its
 * local space. Opposite flags, such as Forward and Back together, cancel out.
 */
using UnityEngine;

public class TranslateObject : MonoBehaviour {
	public float speed ;
	public bool Forward;
	public bool Back;
	public bool Left;
	public bool Right;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Forward == true) {

			gameObject.transform.Translate (Vector3.forward * speed * Time.deltaTime);
		}
			
		if (Back == true) {

			gameObject.transform.Translate (Vector3.back * speed * Time.deltaTime);
		}

		if (Left == true) {

			gameObject.transform.Translate (Vector3.left * speed * Time.deltaTime);
		}

		if (Right == true) {

			gameObject.transform.Translate (Vector3.right * speed * Time.deltaTime);
		}

	}
}
