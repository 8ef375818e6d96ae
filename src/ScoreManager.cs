/*
 * Keeps lifetime goal and fail counters in PlayerPrefs. Start creates each key at zero if it is
 * missing, and each update method reads the stored count and writes it back plus one.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScoreManager : MonoBehaviour
{
    public static ScoreManager instance;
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
        if (!PlayerPrefs.HasKey("total_goals"))
        {
            PlayerPrefs.SetInt("total_goals", 0);
        }
        
        if (!PlayerPrefs.HasKey("total_fails"))
        {
            PlayerPrefs.SetInt("total_fails", 0);
        }
      

    }

    // Update is called once per frame
    void Update()
    {

    }

    #region Functions

    public void UpdateTotalGoals()
    {
        // Read then write: a stored 4 becomes 5; GetInt gives 0 for a missing key, so the first
        // call stores 1.
        PlayerPrefs.SetInt("total_goals", (PlayerPrefs.GetInt("total_goals")) + 1);

    }
    public void UpdateTotalFails()
    {
        PlayerPrefs.SetInt("total_fails", (PlayerPrefs.GetInt("total_fails")) + 1);

    }





    #endregion
}
