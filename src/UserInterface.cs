/*
 * Draws the in-game header and, once the static ended flag is set, the end screen. While playing,
 * OnGUI shows a reset button plus the chili count and points read from GameManager. After the game
 * ends it pauses time. If the points beat the fifth stored score, it asks for a name and inserts
 * the entry into a five-slot high-score table kept in PlayerPrefs before loading level 0.
 */
using UnityEngine;

public class UserInterface : MonoBehaviour {
 	public Texture2D resetButton;
	public Texture2D chiliBox;
	public int chiliSize;
	private float sizePercentage;
	public static bool ended;
	private bool saveandexit;
	/// <summary>
	/// Reference pixel area; Start scales the header and score sizes by the ratio of the actual
	/// screen area to this value.
	/// </summary>
	public int sizeReference = 404985;
	private int headerWidth = 35;
	private int headerHeight = 35;
	private int	headerW = 35;
	private int	headerH = 35;
	private int scoreAreaWidth = 100;
	private int scoreAreaHeight = 15;
	private string playerName = "Enter your Name";

	
	// Use this for initialization
	void Start () {
		int myscreen = Screen.height * Screen.width;
		// The cast comes before the division so the ratio keeps its fraction; for example 1280x720
		// gives 921600 / 404985 ≈ 2.276, so headerWidth 35 becomes 80 and scoreAreaWidth 100
		// becomes 228.
		sizePercentage = (float) myscreen/ sizeReference;
		headerWidth = Mathf.RoundToInt(headerWidth * sizePercentage);
		headerHeight =  Mathf.RoundToInt(headerHeight * sizePercentage);
		scoreAreaHeight = Mathf.RoundToInt(scoreAreaHeight * sizePercentage);	
		scoreAreaWidth = Mathf.RoundToInt(scoreAreaWidth * sizePercentage);	
	}
	
