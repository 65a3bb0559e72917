/*
 * Copies a set of saved PlayerPrefs values into public fields so they can be watched in the
 * inspector.
 */
using UnityEngine;

public class PlayerPrefsInspector : MonoBehaviour {
    public int openedLevels;
    public int mapParts;
    public int lightnings;
    public int boosts;
    public float levelEnergy;
    public int coins;
    public int stars;

    private int framecount;
    public bool delete;
	// Update is called once per frame
	void Update () {
        framecount++;
        
        // framecount resets after reaching 51, so the reload happens every 51st frame; missing
        // keys read as 0.
        if (framecount > 50)
        {
            openedLevels = PlayerPrefs.GetInt("openedLevels");
            mapParts = PlayerPrefs.GetInt("mapParts");
            lightnings = PlayerPrefs.GetInt("lightnings");
            boosts = PlayerPrefs.GetInt("boosts");
            levelEnergy = PlayerPrefs.GetFloat("levelEnergy");
            coins = PlayerPrefs.GetInt("coins");
            stars = PlayerPrefs.GetInt("stars");
            framecount = 0;
        }
	}
}
