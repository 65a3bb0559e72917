/*
 * Collects cursor points for a player-drawn stroke and exposes them through static lists and
 * flags. Start resets all the statics, because statics outlive the scene. Update runs three steps
 * in order: trim old drawn objects, toggle the mouse trail, and sample stroke points. A stroke
 * ends on release or after drawtime seconds, setting endDraw and clearing the collected points.
 * sortMesh turns a point list into triangle vertices and a closed collider outline around the
 * stroke.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraPoints : MonoBehaviour {

	private List<Vector3> pisteet = new List<Vector3>();
	private List<Vector3> pluspisteet = new List<Vector3>();
	private List<Vector3> minuspisteet = new List<Vector3>();
	public static List<Vector3> collectedPoints = new List<Vector3>();
	public static List<Vector3> vertexPoints = new List<Vector3>();
	public static List<Vector2> colliderPoints = new List<Vector2>();
	public static List <GameObject> playerDrawnObjects = new List<GameObject>();
	public Material lineMaterial;
	private Vector3 piste;
    private Vector3 tempPiste;
    public float distance;
	private Vector3 lastPointScreenPos;
	private int x;
	private int y;
	private int z;
	private Vector3 plusPoint;
	private Vector3 minusPoint;
	/// <summary>
	/// Set when a stroke finishes, either by timeout or on release with more than 3 points. It is
	/// reset once new points arrive.
	/// </summary>
	public static bool endDraw = false;
	/// <summary>
	/// Lets the timeout branch fire once per stroke rather than every frame after drawtime.
	/// </summary>
	private bool readyForNext = true;
	public static Vector3 cursorLocation;
	public static bool paused = false;
	public static int draw = 0;
	private float time;
	public float drawtime;
	// Use this for initialization
	void Start () {

		collectedPoints.Clear();
		vertexPoints.Clear();
		colliderPoints.Clear();
		playerDrawnObjects.Clear();
		endDraw = false;
		cursorLocation = new Vector3(0f, 0f, 0f);
		paused = false;
		draw = 0;

	}

	// Update is called once per frame
	void Update() {

		puhdistus();
		drawTrail();
		drawLine();
		
	}

	void drawTrail()
	{
		if (Time.timeScale != 0)
		{
			if (Input.GetButton("Fire1"))
			{

				cursorLocation = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane + 11));
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit2D hit2d = Physics2D.Raycast(ray.origin, ray.direction);
				bool hit = (Physics2D.Raycast(ray.origin, ray.direction));

				if (hit && hit2d.transform.gameObject.tag != null)
				{
					MouseTrailer.linebool = true;
				}
			}
			else
			{
				MouseTrailer.linebool = false;
			}
		}
	}

	void drawLine()
	{

		if (Time.timeScale != 0)
		{
			if (Input.GetButtonDown("Fire1"))
			{

				time = Time.time;
			}

			// A new point is taken only while the button is held, the cursor has moved more than
			// distance in summed screen-pixel x and y, and the press is younger than drawtime. For
			// example, from (100,100) to (103,106) the sum is 9, which passes a distance of 5.
			if (Input.GetButton("Fire1") && Mathf.Abs(lastPointScreenPos.x - Input.mousePosition.x) + Mathf.Abs(lastPointScreenPos.y - Input.mousePosition.y) > distance && time + drawtime > Time.time)
			{
					readyForNext = false;

					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					RaycastHit2D hit2d = Physics2D.Raycast(ray.origin, ray.direction);
					// Points are kept only over empty space or Ground-tagged colliders.
					if (hit2d.collider == null || hit2d.collider.tag == "Ground")
					{
						endDraw = false;

						piste = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane));
						lastPointScreenPos = Input.mousePosition;
						collectedPoints.Add(piste);
					}
			}

			else if (time + drawtime < Time.time && readyForNext == false)
			{
				readyForNext = true;
				endDraw = true;
				collectedPoints.Clear();
			}

			// A release with more than 3 points ends the stroke. Shorter strokes are discarded
			// without setting endDraw.
			if (Input.GetButtonUp("Fire1") && collectedPoints.Count > 3)
			{
				endDraw = true;
				collectedPoints.Clear();
				
			}
			else if (Input.GetButtonUp("Fire1"))
			{
				collectedPoints.Clear();
			}
			
		}
	}
	//Destroy objects

	public void puhdistus()
	{
		// Removes one object per frame, the oldest first, until at most 3 remain.
		if (playerDrawnObjects.Count > 3)
		{
			GameObject poistettava = playerDrawnObjects[0];
			playerDrawnObjects.RemoveAt(0);
			Destroy(poistettava);
		}
	}

	

	//Sorts points making vertexPoints and colliderPoints lists for drawn object.
	private void sortMesh(List<Vector3> points)
	{
		foreach (Vector3 piste in collectedPoints)
		{
			pisteet.Add(piste);
		}
		collectedPoints.Clear();
		if (pisteet.Count > 3)
		{
			Vector3 dir = new Vector3();
			Vector3 normaali = new Vector3();
			Vector3 plus = new Vector3();
			Vector3 minus = new Vector3();

			for (int i = 0; i < pisteet.Count - 1; i++)
			{

				dir = pisteet[i] - pisteet[i + 1];
				// Crossing the segment direction with forward gives a perpendicular in the XY
				// plane. Since dir runs from the next point back to this one, a left-to-right
				// stroke gets an upward normal.
				normaali = Vector3.Cross(dir, Vector3.forward);
				normaali.z = 0;
				normaali.Normalize();

				if (i == 0)
				{
					plus = 0.07f * normaali + pisteet[i];
					minus = -0.07f * normaali + pisteet[i];
				}
				else if (i == pisteet.Count - 1)
				{
					plus = 0.07f * normaali + pisteet[i];
					minus = -0.07f * normaali + pisteet[i];
				}
				else
				{
					plus = 0.07f * normaali + pisteet[i];
					minus = -0.07f * normaali + pisteet[i];
				}

				pluspisteet.Add(plus);
				minuspisteet.Add(minus);
			}

			// The loop produced n-1 offset pairs. The last point reuses the final segment's
			// normal, so each side list ends with n entries.
			dir = pisteet[pisteet.Count - 2] - pisteet[pisteet.Count - 1];
			normaali = Vector3.Cross(dir, Vector3.forward);
			normaali.z = 0;
			normaali.Normalize();
			plus = 0.07f * normaali + pisteet[pisteet.Count - 1];
			minus = -0.07f * normaali + pisteet[pisteet.Count - 1];
			pluspisteet.Add(plus);
			minuspisteet.Add(minus);

			// Vertex points
			for (int i = 0; i < pisteet.Count - 1; i++)
			{
				vertexPoints.Add(pluspisteet[i]);
				vertexPoints.Add(pluspisteet[i + 1]);
				vertexPoints.Add(pisteet[i]);

				vertexPoints.Add(pisteet[i]);
				vertexPoints.Add(pisteet[i + 1]);
				vertexPoints.Add(pluspisteet[i + 1]);


				vertexPoints.Add(pisteet[i]);
				vertexPoints.Add(pisteet[i + 1]);
				vertexPoints.Add(minuspisteet[i]);


				vertexPoints.Add(minuspisteet[i]);
				vertexPoints.Add(minuspisteet[i + 1]);
				vertexPoints.Add(pisteet[i + 1]);
			}



			// Colliderpoints 
			{
				// The outline runs from the start point along the plus side to the end point, back
				// along the minus side, and closes at the start. That is 2n+3 points, so 11 for
				// four stroke points.
				colliderPoints.Add(pisteet[0]);
				for (int i = 0; i < pluspisteet.Count; i++)
				{
					colliderPoints.Add(pluspisteet[i]);
				}
				colliderPoints.Add(pisteet[pisteet.Count - 1]);

				for (int i = minuspisteet.Count - 1; i >= 0; i--)
				{
					colliderPoints.Add(minuspisteet[i]);
				}
				colliderPoints.Add(pisteet[0]);
			}
		}
		else
		{
			pisteet.Clear();
			collectedPoints.Clear();
		}
	}
}
