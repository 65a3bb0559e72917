using UnityEngine;

/// <summary>
/// Same as ScorePlayerName but for the points column.
/// </summary>
public class ScorePoints : MonoBehaviour {
    private string points;
    public int sequence;


	// Use this for initialization
	void Start () {
        points = string.Empty;
        // Converted from 1-based to 0-based.
        sequence = sequence - 1;
	}
	
	// Update is called once per frame
    void Update() {
            if (MainmenuHighscoreButtons.points.Count >= sequence+1)
            {
                points = MainmenuHighscoreButtons.points[sequence];

                transform.GetComponent<GUIText>().text = points;
            
        }
    }
}
