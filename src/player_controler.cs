/*
 * Plays animations on this object's own Animator. Start plays "Idle" only when default_anim is
 * exactly that string. RandomAction maps the public random field to one trigger, and no number is
 * drawn here.
 */
using UnityEngine;

public class player_controler : MonoBehaviour
{
    public static player_controler instance;

    public int random;
    public string default_anim;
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
         // Any other default_anim leaves the Animator in its default state.
         if(default_anim == "Idle")
        {
            gameObject.GetComponent<Animator>().Play("Idle");
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void RandomAction()
    {
        // Values 1 to 4 pick head1, head2, jog1 or jog2, and each returns at once. Other values do
        // nothing. Only the head triggers also print to the console.
        if(random == 1)
        {
            gameObject.GetComponent<Animator>().SetTrigger("head1");
            print("head 1");
            return;
        }
        if(random == 2)
        {
            gameObject.GetComponent<Animator>().SetTrigger("head2");
            print("head 2");
            return;
        }
        if(random == 3)
        {
            gameObject.GetComponent<Animator>().SetTrigger("jog1");
            return;
        }
        if(random == 4)
        {
            gameObject.GetComponent<Animator>().SetTrigger("jog2");
            return;
        }
        
    }
}
