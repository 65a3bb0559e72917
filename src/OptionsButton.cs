/*
 * Toggles all game sound from a GUITexture icon: clicks swap between the two icons and set
 * AudioListener.volume to 0 or 1.
 */
using UnityEngine;

public class OptionsButton : MonoBehaviour {
	public Texture2D soundOn;
	public Texture2D soundOff;
	public Camera MainCamera;

	// Use this for initialization
	void Start () {

		// A volume other than 0 or 1 keeps the scene's texture, and clicks then do nothing unless
		// it is one of the two icons.
		if(AudioListener.volume == 0){
			GetComponent<GUITexture>().texture = soundOff;
			
				}else if (AudioListener.volume == 1){
					GetComponent<GUITexture>().texture = soundOn;
					
			}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUp()
	{
		
		if(GetComponent<GUITexture>().texture == soundOn){
			GetComponent<GUITexture>().texture = soundOff;
			AudioListener.volume = 0;
			
		}else if(GetComponent<GUITexture>().texture == soundOff){
			GetComponent<GUITexture>().texture = soundOn;
			
			AudioListener.volume = 1;
		}
	}
}
