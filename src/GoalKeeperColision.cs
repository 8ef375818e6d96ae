/*
 * Moves and animates the goalkeeper when the ball asks. Each dive method gives this object's
 * Rigidbody one impulse in its local frame and fires a matching trigger on the Animator of
 * GoalKeeperAnim. Right dives push along local forward and left dives along its negative. Top
 * pushes up, and Loss and Win only play animations.
 */
using UnityEngine;

public class GoalKeeperColision : MonoBehaviour
{
    public static GoalKeeperColision instance;

    /// <summary>
    /// This object holds the Animator that receives the triggers, apart from the Rigidbody that is
    /// pushed.
    /// </summary>
    public GameObject GoalKeeperAnim;
    public GameObject DivingTargetRight;
    public GameObject DivingTargetLeft;

    public float ImpulseFoce;
    void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }
    } 
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LongRight()
    {
        // Long dives use an impulse of 12000 and short ones 10000, so a long dive gets more push
        // than a short one on the same side.
        gameObject.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*12000f,ForceMode.Impulse);
        GoalKeeperAnim.GetComponent<Animator>().SetTrigger("LongRight");
    }
    public void LongLeft()
    {
        gameObject.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*-1f*12000f,ForceMode.Impulse);
        
        GoalKeeperAnim.GetComponent<Animator>().SetTrigger("LongLeft");
    }
    public void ShortRight()
    {
        gameObject.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*10000f,ForceMode.Impulse);
        GoalKeeperAnim.GetComponent<Animator>().SetTrigger("ShortRight");
    }
    public void ShortLeft()
    {
        gameObject.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*-1f*10000f,ForceMode.Impulse);
        GoalKeeperAnim.GetComponent<Animator>().SetTrigger("ShortLeft");
    }
    public void Top()
    {
        // Top pushes straight up along local up with 7000.
        gameObject.GetComponent<Rigidbody>().AddRelativeForce(Vector3.up*1f*7000f,ForceMode.Impulse);
        GoalKeeperAnim.GetComponent<Animator>().SetTrigger("Top");
    }
    public void Low()
    {
        // An impulse of 1 barely moves the body, so the "KickOut" animation carries this save; its
        // name differs from the method's.
        gameObject.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*1f*1f,ForceMode.Impulse);
        GoalKeeperAnim.GetComponent<Animator>().SetTrigger("KickOut");
    }
    public void Loss()
    {
        GoalKeeperAnim.GetComponent<Animator>().SetTrigger("Loss");
    }
    public void Win()
    {
        GoalKeeperAnim.GetComponent<Animator>().SetTrigger("Win");
    }
}
