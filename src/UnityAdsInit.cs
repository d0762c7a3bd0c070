/*
 * Initializes Unity Ads in Awake with the inspector-set UnityAdsId and test mode off when the
 * platform supports ads; otherwise logs a message.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsInit : MonoBehaviour
{
    public string UnityAdsId;

    // Use this for initialization
    void Start()
    {

    }

    void Awake()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(UnityAdsId, false);
        }
        else
            Debug.Log("Platform not supported");
    }
}
