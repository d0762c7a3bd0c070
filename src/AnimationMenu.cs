/*
 * Menu-side rewarded-ad offer: ShowAdsPanel opens the ad panel and hides the coin animation when
 * an ad is ready, or opens the no-ads panel otherwise. WatchAdsButton shows the ad and credits
 * 2500 through MainMenu.AddMoneyScore only if an ad is still ready, while SkipButton closes both
 * panels and shows the coin again.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AnimationMenu : MonoBehaviour
{

    public GameObject AdsPanel;
    public GameObject NoAdsPanel;
    public GameObject AnimCoin;
    MainMenu MainMenuScript;
    
    // Use this for initialization
    void Start()
    {
        AdsPanel.SetActive(false);
        NoAdsPanel.SetActive(false);
        AnimCoin.SetActive(true);
        MainMenuScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MainMenu>();
    }

  	public void SkipButton()
    {
        AdsPanel.SetActive(false);
        NoAdsPanel.SetActive(false);
		AnimCoin.SetActive(true);
    }

    public void ShowAdsPanel()
    {
        if (Advertisement.IsReady())
        { 
            AdsPanel.SetActive(true);
			AnimCoin.SetActive(false);
        }
        else
        {
            NoAdsPanel.SetActive(true);
        }


    }

    public void WatchAdsButton()
    {
		if (Advertisement.IsReady())
		{
        	Advertisement.Show("rewardedVideoZone");
        	AdsPanel.SetActive(false);
			AnimCoin.SetActive(true);
			MainMenuScript.AddMoneyScore(2500);
		}
    }

}
