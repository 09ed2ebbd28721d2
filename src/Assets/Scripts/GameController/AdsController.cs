/*
 * Decides when banner, interstitial and rewarded video ads may be shown, and shows them through
 * AdsService. Each decision combines a per-type cooldown with the level and remove-ads data read
 * from GameController. Init must run first: it stores the controller and the cooldown lengths,
 * starts every cooldown clock at the current time and initialises AdsService. The full-screen Show
 * methods restart their own cooldown clock, a reward video only once it finishes. They also hide a
 * visible banner while the ad plays and bring it back when the ad reports back.
 */
using UnityEngine;

using HiStudioGames.Ads;
using HiStudioGames.App;
using HiStudioGames.Common;


using BrivaRix.Analytics;
using BrivaRix.Common.Enum;
using System;

namespace BrivaRix.NorteFen
{
    internal sealed class AdsController
    {
        /// <summary>
        /// True between ShowBanner and HideBanner; full-screen ads hide the banner without clearing
        /// this flag, so their callbacks can tell whether to restore it.
        /// </summary>
        internal bool IsBannerShow { get; private set; }
        internal BannerPosition BannerType { get; private set; }

        /// <summary>
        /// While this is true, IsBannerAvailable returns false.
        /// </summary>
        internal bool UIHideBanner { get; set; }

        /// <summary>
        /// Start times of each cooldown; the matching CD property measures elapsed time from these.
        /// </summary>
        private DateTime lastRVOpenTime;
        private DateTime lastStaticOpenTime;
        private DateTime lastBannerHidenTime;


        /// <summary>
        /// Cooldown lengths in seconds, set once by Init.
        /// </summary>
        private int initRVCD;
        private int initStaticCD;
        private int initBannerCD;


        private GameController gameController;

        public AdsController()
        {

        }

        /// <summary>
        /// Seconds left on the reward-video cooldown, with elapsed time rounded up: with initRVCD
        /// 30 and 12.3 s elapsed, 30 - 13 = 17. The value keeps falling below zero after the
        /// cooldown ends, so the checks test &lt;= 0.
        /// </summary>
        internal int RewardVideoCD
        {
            get
            {
                return (int)(initRVCD - Math.Ceiling((DateTime.Now - lastRVOpenTime).TotalSeconds));
            }
        }
        /// <summary>
        /// Same rule for interstitials, counted from the last ShowInterstitial call.
        /// </summary>
        internal int StaticCD
        {
            get
            {
                return (int)(initStaticCD - Math.Ceiling((DateTime.Now - lastStaticOpenTime).TotalSeconds));
            }
        }
        /// <summary>
        /// Same rule for banners, counted from the last HideBanner call.
        /// </summary>
        internal int BannerCD
        {
            get
            {
                return (int)(initBannerCD - Math.Ceiling((DateTime.Now - lastBannerHidenTime).TotalSeconds));
            }
        }

        /// <summary>
        /// Setting all three clocks to now means no interstitial or reward video passes its check
        /// until a full cooldown has passed after Init.
        /// </summary>
        internal void Init(GameController gameController, IAdClient adClient, int initRVCD, int initStaticCD, int initBannerCD)
        {
            this.gameController = gameController;
            this.initRVCD = initRVCD;
            this.initStaticCD = initStaticCD;
            this.initBannerCD = initBannerCD;

            lastStaticOpenTime = DateTime.Now;
            lastBannerHidenTime = DateTime.Now;
            lastRVOpenTime = DateTime.Now;


            AdsService.Init(adClient);
        }

        internal bool IsInterstitialAvailable
        {
            get
            {
                // All four must hold: AdsService has an interstitial ready, the cooldown is over,
                // the player owns no remove-ads item, and the highest level reached is at least
                // the configured start level.
                if (AdsService.IsInterstitialAvailable() && StaticCD <= 0 && gameController.ItemDB[ItemIDType.RemoveAdSign] <= 0 && gameController.GetAdConfig(AdsType.Insert).StartLevelId <= gameController.MaxLevelId)
                {
                    return true;
                }
                return false;
            }
        }

        internal bool IsRewardVideoAvailable
        {
            get
            {
                // Unlike interstitials and banners, reward videos ignore the remove-ads item.
                if (AdsService.IsRewardVideoAvailable() && RewardVideoCD <= 0 && gameController.GetAdConfig(AdsType.Reward).StartLevelId <= gameController.MaxLevelId)
                    return true;
                return false;
            }
        }

        internal bool IsBannerAvailable
        {
            get
            {
                // No cooldown is checked here; it needs no remove-ads item, the start level
                // reached, no UI veto, and a distribution channel other than the one compared
                // against.
                if (gameController.ItemDB[ItemIDType.RemoveAdSign] <= 0 && gameController.GetAdConfig(AdsType.Banner).StartLevelId <= gameController.MaxLevelId && !UIHideBanner && AppService.DistChannels != DistChannels.Amazon)
                {
                    return true;
                }
                return false;
            }

        }
       
        internal void ShowBanner(BannerPosition bannerType)
        {
            IsBannerShow = true;
            BannerType = bannerType;
            AdsService.ShowBanner(bannerType);
        }
        internal void HideBanner()
        {
            IsBannerShow = false;
            // Starts the banner cooldown that BannerCD measures.
            lastBannerHidenTime = DateTime.Now;
            AdsService.HideBanner();
        }

        internal void ShowInterstitial(Action<InterstitialStatus> callback)
        {
            // Only the platform banner is hidden; IsBannerShow stays true so the callback below
            // restores it.
            if (IsBannerShow)
            {
                AdsService.HideBanner();
            }

            // The interstitial cooldown restarts when the show is requested, whatever status the
            // ad later reports.
            lastStaticOpenTime = DateTime.Now;

            AdsService.ShowInterstitial((interstitialStatus) =>
            {
                callback.Invoke(interstitialStatus);

                if (IsBannerShow)
                {
                    AdsService.ShowBanner(BannerPosition.Bottom);
                }
            });
        }

        internal void ShowRewardVideo(Action<RewardVideoStatus> callback)
        {
            if (IsBannerShow)
            {
                AdsService.HideBanner();
            }
            AdsService.ShowRewardVideo((rewardVideoStatus) =>
            {
                // Only a finished video restarts the reward cooldown, so a skipped or failed one
                // leaves the cooldown as it was.
                if (rewardVideoStatus == RewardVideoStatus.Finished)
                {
                    lastRVOpenTime = DateTime.Now;
                }

                // The caller's callback runs before the banner is shown again.
                callback.Invoke(rewardVideoStatus);

                if (IsBannerShow)
                {
                    AdsService.ShowBanner(BannerPosition.Bottom);
                }

            });
        }

    }
}
