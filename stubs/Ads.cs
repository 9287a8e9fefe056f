// Stand-ins for the ad and analytics SDKs (AdMob with its admob.AdSize, Gad, Unity Ads, Umeng):
// each call prints; no ad is ever ready and a rewarded video never rewards, unless a test's own call
// sets adsReady, showResult or rewardState.
using System;
using UnityEngine;
using UnityEngine.Advertisements;

namespace admob
{
    public sealed class AdSize
    {
        public static readonly AdSize BANNER = new AdSize();

        public override string ToString()
        {
            return "BANNER";
        }
    }
}

public enum EGadState
{
    VideoReward,
    VideoError
}

public class AdmobSDK : Singleton<AdmobSDK>
{
    public void RemoveAllBanner()
    {
        Console.WriteLine("[ad] AdmobSDK.RemoveAllBanner");
    }

    public void ShowBanner(admob.AdSize size, int position, int margin, string name)
    {
        Console.WriteLine("[ad] AdmobSDK.ShowBanner {0} {1} {2} {3}", size, position, margin, name);
    }

    public void LoadInterstitial()
    {
        Console.WriteLine("[ad] AdmobSDK.LoadInterstitial");
    }

    public void ShowInterstitial()
    {
        Console.WriteLine("[ad] AdmobSDK.ShowInterstitial");
    }
}

public class GadSDK : Singleton<GadSDK>
{
    public EGadState rewardState = EGadState.VideoError;

    public void ShowBanner2()
    {
        Console.WriteLine("[ad] GadSDK.ShowBanner2");
    }

    public void LoadInterstitialADV2()
    {
        Console.WriteLine("[ad] GadSDK.LoadInterstitialADV2");
    }

    public void ShowInterstitialADV2()
    {
        Console.WriteLine("[ad] GadSDK.ShowInterstitialADV2");
    }

    public void ShowNativeExpressAd()
    {
        Console.WriteLine("[ad] GadSDK.ShowNativeExpressAd");
    }

    public void HideNativeExpressAd()
    {
        Console.WriteLine("[ad] GadSDK.HideNativeExpressAd");
    }

    public void LoadRewardVideoAD(Action<EGadState> callback)
    {
        Console.WriteLine("[ad] GadSDK.LoadRewardVideoAD: " + rewardState);
        callback(rewardState);
    }
}

public class UnityAdsSDK : Singleton<UnityAdsSDK>
{
    public bool adsReady;
    public ShowResult showResult = ShowResult.Failed;

    public bool AdsIsReady()
    {
        Console.WriteLine("[ad] UnityAdsSDK.AdsIsReady: " + adsReady);
        return adsReady;
    }

    public void ShowUnityAds(Action<ShowResult> callback)
    {
        Console.WriteLine("[ad] UnityAdsSDK.ShowUnityAds: " + showResult);
        callback(showResult);
    }
}

public class UmengSDK : Singleton<UmengSDK>
{
    public void StartLevel(string level)
    {
        Console.WriteLine("[analytics] UmengSDK.StartLevel " + level);
    }

    public void FinishLevel(string level)
    {
        Console.WriteLine("[analytics] UmengSDK.FinishLevel " + level);
    }

    public void FailLevel(string level)
    {
        Console.WriteLine("[analytics] UmengSDK.FailLevel " + level);
    }
}
