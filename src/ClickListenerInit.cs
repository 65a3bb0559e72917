/*
 * Wires this object's Button so that clicking it calls Pause on the GM component of the scene
 * object named "GM". Both must exist at Awake.
 */
using UnityEngine.UI;
using UnityEngine;


public class ClickListenerInit : MonoBehaviour
{
	public Button home;

	void Awake()
	{
		var gref = GameObject.Find("GM").GetComponent<GM>();
		home = gameObject.GetComponent<Button>();
		home.onClick.AddListener(() => gref.Pause());
	}
}
