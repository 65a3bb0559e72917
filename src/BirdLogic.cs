using UnityEngine;

public class BirdLogic : MonoBehaviour {

	// Struck by lightning: the bird is gone.
	public void Struck () {
		Destroy(gameObject);
	}
}
