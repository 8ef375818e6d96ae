/*
 * Runs one swipe-to-kick shot. A mouse press and release farther apart than minDragDistance aims
 * the ball at the world point under the release. The first such swipe schedules the player
 * animation, the kick sound and the ball impulse in that order. The ball is a new prefab instance
 * in penalty mode, or the scene object Ball_obj otherwise. Once the impulse is applied, a timer
 * flags the shot as timed out and failed after three seconds. UIManager reads the static
 * instance's isKicked flag each frame.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController instance;




    private void Awake()
    {
        // The first instance to wake claims the static reference; later ones leave it unchanged
        // and stay alive.
        if (instance == null)
        {
            instance = this;
            
        }
    }

    #region Public Vars
    public bool Penalty;
    public AudioClip Coitrongtai;
    public AudioClip KickSound;
    public AudioSource audioData;
    public AudioClip GoalSound;
    public AudioClip MissChanceSound;
    public GameObject SoccerPlayer;
    public GameObject Ball_Prefab;
    private GameObject Ball_Instance; //hiding from inspector
    public int minKickForce;
    public int maxKickForce;
    public bool isKicked;
    public bool BallTimeOver;
    public bool isFailKick;
    public GameObject Ball_obj;
    #endregion

    #region Private Vars
    float minDragDistance = 15f;
    float zDepth = 30f;
    float kickForce;
    float BallTimer;
    Vector3 mouseStart;
    Vector3 mouseEnd;
    #endregion



    // Use this for initialization
    void Start()
    {
        createBall();
        isKicked = false;
        isFailKick = false;
        Invoke("playSoundCoitrongtai", 0.5f);
        BallTimeOver = false;
        // Integer Random.Range includes min and excludes max, so min 20 and max 25 gives a force
        // of 20 to 24, fixed for the whole shot.
        kickForce = Random.Range(minKickForce, maxKickForce);
    }

    // Update is called once per frame
    void Update()
    {
       
        if (Input.GetMouseButtonDown(0))
        {
            mouseStart = Input.mousePosition;
            UIManager.instance.handpointguide.SetActive(false);
        }

        if (Input.GetMouseButtonUp(0))
        {
            mouseEnd = Input.mousePosition;
            if (Vector3.Distance(mouseEnd, mouseStart) > minDragDistance)
            {
                // For ScreenToWorldPoint the z value is the distance in world units in front of
                // the camera, so the aim point lies zDepth units out.
                Vector3 MousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, zDepth);
                MousePos = Camera.main.ScreenToWorldPoint(MousePos);
                print(MousePos);

                // kickBall pushes along the ball's local forward axis, so this rotation alone sets
                // the shot's direction.
                Ball_Instance.transform.LookAt(MousePos);
                // Aiming still happens after the kick, but only the first swipe schedules the kick
                // sequence; a swipe while the kick is pending schedules no second one.
                if (!isKicked && !IsInvoking("kickBall"))
                {
                    Invoke("PlayerKick", 0f);
                    Invoke("playSoundKick", 0.4f);
                    // isKicked only becomes true when the impulse lands at 0.75 s, so the
                    // IsInvoking check above covers that gap.
                    Invoke("kickBall", 0.75f);
                }
            }
        }
        if (isKicked)
        {
            BallTimer += Time.deltaTime;
            // BallTimer counts only after the impulse; past 3 seconds both flags are set again on
            // every frame.
            if (BallTimer >= 3)
            {
                BallTimeOver = true;
                isFailKick = true;
            }
        }
    }


    #region Functions
    void createBall()
    {
        // The penalty ball spawns at the prefab's stored position with this controller's rotation.
        if (Penalty)
        {
            Ball_Instance = Instantiate(Ball_Prefab, Ball_Prefab.transform.position, transform.rotation);
            
        }
        else
        {
            Ball_Instance = Ball_obj;
        }
    }

    void kickBall()
    {
        isKicked = true;
        Ball_Instance.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * kickForce, ForceMode.Impulse);
    }

    void PlayerKick()
    {
        SoccerPlayer.GetComponent<Animator>().Play("Penalty Kick");
    }

    void playSoundKick()
    {
        audioData.PlayOneShot(KickSound, 0.2f);
    }

    void playSoundCoitrongtai()
    {
        audioData.PlayOneShot(Coitrongtai, 0.5f);
    }
    #endregion

}
