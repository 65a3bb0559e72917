/*
 * Caps the frame rate at 30 by setting Application.targetFrameRate every frame.
 */
using UnityEngine;

public class fps : MonoBehaviour {



	void Start () {

	}


	void Update () {

		Application.targetFrameRate = 30;
	}
}
