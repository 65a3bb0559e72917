/*
 * Mirrors the static particlesEnabled flag, which Moving sets through boostiFx during a boost,
 * onto this object's particle emission every frame.
 */
using UnityEngine;

public class ParticleController : MonoBehaviour {
    public static bool particlesEnabled = false;

    public ParticleSystem particles;
	// Use this for initialization
	void Start () 
    {
        particles = gameObject.GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        enableParticles();
	}

    void enableParticles()
    {
        if (particlesEnabled)
        {
            particles.enableEmission = true;
        }
        else
        {
            particles.enableEmission = false;
        }
    }
}
