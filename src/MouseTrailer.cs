using UnityEngine;

/// <summary>
/// Moves this object to the cursor position only while linebool is set.
/// </summary>
public class MouseTrailer : MonoBehaviour {

	// Use this for initialization
    public static bool linebool = false;
	void Start () 
    {
	
	}

	// Update is called once per frame
	void Update () 
    {
        if (linebool)
        transform.localPosition = CameraPoints.cursorLocation;
	}



}
