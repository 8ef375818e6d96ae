/*
 * When its animator state exits, hides the object tagged PremiumMessage.
 */
using UnityEngine;

public class inactivepanel : StateMachineBehaviour
{
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        GameObject.FindGameObjectWithTag("PremiumMessage").SetActive(false);
    }
}
