using UnityEngine;

/// <summary>
/// Shows the player name at a 1-based position in the high-score list once the list is long enough.
/// </summary>
public class ScorePlayerName : MonoBehaviour {

    private string playerName;
    public int sequence;


	// Use this for initialization
	void Start () {
        playerName = string.Empty;
        // Inspector value is 1-based; it is made 0-based once here.
        sequence = sequence - 1;
	}
	
	// Update is called once per frame
    void Update() {
            if (MainmenuHighscoreButtons.players.Count >= sequence+1)
            {
                playerName = MainmenuHighscoreButtons.players[sequence];

                transform.GetComponent<GUIText>().text = playerName;
            }
    }
}
