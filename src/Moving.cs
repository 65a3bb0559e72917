/*
 * Drives the player's Rigidbody2D and run scoring. Each physics step either pushes the grounded
 * player toward defaultSpeed or, during a boost, chases a speed snapshot that grows 5% per step.
 * Update runs the start boost, turns a pending boosthelper request into a boost, scores forward
 * progress, and ends the game after more than four grounded seconds without progress. Static flags
 * shared with other scripts, such as isGrounded set by Player, choose which of these run.
 */
using UnityEngine;

public class Moving : MonoBehaviour {

    public float acceleration;

    //menevältä nopeudelta hidastua
    public float power; 

    //kuinka pitkään pysähdytään kun hidastetaan
    public float stopTime; 

    private bool paused = false;

    //Laittaa hiiren klikkauksen tilan falseksi
    public static bool isClicked = false;

    //default velocity
    public float defaultSpeed;

    //pelaaja
    public Transform pelaaja;

    public float distance;

    private Vector3 playerLocation;
    private Vector3 tempLocation;

    public float checkTime;
    public static bool gameStarted = false;
    private float old_pos;

    public static float playerSpeed;

    public static bool isGrounded;
    public static float playerVelocity;

    public static bool boostable = false;

    public float jumpPower;

    public AudioClip[] audioClips;

    public Vector2 currentSpeed;
    private int screenCompWidth = 1920;
    private int screenCompHeight = 1200;

    public static bool boosthelper = false;
    private bool readycheck = true;
    Matrix4x4 tmp;
    Vector3 scale; 

    public static bool boostiFx { get { return ParticleController.particlesEnabled; } set { ParticleController.particlesEnabled = value; } }

    public static bool airBorne;

    public float currentSpeedSnap;

    public float curSpeed;

	public static bool alkuBoosti = false;

	private float widthHeighRatio;


    // Use this for initialization
    void Start () {

		isGrounded = false;
		old_pos = transform.position.x;
        scale.x = (float)Screen.width / screenCompWidth;
        scale.y = (float)Screen.height / screenCompHeight;
        scale.z = 1;

    }

	void alkuBoostiJou()
	{
		if(alkuBoosti){
			speediJou = rigidbody2D.velocity.x;
			// Each frame adds an impulse of lol1 minus the x speed, times lol2, plus 10 upward,
			// then raises lol1 by 5%, until the x speed passes 25.
			rigidbody2D.AddForce(new Vector2((lol1 - currentSpeed.x) * lol2, 10.0f), ForceMode2D.Impulse);
			lol1 = lol1*1.05f;
			if(currentSpeed.x > 25)
			{
				alkuBoosti = false;
			}
		}
	}
  

	// Update is called once per frame
	void Update () 
    {
		alkuBoostiJou();
        setScale();
		MovementChecker ();
        startPendingBoost();
		

        // playerSpeed is only refreshed while airborne, so on the ground it keeps the last
        // airborne x speed.
        if (!Moving.isGrounded)
            Moving.playerSpeed = rigidbody2D.velocity.x;
	}
    void startPendingBoost()
    {
        if (boosthelper)
        {
            PlayerBoost();
            boosthelper = false;
        }
    }

	public float speediJou;

	public float lol1;
	public float lol2;


	void MovementChecker()
	{
		// old_pos holds the furthest x reached, since LateUpdate only raises it; each frame beyond
		// it adds a point and resets timer3, while moving back earns nothing.
		if (old_pos < transform.position.x && gameStarted) {
			GameManager.Points++;
			timer3 = 0f;
		}
		else if(gameStarted && isGrounded)
		{
			// Only grounded, stalled time counts; time in the air neither adds to timer3 nor
			// resets it.
			timer3 += Time.deltaTime;
			if(timer3 > 4)
			{
                GameManager.ended = true;
			}
		}
	}

	void LateUpdate()
	{
		if (old_pos < transform.position.x)
		{
			old_pos = transform.position.x;
		}
	}

	void FixedUpdate()
	{
        DefaultSpeedoMeter();
	}
    
    //Playerin booset
    public float timer2;
    public float timer3;
    void PlayerBoost()
    {
        boostable = true;
        currentSpeedSnap = currentSpeed.x;
        PlaySound(7);
        GameManager.chiliCount--;
    }
    //Playerin hyppy
    public Vector2 jumpDirection = new Vector2(0, 1);
    void PlayerJump()
    {
        // Multiplying by mass makes the velocity change equal jumpPower whatever the body's mass.
        if(isGrounded)
             rigidbody2D.AddForce(jumpDirection * jumpPower * rigidbody2D.mass, ForceMode2D.Impulse);

    }
    void DefaultSpeedoMeter()
    {
        currentSpeed = rigidbody2D.velocity;
        if (isGrounded && currentSpeed.x < defaultSpeed && !boostable)
        {
            // The push is proportional to the shortfall: defaultSpeed 10, x speed 6 and
            // acceleration 0.5 give an impulse of 2.
            rigidbody2D.AddForce(new Vector2((defaultSpeed - currentSpeed.x) * (acceleration), 0), ForceMode2D.Impulse);
        }
        else if (boostable)
        {
            timer2 += Time.deltaTime;
            boostiFx = true;
            // Each step closes half the gap to the snapshot while the snapshot grows 5%; the boost
            // ends past x speed 25 or after one second of accumulated time.
            rigidbody2D.AddForce((new Vector2((Mathf.Abs(currentSpeedSnap) - Mathf.Abs(currentSpeed.x)) * 0.5f, 0)), ForceMode2D.Impulse);
            currentSpeedSnap = currentSpeedSnap * 1.05f;
            if (currentSpeed.x > 25 || timer2 >= 1f)
            {
                boostable = false;
                boostiFx = false;
                timer2 = 0;
            }

        }
    }

    void setScale()
    {
        widthHeighRatio = (float)Screen.width / Screen.height;
    }

    public void PlaySound(int clip)
    {
        audio.clip = audioClips[clip];
        audio.Play();
    }









}
