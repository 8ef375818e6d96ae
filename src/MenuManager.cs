/*
 * Serves the main menu. Each position button loads a scene by a name held in a field, so those
 * strings must match scene names exactly. The player name is read from PlayerPrefs at start and
 * saved on demand; LoadMap and LoadPanel_UpdatePlayerName switch between the level panel and the
 * name panel. The paid path plays a message animation, or opens the store page and quits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    #region SceneNamesVar
    string A = "Penalty Kick";
    string B1 = "Free Kick at B1 Position";
    string B2 = "Free Kick at B2 Position";
    string C = "Free Kick at C Position";
    string D1 = "Free Kick at D1 Position";
    string D2 = "Free Kick at D2 Position";
    string D3 = "Free Kick at D3 Position";
    string D4 = "Free Kick at D4 Position";
    string E1 = "Free Kick at E1 Position";
    string E2 = "Free Kick at E2 Position";
    #endregion

    #region Public Vars
    public InputField player_name;
    public Text update_result_info;
    public GameObject Level_panel;
    public GameObject UpdatePanel;
    public GameObject ProMessageOnly;
    #endregion

    // Use this for initialization
    void Start()
    {
        // Fills the field with the name saved by UpdatePlayerName, so it shows the last stored
        // value.
        player_name.text = PlayerPrefs.GetString("player_name");
    }
    // Update is called once per frame
    void Update()
    {
    }

    #region Load Levels
    /********************Load Levels*************************/
    public void A_Position()
    {
        SceneManager.LoadScene(A);
    }
    public void B1_Position()
    {
        SceneManager.LoadScene(B1);
    }
    public void B2_Position()
    {
        SceneManager.LoadScene(B2);
    }
    public void C_Position()
    {
        SceneManager.LoadScene(C);
    }
    public void D1_Position()
    {
        SceneManager.LoadScene(D1);
    }
    public void D2_Position()
    {
        SceneManager.LoadScene(D2);
    }
    public void D3_Position()
    {
        SceneManager.LoadScene(D3);
    }
    public void D4_Position()
    {
        SceneManager.LoadScene(D4);
    }
    public void E1_Position()
    {
        SceneManager.LoadScene(E1);
    }
    public void E2_Position()
    {
        SceneManager.LoadScene(E2);
    }
    #endregion
    public void LoadPaidMessage_Panel()
    {
        ProMessageOnly.GetComponent<Animator>().Play("getfullver");
    }
    public void Open_BUY_URL()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.SelreRex.europenaltyfreekick");
        // The app quits right after handing off to the store page.
        QuitGame();
    }
    #region Update Name Section
    public void LoadMap()
    {
        // The two panels are shown one at a time; each method hides the other.
        Level_panel.SetActive(true);
        UpdatePanel.SetActive(false);
    }

    public void LoadPanel_UpdatePlayerName()
    {
        Level_panel.SetActive(false);
        UpdatePanel.SetActive(true);
    }

    public void UpdatePlayerName()
    {
        // Writes the field's text under the key that Start reads back and that UIManager shows on
        // the score panel.
        update_result_info.text = "UPDATE NAME SUCCESSFULLY";
        PlayerPrefs.SetString("player_name", player_name.text);
    }
    #endregion
#region Exit
public void QuitGame()
    {
        Application.Quit();
    }
    #endregion
}
