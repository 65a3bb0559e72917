/*
 * Forwards lvl calls to GM.instance.OpenNextLevelAndSave.
 */
using UnityEngine;

public class preftest : MonoBehaviour {

public void lvl(){
	GM.instance.OpenNextLevelAndSave();
}
}
