// Stand-in for the maker's ad service (HiStudioGames.Ads), which cannot be had here: no ad network is
// reached. Ads are ready once a client is handed in, shown ones call back at once, and it keeps
// whether the banner shows.
using System;
using UnityEngine;

namespace HiStudioGames.Ads
{
    public interface IAdClient
    {
    }

    // The ad client that the game's start hands in.
    public sealed class AdClient : IAdClient
    {
    }

    public enum BannerPosition
    {
        Bottom,
    }

    public enum InterstitialStatus
    {
        Closed,
    }

    public enum RewardVideoStatus
    {
        Finished,
    }

    public static class AdsService
    {
        private static IAdClient client;

        public static bool IsBannerShowing { get; private set; }

        public static void Init(IAdClient adClient)
        {
            client = adClient;
        }

        public static bool IsInterstitialAvailable()
        {
            return client != null;
        }

        public static bool IsRewardVideoAvailable()
        {
            return client != null;
        }

        public static void ShowBanner(BannerPosition position)
        {
            IsBannerShowing = true;
            Debug.Log("Ads: banner shown at " + position);
        }

        public static void HideBanner()
        {
            IsBannerShowing = false;
            Debug.Log("Ads: banner hidden");
        }

        public static void ShowInterstitial(Action<InterstitialStatus> callback)
        {
            Debug.Log("Ads: interstitial shown");
            callback(InterstitialStatus.Closed);
        }

        public static void ShowRewardVideo(Action<RewardVideoStatus> callback)
        {
            Debug.Log("Ads: reward video shown");
            callback(RewardVideoStatus.Finished);
        }
    }
}
