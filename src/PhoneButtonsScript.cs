/*
 * Quits when Escape, the Android back button, is held on an Android or iPhone build.
 */
using UnityEngine;

public class PhoneButtonsScript : MonoBehaviour {

    void Update()
    {
        if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();

        }
        if (Application.platform == RuntimePlatform.IPhonePlayer && Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();

        }
    }
}
