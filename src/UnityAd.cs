using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UnityAd : MonoBehaviour
{
    public static UnityAd instance;
    public int ad_time;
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
    public void ShowAd()
    {
        // The count is stored in PlayerPrefs, so it survives restarts. With ad_time 3, calls go 0,
        // 1, 2, 3, then the video ad shows and the count goes back to 0, only when the placement is
        // ready.
        if(PlayerPrefs.HasKey("adcount"))
        {
            if(PlayerPrefs.GetInt("adcount") == ad_time)
            {
                if(Advertisement.IsReady("video"))
                {
                    Advertisement.Show("video");
                    PlayerPrefs.SetInt("adcount",0);
                }
    
            }
            else
            {
                PlayerPrefs.SetInt("adcount",PlayerPrefs.GetInt("adcount")+1);
            }
        }
        else
        {
            PlayerPrefs.SetInt("adcount",0); 
        }
    }
}
