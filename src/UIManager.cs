/*
 * Drives the in-level UI. Each frame it writes the mode name, counts up a clock, and if
 * MaxAllowTime passes before a kick, shows the fail panel with "Time Expired". It then sets
 * GameController's isKicked, which stops a later swipe from scheduling a kick. Score, fail, retry
 * and bottom menu panels appear through delayed Invoke calls. It reads GameManager.instance and
 * GameController.instance every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    #region Public Vars
    public static UIManager instance;
    public GameObject ScorePanel;
    public Text playername;
    public Text goal_value;
    public Text total_goals_value;
    public GameObject FailPanel;
    public Text total_fail_value;
    public GameObject retry_button;
    public GameObject retry_button2;
    public GameObject bottom_menu;
    public Text scenename1, scenename2, scenename3;
    public GameObject IntroPanel;
    public  GameObject handpointguide;

    float CountDownTimer;
    public float MaxAllowTime;
    public GameObject TimePanel;
    public Text ClockText;
    public Text FailReason;
    #endregion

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
        TimePanel.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        // A scene named "Penalty Kick" shows "PENALTY KICK MODE" in all three labels.
        scenename1.text = scenename2.text = scenename3.text = GameManager.instance.m_Scene.name.ToUpper() + " Mode".ToUpper();
        if (GameController.instance.isKicked)
        {
            TimePanel.SetActive(false);
        }

        CountDownTimer += Time.deltaTime;
        // With 7.6 s elapsed and MaxAllowTime 10, this shows "8/10 seconds".
        ClockText.text = Mathf.RoundToInt(CountDownTimer).ToString() + "/" + MaxAllowTime.ToString() + " seconds";
        if (MaxAllowTime <= CountDownTimer && !GameController.instance.isKicked)
        {
            FailReason.text = "Time Expired";
            activateFailPanel();
            // Setting isKicked keeps this branch from running again on later frames.
            GameController.instance.isKicked = true;
            handpointguide.SetActive(false);
        }
    }
    #region Functions
    public void activateScorePanel()
    {
      
        if (!PlayerPrefs.HasKey("player_name"))
        {
            playername.text = "PLAYER: NO NAME";
        }
        else
        {
            playername.text = "Player: " + PlayerPrefs.GetString("player_name");
        }
        
        // The name is written at once, but the panel opens 0.8 s later.
        Invoke("ForInvokeScorePanel", 0.8f);
    }

    public void activateFailPanel()
    {
        Invoke("ForInvokeFailPanel", 0);
    }
    /// <summary>
    /// Opens the fail panel directly, so unlike ForInvokeFailPanel it adds nothing to total_fails;
    /// the bottom menu and retry button follow 1.2 s later.
    /// </summary>
    public void activateTimeExpirePanel()
    {
        FailPanel.SetActive(true);
        activateBottomMenu();
        activateRetryButton();
    }
    public void activateRetryButton()
    {
        Invoke("ForInvokeRetrybutton", 1.2f);
    }
    public void activateBottomMenu()
    {
        Invoke("ForInvokeBottomMenubutton", 1.2f);
    }
    #endregion


    #region ForInvokeFunctions
    void ForInvokeScorePanel()
    {
        // The "#,#" format groups thousands, so 1234 shows as "1,234".
        total_goals_value.text = PlayerPrefs.GetInt("total_goals").ToString("#,#");
        ScorePanel.SetActive(true);
    }
    void ForInvokeFailPanel()
    {
        // A failed shot counts once, when its panel opens; later calls find the panel open.
        if (!FailPanel.activeSelf)
        {
            ScoreManager.instance.UpdateTotalFails();
            total_fail_value.text = PlayerPrefs.GetInt("total_fails").ToString("#,#");
        }
        FailPanel.SetActive(true);
       
    }
    void ForInvokeRetrybutton()
    {
        retry_button.SetActive(true);
    }
    public void Retrybutton()
    {
        retry_button2.SetActive(true);
    }
    public void ForInvokeBottomMenubutton()
    {
        bottom_menu.SetActive(true);
    }
    #endregion
}
