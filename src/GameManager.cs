/*
 * Refreshes the active scene every frame so LoadCurrentLevel can reload whatever level is playing,
 * and loads the main menu or quits on request.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public Scene m_Scene;
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;

        }
       
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        m_Scene = SceneManager.GetActiveScene();
    }


    public void LoadCurrentLevel()
    {
        print(m_Scene.name);
        // Reloads by name, so the level restarts from its saved scene state.
        SceneManager.LoadScene(m_Scene.name);
    }
    public void LoadMainMenu()
    {
        SceneManager.LoadScene("Main Menu");
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
