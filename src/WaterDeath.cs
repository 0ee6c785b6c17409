/*
 * Spins the object about its z axis for two seconds, then sinks it at moveSpeed units per second
 * until it is destroyed delay seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaterDeath : MonoBehaviour
{
    public float moveSpeed;
    public int delay;
    private float rotateSpeed = 4f;
    private bool rotate = true;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(wait());
    }

    // Update is called once per frame
    void Update()
    {
        if (rotate)
        {
            // The 4 degrees are subtracted each frame, not scaled by time, so the spin rate
            // follows frame rate.
            transform.rotation = Quaternion.Euler(new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z - rotateSpeed));
        }
        else
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - (moveSpeed * Time.deltaTime), transform.position.z);
        }

    }

    IEnumerator wait()
    {
        rotate = true;
        yield return new WaitForSeconds(2);
        rotate = false;
        yield return new WaitForSeconds(delay);
        Destroy(gameObject);
    }
}
