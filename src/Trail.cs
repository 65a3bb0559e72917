/*
 * Keeps this object half a unit left of and above dillo, and shows its trail only while the player
 * is not grounded.
 */
using UnityEngine;

public class Trail : MonoBehaviour {
    public Transform dillo;
    public TrailRenderer trail;


    void Awake()
    {
        trail.enabled = false;
    }

	// Update is called once per frame
	void Update () {
        transform.localPosition = new Vector3(dillo.position.x - 0.5f, dillo.position.y + 0.5f, dillo.position.z);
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
