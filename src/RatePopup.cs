using UnityEngine;

public class RatePopup : MonoBehaviour
{
    public GameObject ratePopupOBJ;               //Show this game object if condition is satisfied.

    public int showPopupFirstTime;               //Show popup again after X (Default = 0) sessions
    public int showPopupRepetative;              //Show popup again after X (Default = 15) sessions

    public string amazonRateURL;                //URL that should open when user clicks on Rate
    public string otherRateURL;                 //URL that should open when user clicks on Rate

    public bool isAmazon;

    public string iosRateURL = "itms-apps://itunes.apple.com/app/idYOUR_ID";     // URL to where the game should be rated
    public string androidRateURL = "market://details?id=YOUR_ID";	             // URL to where the game should be rated	
    public int showPopupNum;

    void Awake()
    {
    }

    void Start()
    {
        ratePopupOBJ.SetActive(false);

        // The countdown persists under "showpopup". Before any value is saved, showPopupFirstTime
        // is the starting count.
        showPopupNum = PlayerPrefs.GetInt("showpopup", showPopupFirstTime);

        // Sessions without internet neither count down nor show the popup.
        if (Application.internetReachability != NetworkReachability.NotReachable)       //Dont Show when internet is not available
        {
            // A negative count means never ask again. Otherwise each qualifying session subtracts
            // one, and the popup appears on reaching zero, or at once when the count was already 0.
            if (showPopupNum >= 0)
            {
                showPopupNum--;
                if (showPopupNum <= 0)
                {
                    showPopupNum = showPopupRepetative;
                    ratePopupOBJ.SetActive(true);
                }
            }
        }
    }

    public void Rate()
    {
        if (isAmazon)
            Application.OpenURL(amazonRateURL);
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
            Application.OpenURL(iosRateURL);
        else if (Application.platform == RuntimePlatform.Android)
            Application.OpenURL(androidRateURL);
        else
            Application.OpenURL(otherRateURL);
    }

    public void RateNow()       //In game button to rate the app
    {
        Debug.Log("RATE");
        Rate();
        // Storing -1 makes the check in Start skip the popup in every later session.
        showPopupNum = -1;
        ratePopupOBJ.SetActive(false);  //Goint to deactivate this prefab
    }

    public void Close()         //In game button
    {
        Debug.Log("Cancel");
        showPopupNum = showPopupRepetative;
        ratePopupOBJ.SetActive(false);  //Goint to deactivate this prefab
    }

    void OnApplicationQuit()
    {
        // The count is written only here, on quit.
        PlayerPrefs.SetInt("showpopup", showPopupNum);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
