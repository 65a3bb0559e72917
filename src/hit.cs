/*
 * Finds the BirdSpawner on the object named Main Camera and calls SpawnOnColliderHit whenever an
 * Aura-tagged collider enters this trigger.
 */
using UnityEngine;

public class hit : MonoBehaviour {

	public BirdSpawner spawner;

	void Awake () {
		spawner = GameObject.Find ("Main Camera").GetComponent<BirdSpawner> ();
	}
	

	void OnTriggerEnter2D (Collider2D col) {
		
		if (col.tag == "Aura") {
			Debug.Log("hit");
			spawner.SpawnOnColliderHit();	
		}
		
	}
}
