using UnityEngine;

/// <summary>
/// When the keeper's dive ends, the parent is moved to where the animation left the keeper and the
/// child is reset, so the next clip starts from there.
/// </summary>
public class Noitiepanimation : StateMachineBehaviour
{
    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Parent must move before the local reset, or the dive offset would be lost.
        animator.transform.parent.position = animator.transform.position;
        animator.transform.localPosition = Vector3.zero;
        animator.Play("Goalkeeper Miss");

    }
}
