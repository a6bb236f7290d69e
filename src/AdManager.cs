using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Monetization;

public class AdManager : MonoBehaviour
{
    [SerializeField]
    private StatsInitializer statsInitializer;

    [SerializeField]
    private int adRewardPoints = 5;

    // Use this one for Android
    private string gameId = "YOUR_ANDROID_GAME_ID";

    private string placementId = "rewardedVideo";
    private bool testMode = true;

    void Start()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            gameId = "YOUR_ANDROID_GAME_ID";
        }

        Monetization.Initialize(gameId, testMode);
    }

    public void PlayAd()
    {
        StartCoroutine(WaitForAd());
    }

    // This is a coroutine
    IEnumerator WaitForAd()
    {
        // It will wait to play the ad until the ad service is initialized
        while(!Monetization.IsReady(placementId))
        {
            // Checks once per frame, so waiting never blocks the game; there is no time limit.
            yield return null;
        }

        // This will store the ad; the ad must be of type 'ShowAdPlacementContent'
        ShowAdPlacementContent ad = Monetization.GetPlacementContent(placementId) as ShowAdPlacementContent;

        // If the ad service is initialized and the ad exists
        if (ad != null)
        {
            // Then the ad plays (the method 'AdFinished' is passed as a variable)
            ad.Show(AdFinished);
        }
    }

    private void AdFinished(ShowResult result)
    {
        // Only a video watched to the end pays out; skipped or failed results grant nothing.
        if (result == ShowResult.Finished)
        {
            int currPoints = PlayerPrefs.GetInt("Points");
            // A missing key reads as 0; e.g. 12 points plus the default reward of 5 saves 17.
            PlayerPrefs.SetInt("Points", currPoints + adRewardPoints);
            statsInitializer.RefreshPoints();
        }
    }
}
