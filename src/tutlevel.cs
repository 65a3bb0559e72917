/*
 * Makes this object's Button call TutorialLvl1 on the GM component, looked up once in Awake.
 */
using UnityEngine;
using UnityEngine.UI;


public class tutlevel : MonoBehaviour{
	
	public Button home;
	
	void Awake(){
		
		GM gref = GameObject.Find("GM").GetComponent<GM>();
		home = gameObject.GetComponent<Button>();
		home.onClick.AddListener(() => gref.TutorialLvl1());
		
	}
	
}
