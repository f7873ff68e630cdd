using System;
using UnityEngine.UI;
using UnityEngine;
using GoogleMobileAds.Api;

public class ADbutton : MonoBehaviour {
    private RewardBasedVideoAd rewardBasedVideo;
    
    public void Awake() {
        string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
		RequestRewardBasedVideo();
    }

    public void Click() {
		// Clicks before a video has loaded do nothing.
		if (rewardBasedVideo.IsLoaded()) {
			rewardBasedVideo.Show();
        }
	}

    private void RequestRewardBasedVideo() {
		string adUnitId = "YOUR_ADMOB_REWARDED_AD_UNIT_ID";
		AdRequest request = new AdRequest.Builder().Build();
		rewardBasedVideo.LoadAd(request, adUnitId);
	}

    /// <summary>
    /// Adds 100 coins straight to PlayerPrefs, disables the button and requests the next video. It
    /// becomes clickable again only when OnAdLoaded next fires.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args) {
		PlayerPrefs.SetFloat("Coins", PlayerPrefs.GetFloat("Coins") + 100);
        PlayerPrefs.SetInt("AW", 1);
		gameObject.GetComponent<Button>().interactable = false;
		RequestRewardBasedVideo();
	}

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args) {
		gameObject.GetComponent<Button>().interactable = true;
	}

    // The video outlives the menu: a destroyed button takes its handlers off, so one video pays once.
    void OnDestroy() {
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
    }

}