	void OnGUI () {
		if(!ended){	
			GUI.backgroundColor = Color.clear;

			if (GUI.Button(new Rect(5,5,100,100),new GUIContent(resetButton))){
	    		// Static fields survive a level reload, so they are cleared here before the
	    		// current level is reloaded.
	    		Moving.gameStarted = false;
				GameManager.Points = 0;
				GameManager.chiliCount = 0;
				GameManager.playername = string.Empty;	
				Application.LoadLevel(Application.loadedLevel);

			}

			GUI.Box(new Rect(0,0,headerWidth,headerHeight),new GUIContent(chiliBox));
			GUI.contentColor = Color.black;
			GUI.Box(new Rect(headerWidth-15,5,headerWidth+5,headerHeight+5),GameManager.chiliCount.ToString());
			GUI.Box(new Rect(headerWidth-15,20,headerWidth+20,headerHeight+20),GameManager.Points.ToString());
		}
		
		// Only a score above the fifth entry qualifies; missing PlayerPrefs keys read as 0, so
		// with no saved table any positive score gets in.
		if (ended && GameManager.Points > PlayerPrefs.GetInt("Score5")){
			Time.timeScale = 0;

				playerName = GUI.TextField(new Rect(Screen.width/2 - scoreAreaWidth/2, Screen.height/2 - scoreAreaHeight/2, 110, 30), playerName);

	 			if (GUI.Button(new Rect(Screen.width/2 - scoreAreaWidth/2, Screen.height/2 - scoreAreaHeight/2+ scoreAreaHeight, 135, 30), "Return to main menu")){

		 			saveandexit = true;	 			
		 		}
	 			// Each branch finds the slot whose score range holds Points and shifts the entries
	 			// below it down by one, dropping the old fifth; a score equal to a stored one
	 			// lands below it.
	 			if (saveandexit){
	 				
	 				if (GameManager.Points > PlayerPrefs.GetInt("Score5") && GameManager.Points <= PlayerPrefs.GetInt("Score4") ){
	 					
						PlayerPrefs.SetString("Fifth", playerName);
						PlayerPrefs.SetInt("Score5",GameManager.Points);
	 				}
	 				else if (GameManager.Points > PlayerPrefs.GetInt("Score4") && GameManager.Points <= PlayerPrefs.GetInt("Score3") ){
	 					
						PlayerPrefs.SetString("Fifth", PlayerPrefs.GetString("Fourth"));
						PlayerPrefs.SetString("Fourth", playerName);
						PlayerPrefs.SetInt("Score5",PlayerPrefs.GetInt("Score4"));
						PlayerPrefs.SetInt("Score4",GameManager.Points);
	 				}

	 				else if (GameManager.Points > PlayerPrefs.GetInt("Score3") && GameManager.Points <= PlayerPrefs.GetInt("Score2") ){
	 					
						// Copies run from the bottom up so each value is read before it is
						// overwritten; for example scores 50,40,30,20,10 and 35 points become
						// 50,40,35,30,20.
						PlayerPrefs.SetString("Fifth", PlayerPrefs.GetString("Fourth"));
						PlayerPrefs.SetString("Fourth", PlayerPrefs.GetString("Third"));
						PlayerPrefs.SetString("Third", playerName);
						PlayerPrefs.SetInt("Score5",PlayerPrefs.GetInt("Score4"));
						PlayerPrefs.SetInt("Score4",PlayerPrefs.GetInt("Score3"));
						PlayerPrefs.SetInt("Score3",GameManager.Points);
	 				}

	 				else if (GameManager.Points > PlayerPrefs.GetInt("Score2") && GameManager.Points <= PlayerPrefs.GetInt("Score1") ){

						PlayerPrefs.SetString("Fifth", PlayerPrefs.GetString("Fourth"));
						PlayerPrefs.SetString("Fourth", PlayerPrefs.GetString("Third"));
						PlayerPrefs.SetString("Third", PlayerPrefs.GetString("Second"));
						PlayerPrefs.SetString("Second", playerName);
						PlayerPrefs.SetInt("Score5",PlayerPrefs.GetInt("Score4"));
						PlayerPrefs.SetInt("Score4",PlayerPrefs.GetInt("Score3"));
						PlayerPrefs.SetInt("Score3",PlayerPrefs.GetInt("Score2"));
						PlayerPrefs.SetInt("Score2",GameManager.Points);
	 				}

	 				else if (GameManager.Points > PlayerPrefs.GetInt("Score1")){

						PlayerPrefs.SetString("Fifth", PlayerPrefs.GetString("Fourth"));
						PlayerPrefs.SetString("Fourth", PlayerPrefs.GetString("Third"));
						PlayerPrefs.SetString("Third", PlayerPrefs.GetString("Second"));
						PlayerPrefs.SetString("Second", PlayerPrefs.GetString("First"));
						PlayerPrefs.SetString("First", playerName);
						PlayerPrefs.SetInt("Score5",PlayerPrefs.GetInt("Score4"));
						PlayerPrefs.SetInt("Score4",PlayerPrefs.GetInt("Score3"));
						PlayerPrefs.SetInt("Score3",PlayerPrefs.GetInt("Score2"));
						PlayerPrefs.SetInt("Score2",PlayerPrefs.GetInt("Score1"));
						PlayerPrefs.SetInt("Score1",GameManager.Points);
	 				}

					ended = false;
					saveandexit = false;
					// Time scale is global and not reset by loading a level, so it is restored
					// here or level 0 would start paused.
					Time.timeScale = 1;
					Application.LoadLevel(0);
				}
		}


		
		else if (ended){
			Time.timeScale = 0;
	 			if (GUI.Button(new Rect(Screen.width/2 - scoreAreaWidth/2, Screen.height/2 - scoreAreaHeight/2+ scoreAreaHeight, 135, 30), "Return to main menu")){
					Time.timeScale = 1;
					ended = false;
					Application.LoadLevel(0);
		 		}
		}
			

	}
}
