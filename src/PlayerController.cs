using UnityEngine;

/// <summary>
/// Empty placeholder behaviour; player animation is driven through GameController.
/// </summary>
public class PlayerController : MonoBehaviour
{
  

    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
}
