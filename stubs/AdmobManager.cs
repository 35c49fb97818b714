// Stand-in for the ad service (AdMob): prints that an interstitial was shown, and plays a reward
// video of a few seconds that rewards the user or, when the player says so, is closed early.
using System.Collections;
using UnityEngine;

public class AdmobManager : MonoBehaviour
{
    public static AdmobManager instance;
    public bool rewardVideoLoaded = true;
    public bool userClosesVideoEarly;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void ShowInterstitial()
    {
        Debug.Log("[ad] interstitial shown");
    }

    public bool IsRewardVideoAdLoaded()
    {
        return rewardVideoLoaded;
    }

    public void ShowRewardVideo()
    {
        MainScreen.instace.isVideoOngoing = true;
        Debug.Log("[ad] reward video playing");
        StartCoroutine(PlayRewardVideo());
    }

    IEnumerator PlayRewardVideo()
    {
        yield return new WaitForSeconds(userClosesVideoEarly ? 1f : 3f);
        if (userClosesVideoEarly)
        {
            Debug.Log("[ad] reward video closed early");
            MainScreen.instace.VideoSkipped();
        }
        else
        {
            Debug.Log("[ad] reward video watched");
            MainScreen.instace.RewardSnakeAndLadderUser();
        }
    }
}
