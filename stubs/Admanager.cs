// Stand-in for the ad service: no ad network is reached; each call only logs which ad would show.
using UnityEngine;

public class Admanager : MonoBehaviour
{
    public static Admanager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ShowAD()
    {
        Debug.Log("ad: ShowAD");
    }

    public void ShowPauseAD()
    {
        Debug.Log("ad: ShowPauseAD");
    }

    public void ShowInterstitial()
    {
        Debug.Log("ad: ShowInterstitial");
    }
}
