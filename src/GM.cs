using UnityEngine;
using System.Collections;

/// <summary>
/// Scene flow and saved progress, reached through GM.instance.
/// </summary>
public class GM : MonoBehaviour {

	public static GM instance;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Waits half a second for the tile's click animation and sound, then loads the level.
	/// </summary>
	public IEnumerator StartLevel(int level){
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(level);
	}

	public void Pause(){
		if (Time.timeScale == 0)
			Time.timeScale = 1;
		else
			Time.timeScale = 0;
	}

	public void EndGameMenu(){
		GameManager.ended = true;
	}

	public void OpenNextLevelAndSave(){
		PlayerPrefs.SetInt("openedLevels", PlayerPrefs.GetInt("openedLevels") + 1);
		PlayerPrefs.Save();
	}

	public void CollectedDiamondInLevel(int amount){
		PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + amount);
		PlayerPrefs.Save();
	}

	public void TutorialLvl1(){
		Application.LoadLevel("Tutorial1");
	}

	public void TutorialLvl2(){
		Application.LoadLevel("Tutorial2");
	}
}
