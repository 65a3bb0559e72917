using UnityEngine;

public class escape : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {

		// On Android the back key also arrives as KeyCode.Escape.
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}

}
