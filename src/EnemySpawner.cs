/*
 * Rolls once, with a 50% chance, to spawn the komodo prefab at this position when the Aura-tagged
 * object first comes within 50 units horizontally.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour {
    private float distance;
    public Transform player;
    public GameObject komodo;
    /// <summary>
    /// Set when the first roll happens, so the distance check and roll never repeat.
    /// </summary>
    private bool stop;
    private bool helper = true;

    // Use this for initialization
    void Start () {
        // Overwrites any player assigned in the inspector.
        player = GameObject.FindGameObjectWithTag("Aura").transform;
    }
	
	// Update is called once per frame
	void Update () {
		if(!stop){
			distance = Mathf.Abs(transform.position.x - player.position.x);

			if(distance<50){
				stop = true;
				Debug.Log("stoppi true");
				// The integer overload excludes the upper bound, giving 1 to 100. Values 1 to 50
				// spawn, 50 out of 100.
				int spawner = Random.Range(1, 101);
				if(spawner < 51)
					spawn();
			}
        }
	}
    void spawn(){
		Debug.Log("dslkfjsaldkfj");
		Instantiate(komodo, transform.position, Quaternion.identity);
    }
}
