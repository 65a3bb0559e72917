/*
 * Keeps the camera at z -7, following the target plus a fixed offset and easing each axis with
 * SmoothDamp over about smoothTime seconds.
 */
using UnityEngine;

public class SmoothFollowCamera : MonoBehaviour {

	// Use this for initialization
    public Transform target;
    public float smoothTime;
    private Vector2 velocity;
    public float playerPlusX;
    public float playerPlusY;
    public bool useSmoothing;

    

    void Start()
    {
        transform.position = new Vector3(target.position.x + playerPlusX, target.position.y + playerPlusY, -7);
        // The starting velocity of 0.5 per axis gives SmoothDamp a small initial drift.
        velocity = new Vector2(0.5f, 0.5f);
    }
    
    void Update()
    {
        
        Vector2 newPosition = Vector2.zero;
        
        //x and y smooth damp
        newPosition.x = Mathf.SmoothDamp(transform.position.x, target.position.x + playerPlusX, ref velocity.x, smoothTime);
        newPosition.y = Mathf.SmoothDamp(transform.position.y, target.position.y + playerPlusY, ref velocity.y, smoothTime);
        //vector3 variable
        Vector3 finalNewPosition = new Vector3(newPosition.x, newPosition.y,-7);
        // Slerp with t of 1 returns finalNewPosition itself, so the SmoothDamp result is used as
        // is.
        transform.position = Vector3.Slerp(transform.position, finalNewPosition, 1.0f);
    }
}
