/*
 * Runs one shot from the ball's side. Trigger zones the ball passes tell the keeper which way to
 * dive, and the goal trigger scores and shows the result UI. A timeout read from GameController
 * shows the fail UI instead. The flags action, playsound and goal are set once per ball and gate
 * the later callbacks. The other controllers are reached through their static instance fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class BallController : MonoBehaviour 
{
    /// <summary>
    /// The first instance to wake is kept; later balls do not replace it.
    /// </summary>
    public static BallController instance;

    private bool playsound;
    private bool action;
    private int trigger_count;
    public bool goal;

    void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }
    } 
    void Start() 
    {
        // The ball removes itself 200 seconds after Start, even if no goal or miss ends the shot.
        Destroy (gameObject, 200);
        playsound = true;
        action = true;
        trigger_count = 0;
        goal = false;
    }

    void Update() 
    {
        // Once goal is set, a timeout no longer shows the fail UI. Until then, the three UI calls
        // repeat on every frame where BallTimeOver is true.
        if(!goal)
        {
            if(GameController.instance.BallTimeOver)
            {
                UIManager.instance.Retrybutton();
                UIManager.instance.ForInvokeBottomMenubutton();
                UIManager.instance.activateFailPanel();
            }
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "GoalKeeperCollision")
        {
            
            GameController.instance.audioData.PlayOneShot(GameController.instance.MissChanceSound, 0.2f);
            // The keeper celebrates only if no goal was scored and a dive zone has already cleared
            // action, so the keeper had moved before the contact.
            if((!goal) && !action)
            {
                GoalKeeperColision.instance.Win();
            }
            
            GameController.instance.audioData.PlayOneShot(GameController.instance.KickSound,0.1f);
            // Clearing playsound stops a later Miss trigger from playing its sound and counting
            // toward an ad.
            playsound = false;
            trigger_count +=1;
        }

        if (other.gameObject.tag == "KhungThanh")
        {
            GameController.instance.audioData.PlayOneShot(GameController.instance.KickSound, 0.1f);

        }
    }
    void OnTriggerEnter(Collider other) 
    {
        // The BallTimeOver check keeps a late ball from scoring after the fail UI is up, and goal
        // blocks a second entry.
        if (other.gameObject.tag == "Goal" && !goal && !GameController.instance.BallTimeOver)
        {
            GameController.instance.audioData.PlayOneShot(GameController.instance.GoalSound, 0.5f);
            playsound = false;
            goal = true;
            GoalKeeperColision.instance.Loss();
            UIManager.instance.activateScorePanel();
            UIManager.instance.activateRetryButton();
            UIManager.instance.activateBottomMenu();
            ScoreManager.instance.UpdateTotalGoals();
            // This finds an active object with the keeper's collision tag and switches it off
            // after the goal.
            GameObject.FindGameObjectWithTag("GoalKeeperCollision").SetActive(false);
            UnityAd.instance.ShowAd();

            
        }
        if (other.gameObject.tag == "Miss" && playsound)
        {
            GameController.instance.audioData.PlayOneShot(GameController.instance.MissChanceSound, 0.2f);
            playsound = false;
            UnityAd.instance.ShowAd();

            
        }
        // Each dive zone needs action and then clears it, so only the first zone entered moves the
        // keeper. For example, a ball passing LongRight then Top dives long right only.
        if(other.gameObject.tag == "LongRight" && action)
        {
            GoalKeeperColision.instance.LongRight();
            action = false;
        }
        if(other.gameObject.tag == "LongLeft" && action)
        {
            GoalKeeperColision.instance.LongLeft();
            action = false;
        }
        if(other.gameObject.tag == "ShortRight" && action)
        {
            GoalKeeperColision.instance.ShortRight();
            action = false;
        }
        if(other.gameObject.tag == "ShortLeft" && action)
        {
            GoalKeeperColision.instance.ShortLeft();
            action = false;
        }
        if(other.gameObject.tag == "Top" && action)
        {
            GoalKeeperColision.instance.Top();
            action = false;
        }
        if(other.gameObject.tag == "Low" && action)
        {
            GoalKeeperColision.instance.Low();
            action = false;
        }
    }
}
