/*
 * Makes the camera follow a target with a fixed offset while zooming out as the player moves
 * faster horizontally. Both zoom and follow use SmoothDamp, whose velocity fields carry state
 * between frames. The camera's height is capped at maxSky.
 */
using UnityEngine;

public class CameraSpeedToSize : MonoBehaviour
{

	public Rigidbody2D player;
	public Vector2 speed;
	public Vector2 playervelocity;

	float cameraSizeVelocity = 0.0f;
	float cameraSizeInput;
	float playerSpeedHelper;

	float targetSize;
	float startingSize;

	public Transform target;

	public float smoothTimeCameraFollow;
	public float smoothTimeCameraSize = 0.5f;

	Vector2 velocity;
	public float playerPlusX;
	public float playerPlusY;

	public float minCam;
	public float maxCam;

	public Camera cam;

	public float maxSky;

	void Start()
	{
		transform.position = new Vector3(target.position.x + playerPlusX, target.position.y + playerPlusY, -7);

		velocity = new Vector2(0.5f, 0.5f);
		// Gives SmoothDamp non-zero starting velocities rather than starting from rest.
		cameraSizeVelocity = 0.5f;

	}


	void Update()
	{
		if(float.IsNaN(transform.position.x) || float.IsNaN(transform.position.y) || float.IsNaN(transform.position.z))
		{
			// A NaN position is replaced by a snap to the target, so the smoothing can recover.
			transform.position = new Vector3(target.position.x + playerPlusX, target.position.y + playerPlusY, -7);
		}

		// Camesize related stuff
        cameraSizeInput = Mathf.Clamp(Mathf.Abs(player.velocity.x), minCam, maxCam);

		// The target size is the absolute horizontal speed clamped to [minCam, maxCam]. With
		// limits 5 and 10, a speed of 12 targets 10 and a standstill targets 5.
		float newSize = Mathf.SmoothDamp(cam.orthographicSize, cameraSizeInput, ref cameraSizeVelocity, smoothTimeCameraSize);
		cam.orthographicSize = newSize;

		//Followplayer
		var posCamera = Vector2.zero;
		posCamera.x = Mathf.SmoothDamp(transform.position.x, target.position.x + playerPlusX, ref velocity.x, smoothTimeCameraFollow);
		posCamera.y = Mathf.SmoothDamp(transform.position.y, target.position.y + playerPlusY, ref velocity.y, smoothTimeCameraFollow);
		Vector3 cameraPos = new Vector3(posCamera.x, posCamera.y, -7);

		// A Slerp with t of 1 returns cameraPos itself, so the smoothed position is applied
		// directly.
		transform.position = Vector3.Slerp(transform.position, cameraPos, 1);


		//Stopperi ylöspäin
		if(transform.position.y > maxSky){


            Vector3 posi = new Vector3(transform.position.x, maxSky, -7f);
            transform.position = posi;

		}
	


	}



}
