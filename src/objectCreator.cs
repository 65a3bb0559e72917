/*
 * Spawns one copy of cube at the world origin in the frame after timeIsNigh is set. It then clears
 * the flag, so each request spawns exactly once.
 */
using UnityEngine;

public class objectCreator : MonoBehaviour {

	public static bool timeIsNigh = false;

	public Transform cube;
	private Vector3 position = new Vector3(0,0,0);
	private Quaternion rotation = Quaternion.identity;
	
	
	// Update is called once per frame
	void Update () {

		if (timeIsNigh){
			Instantiate(cube, position, rotation);
				timeIsNigh = false;
		}

	}
}
