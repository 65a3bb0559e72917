/*
 * While the static shake value is positive, the camera jumps to a random XY offset within
 * shakeAmount each late update, and shake drains by decreaseF per second.
 */
using UnityEngine;

public class ScreenShake : MonoBehaviour {

	// Use this for initialization
    public Camera cam;
    public static float shake = 0;
    public float shakeAmount;
    public float decreaseF;
    public Vector3 shakePoint;
    public Vector3 originalPos;
    public bool shaking;

	void Start () 
    {
	}

 

    void LateUpdate()
    {
        if (shake > 0)
        {

            shakePoint = Random.insideUnitSphere * shakeAmount;
            shakePoint.z = 0;
            cam.transform.localPosition = shakePoint; 
            shake -= Time.deltaTime * decreaseF;
            if (!shaking)
            {
                shaking = true;
            }
        }
        else
        {
            // The shaking flag makes the reset to the local origin happen once per shake.
            shake = 0.0f;
            if (shaking)
            {
                cam.transform.localPosition = new Vector3(0, 0, 0);
                shaking = false;
            }
            
        }
    }
}
