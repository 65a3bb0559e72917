/*
 * Draws a button that reloads the currently loaded scene when pressed.
 */
using UnityEngine;

public class Tas04 : MonoBehaviour {


    void OnGUI()
    {
        if (GUI.Button(new Rect(10, 10, 150, 100), "lvl4"))
            Application.LoadLevel(Application.loadedLevel);
    }
}
