/*
 * Clicking this object loads the scene named "Prototesti3".
 */
using UnityEngine;

public class ProtoRestartButton : MonoBehaviour {

    void OnMouseUp()
    {
        Application.LoadLevel("Prototesti3");
    }

	
}
