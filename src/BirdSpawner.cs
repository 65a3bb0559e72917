using UnityEngine;

public class BirdSpawner : MonoBehaviour {

	public GameObject bird;
	public Vector2 offset;

	// A bird appears at the camera's x and y plus offset, at z 0.
	public void SpawnOnColliderHit () {
		Instantiate(bird, new Vector3(transform.position.x + offset.x, transform.position.y + offset.y, 0), Quaternion.identity);
	}
}
