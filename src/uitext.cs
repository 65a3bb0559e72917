using UnityEngine.UI;
using UnityEngine;

public class uitext : MonoBehaviour {

	// Use this for initialization

	public Text touchtext;
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {

		// Copies the static CameraMover.text into the label every frame.
		touchtext.text = CameraMover.text;
	}
}
