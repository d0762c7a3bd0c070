/*
 * Offers a rewarded ad during play on a timer and adds coins to GameUI.totalPrize. Start hides
 * both objects and schedules the motor prompt to appear every ticktime seconds and hide ten
 * seconds after each appearance. ShowAdsPanel either opens the ad panel while slowing time almost
 * to a stop and muting audio, or, with no ad ready, grants 100 coins at once. WatchAdsButton and
 * SkipButton both restore normal time scale and volume.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AnimationGame : MonoBehaviour
{

    public GameObject AdsPanel;
    public GameObject AnimMotor;
    public GameObject GiftTextObject;
    public Text GiftText;

    [HideInInspector]
    public GameUI GameUIScript;
    public int ticktime = 30;

    // Use this for initialization
    void Start()
    {
        GameUIScript = Camera.main.GetComponent<GameUI>();
        AdsPanel.SetActive(false);
        AnimMotor.SetActive(false);
        // With ticktime 30 the prompt appears at 30, 60 and 90 seconds and hides at 40, 70 and
        // 100.
        InvokeRepeating("VisibleOnOMotor", ticktime, ticktime);
        InvokeRepeating("VisibleOffOMotor", ticktime + 10, ticktime);
    }

    public void SkipButton()
    {
        Time.timeScale = 1;
        AdsPanel.SetActive(false);
        AudioListener.volume = 1;
        AnimMotor.SetActive(false);
    }

    public void ShowAdsPanel()
    {
        if (Advertisement.IsReady())
        {
            Time.timeScale = 0.001f;
            AdsPanel.SetActive(true);
            AudioListener.volume = 0;
            AnimMotor.SetActive(false);
        }
        else
        {
            AnimMotor.SetActive(false);
            GameUIScript.totalPrize = GameUIScript.totalPrize + 100;
            GiftText.text = "You got 100 gift coin!";
            GiftTextObject.GetComponent<Animation>().Play("reward");
        }

    }

    public void WatchAdsButton()
    {
        Time.timeScale = 1;
        Advertisement.Show("rewardedVideoZone");
        AdsPanel.SetActive(false);
        AudioListener.volume = 1;
        GiftText.text = "You got 2500 gift coin!";
        // Coins are added right after Show is called; nothing here waits for the ad's result.
        GameUIScript.totalPrize = GameUIScript.totalPrize + 2500;
        GiftTextObject.GetComponent<Animation>().Play("reward");
    }

    public void VisibleOnOMotor()
    {
        AnimMotor.SetActive(true);
    }
    public void VisibleOffOMotor()
    {
        AnimMotor.SetActive(false);
    }


}
