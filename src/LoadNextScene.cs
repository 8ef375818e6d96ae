using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Attach to the final state of an animation so leaving it returns to the main menu.
/// </summary>
public class LoadNextScene : StateMachineBehaviour
{
    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The scene name must match an entry in the build settings.
        SceneManager.LoadScene("Main Menu");

    }
}
