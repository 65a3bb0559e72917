/*
 * Scrolls a camera vertically over a level-select map and starts the level whose collider is
 * clicked. Awake sizes the orthographic view from the map sprite's width. Each Update takes
 * mouse-wheel or touch-drag input, moves the camera by a decaying velocity, and clamps it to a
 * fixed vertical band. A click then raycasts at the cursor and passes the hit collider's tag to GM
 * as the level number.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraMover : MonoBehaviour {

	public GameObject inst;
	public SpriteRenderer map;
	public Vector3 topEdgeCameraWorldPos;
	public Vector3 bottomEdge;
	public Vector3 leftEdge;
	public Vector3 rightEdge;
	public Vector3 maxBounds;
	public Vector3 minBounds;
	public bool move;
	public float speed;
	public Transform lowerEdge;
	public float smooth;
	public Vector2 velocity;
	public float friction;
	/// <summary>
	/// Written every frame with the current vertical velocity as text, so other code can read it.
	/// </summary>
	public static string text;
	public float ydelta;
	public bool mouseScroll;


	void Awake()
	{
		// Orthographic size is half the visible height, and visible height is the width times
		// height over width. A 10-unit-wide map on a 1080x1920 screen gives 10*1920/1080*0.5 ≈
		// 8.89, so the map exactly spans the screen width.
		Camera.main.orthographicSize = map.bounds.size.x * Screen.height / Screen.width * 0.5f;
	}

	void Update () {
		
		if (mouseScroll)
		{
			float ScrollWheelChange = Input.GetAxis("Mouse ScrollWheel");
			
			// Each wheel unit moves the camera 3 world units. The position bypasses velocity, so
			// it only gets clamped afterwards.
			transform.position = new Vector3(transform.position.x, transform.position.y + ScrollWheelChange * 3, -10);
		}

		if (Input.touchCount > 0)
		{
			Touch t = Input.GetTouch(0);
			if (t.phase == TouchPhase.Moved)
			{
				ydelta = t.deltaPosition.y;
				velocity += new Vector2(0, ydelta * speed);
				// Repeated drags accumulate velocity, but it is capped at ±10 units per second.
				velocity = new Vector2(0, Mathf.Clamp(velocity.y, -10, 10));

			}
			else if (t.phase == TouchPhase.Began)
			{
				ydelta = t.deltaPosition.y;
				
			}
		}

		text = velocity.y.ToString();
		transform.position += new Vector3(0, velocity.y * Time.deltaTime, 0);
		// Raising friction to the power of deltaTime makes the decay frame-rate independent. With
		// friction 0.1, velocity drops to 10% after one second however many frames pass.
		velocity *= Mathf.Pow(friction, Time.deltaTime);

		//Rajat

		if (transform.position.y <= -6.8f)
		{
			transform.position = new Vector3(transform.position.x, -6.8f, -10);
			// Zeroing velocity at the edge stops the camera pressing against the bound on later
			// frames. The same applies to the upper edge below.
			velocity = Vector2.zero;
		}

		if (transform.position.y >= 6.8f)
		{
			transform.position = new Vector3(transform.position.x, 6.8f, -10);
			velocity = Vector2.zero;
		}



		//vasen clicc
		if (Input.GetButtonDown("Fire1"))
		{

				Vector3 mousePos = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,
				Camera.main.ScreenToWorldPoint(Input.mousePosition).y);

				// A zero-direction ray tests only the point under the cursor.
				RaycastHit2D Hit2D = Physics2D.Raycast(mousePos, Vector2.zero);

				if (Hit2D.collider != null && Hit2D.collider.tag!=null)
				{
					Animator a = Hit2D.collider.GetComponent<Animator>();
					a.SetTrigger("click");

					SoundManager.instance.PlaySound(Enums.Sounds.LevelSelectSound);
					// The tag must parse as an integer, or int.Parse throws before the level
					// starts.
					StartCoroutine(
						GM.instance.GetComponent<GM>().StartLevel(int.Parse(Hit2D.collider.tag)));
				}
		}
	}
}
