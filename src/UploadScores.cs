/*
 * Once GameManager.ended becomes true, posts the player's name, score, berries and distance as a
 * form to the score server, once per component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UploadScores : MonoBehaviour {
    private bool scoresSent;
    private string helper;
    private string uploadUrl = "http://scores.example/data/sethighscore.php";
	
    

	// Use this for initialization
    void Start()
    {
        scoresSent = false;
    }
	
	// Update is called once per frame
	void Update () {
        if(!scoresSent)
            sendScores();
	
	}

    void sendScores()
    {
        if (GameManager.ended && !scoresSent)
        {
            // scoresSent is set before the coroutine starts, so later frames skip sending even
            // while the request is still running.
            scoresSent = true;
            StartCoroutine(uploadScoresToDB());
        }
    }
    
    IEnumerator uploadScoresToDB()
    {
        WWWForm form = new WWWForm();
        form.AddField("name", GameManager.playername);
        form.AddField("score", GameManager.currentPoints.ToString());
        form.AddField("berries", GameManager.berriesCollected);
        form.AddField("distance", GameManager.meteresTravelled);

        // Upload to a cgi script
        WWW result = new WWW(uploadUrl, form);
        yield return result;
    }
}
