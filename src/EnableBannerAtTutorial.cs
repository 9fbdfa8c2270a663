/*
 * On Start, shows the top banner through Ads_Banner_Top and locks the screen to portrait.
 */
using UnityEngine;

public class EnableBannerAtTutorial : MonoBehaviour {
    public GameObject bannerTop;

    void Start()
    {
        bannerTop.GetComponent<Ads_Banner_Top>().ShowBannerTop();
        Screen.orientation = ScreenOrientation.Portrait;
    }
}
