using UnityEngine;

public class startRolling : MonoBehaviour {

	public static bool startRoll = false;
	public Animator anim;
	public Animation animation1;
	
	// Use this for initialization
	void Start () {
	
		anim = gameObject.GetComponent<Animator>();
		anim.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
	
		startRoller();
	}

	void startRoller(){
		
		// While startRoll is false, the Animator is disabled every frame, undoing the enabling in
		// Start.
		if (startRoll){
			anim.animation.Play();
			
		}
		else {
			anim.enabled = false;
		}
	}
}
