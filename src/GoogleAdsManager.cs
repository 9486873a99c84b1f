/*
 * Wraps Google Mobile Ads for a banner, an interstitial and a rewarded video. GameManager.Start
 * requests each of them once. Banner and interstitial requests destroy any previous ad before
 * creating a new one. For rewarded video, ReadyRewardAds stores the shared instance, and
 * RequestRewardAds attaches the event handlers once and loads an ad. ShowRewardAd remembers the
 * RewardType, so that HandleOnAdRewarded can pass it to CommonCanvasManager.GetReward and then
 * load the next ad.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using GoogleMobileAds.Api;


public class GoogleAdsManager : MonoBehaviour
{
    /// <summary>
    /// Ad unit IDs are public fields, so the values set on the component in the scene replace these
    /// initialisers.
    /// </summary>
    public string strBannerID       = "YOUR_BANNER_AD_UNIT_ID";
    public string strInterstitialID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    public string strRewardID       = "YOUR_REWARD_AD_UNIT_ID";

    BannerView AdmobBannerView;
    InterstitialAd AdmobInterstitial;
    RewardBasedVideoAd AdmobReward;

    /// <summary>
    /// The handlers are attached only on the first RequestRewardAds. Attaching them again on each
    /// reload would run HandleOnAdRewarded several times per reward.
    /// </summary>
    bool  bRewardHandleSet    = false;
    bool  bIsLoadingRewardAds = false;
    
    /// <summary>
    /// This is the reward type chosen for the ad being shown, read when the rewarded event arrives.
    /// </summary>
    RewardType reward;

    int   nRequestTime = 0;


    void FixedUpdate()
    {
    }

    public void RequestBanner()
    {
        int nHalfScreenHeight = Screen.height / 2;
        Debug.Log(nHalfScreenHeight);
        // Fixed 320x50 banner at the top left. It is hidden immediately below until ShowBanner is
        // called. A banner from an earlier request is destroyed first.
        if(AdmobBannerView != null)
            DestroyBanner();
        AdmobBannerView = new BannerView(strBannerID, new AdSize(320,50), AdPosition.TopLeft);
        AdRequest.Builder builder = new AdRequest.Builder();
        AdRequest request = builder.Build();
        AdmobBannerView.LoadAd(request);
        HideBanner();
        Debug.Log("RequestBanner");      
    }

    public void ShowBanner()
    {
        Debug.Log("ShowBanner");
        AdmobBannerView.Show();
    }

    public void HideBanner()
    {
        AdmobBannerView.Hide();
    }

    public void DestroyBanner()
    {
        AdmobBannerView.Destroy();
    }

    public void RequestInterstitial()
    {
        // A previous interstitial is destroyed before a new one replaces it, so only the latest
        // instance is kept.
        if(AdmobInterstitial != null)
            DestoryInterstitial();
        AdmobInterstitial = new InterstitialAd(strInterstitialID);
        AdRequest.Builder builder = new AdRequest.Builder();
        AdRequest request = builder.Build();
        AdmobInterstitial.LoadAd(request);
    }

    public void ShowInterstitial()
    { 
        AdmobInterstitial.Show();
    }

    public void DestoryInterstitial()
    {
        AdmobInterstitial.Destroy();
    }

    /// <summary>
    /// Returns whether a rewarded video is loaded. When none is loaded, it starts a new load, so
    /// callers that poll this also trigger loading.
    /// </summary>
    public bool IsLoadRewardAds()
    {
        bool bReadyAddVideo = AdmobReward.IsLoaded();
        
        if(!bReadyAddVideo)
            RequestRewardAds();
        
        return bReadyAddVideo;
    }

    public void ReadyRewardAds()
    {
        // AdmobReward stays null until this runs, so it must precede any other rewarded-video
        // method.
        AdmobReward = RewardBasedVideoAd.Instance;
    }

    public void RequestRewardAds()
    {
        if (!bRewardHandleSet)
        {
            AdmobReward.OnAdRewarded += HandleOnAdRewarded;
            AdmobReward.OnAdFailedToLoad += HandleOnAdFailedToLoad;
            AdmobReward.OnAdLeavingApplication += HandleOnAdRewardLeftApplication;
            AdmobReward.OnAdLoaded += HandleOnRewardVideoLoaded;
            AdmobReward.OnAdOpening += HandleOnAdRewardVideoOpened;
            AdmobReward.OnAdStarted += HandleOnAdRewardVideoStarted;
            AdmobReward.OnAdClosed += HandleOnAdClosed;

            bRewardHandleSet = true;
        }

        AdRequest.Builder builder = new AdRequest.Builder();
        AdRequest request = builder.Build();
        AdmobReward.LoadAd(request, strRewardID);

        bIsLoadingRewardAds = true;
    }

    public void ShowRewardAd(RewardType type)
    {
        // When no ad is loaded, nothing is shown and the stored reward type is left unchanged.
        if (AdmobReward.IsLoaded())
        {
            reward = type;
            AdmobReward.Show();
        }
    }

    public void HandleOnAdRewarded(object sender, Reward args)
    {
        // GameManager is looked up in the scene at event time to reach the common canvas. The next
        // ad is requested right after, so another is loading for later use.
        GameManager         GameMgr    = UnityEngine.Object.FindObjectOfType<GameManager>();
        CommonCanvasManager CommonMgr  = GameMgr.CommonCanvasObj.GetComponent<CommonCanvasManager>();
        CommonMgr.GetReward(reward);
        RequestRewardAds();
    }

    public void HandleOnAdClosed(object sender, EventArgs args) 
    {
    }
    
    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleOnRewardVideoLoaded(object sender, EventArgs args)
    {
    }
    
    public void HandleOnAdRewardVideoOpened(object sender, EventArgs args)
    {
    }

    public void HandleOnAdRewardVideoStarted(object sender, EventArgs args)
    {
    }

    public void HandleOnAdRewardLeftApplication(object Sender, EventArgs args)
    {
    }

}
