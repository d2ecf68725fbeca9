// Stand-in for the ad plug-in, which cannot be had here: showing an ad only prints that one was
// shown.
using UnityEngine;

public class UnityAdsManager : MonoBehaviour
{
    public static UnityAdsManager _instance;

    void Awake()
    {
        _instance = this;
    }

    public void ShowAd()
    {
        Debug.Log("ad shown");
    }
}
