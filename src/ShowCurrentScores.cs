using UnityEngine;

/// <summary>
/// Shows the current score truncated to a whole number.
/// </summary>
public class ShowCurrentScores : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        
        GetComponent<GUIText>().text = "Score " + ((int)GameManager.currentPoints).ToString();

	}
}
