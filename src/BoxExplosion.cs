using UnityEngine;

public class BoxExplosion : MonoBehaviour {

	// A short screen shake, and the box is gone.
	public void Explode () {
		ScreenShake.shake = 0.5f;
		Destroy(gameObject);
	}
}
