/*
 * Shows its trail only while Moving.isGrounded is false; unlike Trail, it does not move itself to
 * follow dillo.
 */
using UnityEngine;

public class Trail2 : MonoBehaviour {
    public Transform dillo;
    public TrailRenderer trail;


    void Awake()
    {
        trail.enabled = false;
    }

	// Update is called once per frame
	void Update () {
        EnableTrail();
	}

    void EnableTrail()
    {
        if (Moving.isGrounded == false)
        {
            trail.enabled = true;
        }
        else
        {

            trail.enabled = false;
        }
    }
}
