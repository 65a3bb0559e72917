using UnityEngine;

public class ShowCurrentDistance : MonoBehaviour{

	// Update is called once per frame
	void Update () {
		// Needs a GUIText on this object; the text is rebuilt every frame.
		GetComponent<GUIText>().text = "Distance " + GameManager.meteresTravelled.ToString();
	}
}
