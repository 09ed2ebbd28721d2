/*
 * Drives a GameController end to end on the shipped settings, one fact for each area, from app
 * params and levels through items, ads, purchases, rewards, notifications, audio, privacy and
 * sign-in. Each test starts from Game.Reset and Game.Start. Many tests call Game.Start again
 * partway through, to prove a value was kept in PlayerPrefs and not only in memory. Results are
 * read from the controller, from the services' static state and from text captured by Game.Log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BrivaRix.Common.Enum;
using BrivaRix.NorteFen;
using HiStudioGames.Ads;
using HiStudioGames.App;
using HiStudioGames.Common;
using HiStudioGames.IAP;
using HiStudioGames.Notification;
using UnityEngine;
using Xunit;

namespace BrivaRix.Tests
{
    public class GameControllerTests
    {
        /// <summary>
        /// Seeds the saved MaxCurrentLevel before Start, so each test chooses the progress the game
        /// opens with; the default of 1 means a player on the first level.
        /// </summary>
        private static GameController NewGame(int maxLevel = 1)
        {
            Game.Reset();
            PlayerPrefs.SetInt("MaxCurrentLevel", maxLevel);
            return Game.Start();
        }

        [Fact]
        public void AppParamsLandWhereTheyBelong()
        {
            GameController game = NewGame();
            AppParamsController config = game.GetGameConfigController();
            Assert.Equal("BgMusic_BrivaRix", config.BgMusicKey);
            Assert.Equal("Logo_BrivaRix", config.LogoKey);
            Assert.Equal("Bg_Default", game.GameBgImg);
            Assert.Equal("1", game.GetGameUIType);
            Assert.Equal(10, config.DailyAdRShowMaxLimite);
            Assert.Equal(20, game.GetRewardAdRewardCount);
            Assert.Equal(150, game.ItemCost(ItemIDType.prop3));
            // Item number 5 has no name and no price; its cost reads 0 instead of failing.
            Assert.Equal(0, game.ItemCost((ItemIDType)5));
            Assert.Equal(4, game.GetAdConfig(AdsType.Insert).StartLevelId);
            Assert.Equal(60, game.GetAdConfig(AdsType.Insert).Cd);
            Assert.Equal("1|2", game.GetOpenItemConfigString);
            Assert.Equal("3|7", game.GetExtraFullNumberString);
            Assert.Equal("3_5", game.GetRateConfig);
            Assert.Equal("https://example.com/brivarix/privacy", game.PrivacyPolicyURL);
        }

        [Fact]
        public void LevelCatalogueLinksPacksChaptersAndLevels()
        {
            GameController game = NewGame();
            // Level 6 is subject 300006, and its chapter runs from 300005 to 300008, so
            // GetChapter, MinLevel and MaxLevel must agree on the same rows.
            Assert.Equal(12, game.LevelList.Count);
            LevelData level = game.GetLevel(6);
            Assert.Equal(300006, level.SubjectId);
            Chapter chapter = game.GetChapter(level);
            Assert.Contains(level, chapter.LevelDataList);
            Assert.Equal(300005, chapter.MinLevel.SubjectId);
            Assert.Equal(300008, chapter.MaxLevel.SubjectId);
            Pack pack = game.GetPack(chapter);
            // The single pack must be the very object GetPack returns, holding the chapters in
            // ChapterList order.
            Assert.Same(game.PackList.Single(), pack);
            Assert.Equal(game.ChapterList, pack.ChapterDataList);
            RewardItem reward = chapter.ChapterInfo.RewardItemList[1];
            Assert.Equal(new[] { 1, 1 }, new[] { reward.ItemId, reward.Count });
        }

        [Fact]
        public void PlayingALevelKeepsItsPlayData()
        {
            GameController game = NewGame();
            // Saved before EnterGamePlay, because the play controller copies the play data through
            // GetPlayData when the level starts.
            game.SavePlayData("board of level 3");
            Assert.Contains("Playing level 3", Game.Log(() => game.EnterGamePlay(3)));
            Assert.Equal(3, game.CurrentLevelId);
            // Clearing the controller's copy before pausing proves that PauseGame hands back the
            // play controller's own copy.
            game.ClearPlayData();
            game.PauseGame();
            Assert.Equal("board of level 3", game.GetPlayData());
            // EndGame empties both copies, and the Save after it must not bring the board back.
            game.EndGame();
            game.Save();
            Assert.Equal(string.Empty, game.GetPlayData());
        }

        [Fact]
        public void CompletingLevelsMovesOnUntilClearance()
        {
            GameController game = NewGame();
            // A new player on level 1 has no banner; completing level 1 brings it up at once.
            Assert.False(AdsService.IsBannerShowing);
            game.LevelCompleted(1);
            Assert.True(AdsService.IsBannerShowing);
            // The current level follows the last completion, 3, to 4. The highest reached stays at
            // 8 and is saved, and a restart resumes at 4.
            game.LevelCompleted(7);
            game.LevelCompleted(3);
            Assert.Equal(new[] { 4, 8, 8 }, new[] { game.CurrentLevelId, game.MaxLevelId, PlayerPrefs.GetInt("MaxCurrentLevel") });
            Assert.Equal(4, Game.Start().CurrentLevelId);

            // Level 12 is the last of twelve, so completing it marks clearance and sets ComingSoon
            // to 1.
            game.LevelCompleted(12);
            Assert.True(game.IsClearance());
            Assert.Equal(1, PlayerPrefs.GetInt("ComingSoon"));

            // Replaying 5 after clearance moves on to 6 and resets ComingSoon to 0, which survives
            // a restart. Clearing 12 again leaves the current level at 12 and sets ComingSoon to
            // 2.
            game.LevelCompleted(5);
            Assert.Equal(new[] { 6, 0 }, new[] { game.CurrentLevelId, PlayerPrefs.GetInt("ComingSoon") });
            Assert.Equal(6, Game.Start().CurrentLevelId);
            game.LevelCompleted(12);
            Assert.Equal(new[] { 12, 2 }, new[] { game.CurrentLevelId, PlayerPrefs.GetInt("ComingSoon") });
            Assert.Equal(300, game.GetLevelReward(12).Single()[ItemIDType.Currency]);
        }

        [Fact]
        public void BuyingPaysThePriceInGoldAndRefusesWhenShort()
        {
            GameController game = NewGame();
            // A new install holds 200 gold and 3 prop1, so 2 prop1 cost 100 each: 0 gold and 5
            // prop1 are left, and the next purchase is refused.
            Assert.True(game.BuyItem(ItemIDType.prop1, 2));
            Assert.Equal(new[] { 0, 5 }, new[] { game.ItemCount(ItemIDType.Gold), game.ItemCount(ItemIDType.prop1) });
            Assert.False(game.BuyItem(ItemIDType.prop1, 1));
            Assert.Equal(5, game.ItemCount(ItemIDType.prop1));
            // Assert.Throws passes only when the thrown type is exactly Exception, not a subclass.
            Assert.Throws<Exception>(() => game.BuyItem(ItemIDType.Gold, 1));
            Assert.Throws<Exception>(() => game.BuyItem((ItemIDType)5, 1));
        }

        [Fact]
        public void UsingAndAddingItemsIsCountedSentAndSaved()
        {
            GameController game = NewGame();
            // Using 2 of the starting 3 logs 1 left; a second use of 2 is refused.
            Assert.Contains("GTA used_item item_id=1 count=2 left=1", Game.Log(() => Assert.True(game.UseItem(ItemIDType.prop1, 2))));
            Assert.False(game.UseItem(ItemIDType.prop1, 2));
            // 1 plus 4 gives 5, and that count lands in the saved PlayerData JSON under the item's
            // enum name.
            game.AddItem(ItemIDType.prop1, 4);
            Assert.Equal(5, game.ItemDB[ItemIDType.prop1]);
            Assert.Contains("\"prop1\":5", PlayerPrefs.GetString("PlayerData"));
        }

        [Fact]
        public void BannerShowsUnlessSomethingKeepsItAway()
        {
            // Level 1 shows no banner; level 2 shows one with a height of 150.
            Assert.False(NewGame().IsBannerShow);
            GameController game = NewGame(2);
            Assert.True(game.IsBannerShow);
            Assert.Equal(150, game.BannerHeight);

            // UIHideBanner takes effect at ResetBanner. The Amazon channel makes IsBannerShow
            // false without a reset, and back on GooglePlay a reset shows the banner again.
            game.UIHideBanner = true;
            game.ResetBanner();
            Assert.False(AdsService.IsBannerShowing);
            game.UIHideBanner = false;
            AppService.DistChannels = DistChannels.Amazon;
            Assert.False(game.IsBannerShow);
            AppService.DistChannels = DistChannels.GooglePlay;
            game.ResetBanner();
            Assert.True(AdsService.IsBannerShowing);

            // Gaining RemoveAds hides the banner at once, with no ResetBanner call.
            game.AddItem(ItemIDType.RemoveAds, 1);
            Assert.False(AdsService.IsBannerShowing);
        }

        [Fact]
        public void AnAdHidesTheBannerAndBringsItBack()
        {
            GameController game = NewGame(2);
            var bannerDuringAds = new List<bool>();
            // The ad service calls back before returning, so each callback reads the banner while
            // the ad is up: hidden during both ads and shown again after.
            game.ShowInterstitial(status => bannerDuringAds.Add(AdsService.IsBannerShowing));
            Assert.True(AdsService.IsBannerShowing);
            game.ShowRewardVideo(status => bannerDuringAds.Add(AdsService.IsBannerShowing));
            Assert.True(AdsService.IsBannerShowing);
            Assert.Equal(new[] { false, false }, bannerDuringAds);
        }

        [Fact]
        public void AdsWaitForCooldownStartLevelAndRemoveAds()
        {
            GameController game = NewGame(3);
            Assert.Equal(new[] { 30, 60, 30 }, new[] { game.RV_AD_CD, game.STATIC_AD_CD, game.B_AD_CD });
            var ads = new AdsController();
            ads.Init(game, new AdClient(), 2, 0, 0);
            // At level 3 there is no interstitial. Completing 3 reaches level 4, the Insert start
            // level, and makes one available; RemoveAds withdraws it.
            Assert.False(ads.IsInterstitialAvailable);
            game.LevelCompleted(3);
            Assert.True(ads.IsInterstitialAvailable);
            game.AddItem(ItemIDType.RemoveAds, 1);
            Assert.False(ads.IsInterstitialAvailable);

            ads.Init(game, new AdClient(), 2, 2, 0);
            // After this Init, the reward video becomes available only after a wait of just over a
            // second, and showing one makes it unavailable again.
            Assert.False(ads.IsRewardVideoAvailable);
            Thread.Sleep(1100);
            Assert.True(ads.IsRewardVideoAvailable);
            ads.ShowRewardVideo(status => { });
            Assert.False(ads.IsRewardVideoAvailable);
            // Using up RemoveAds brings the interstitial back, and showing one withholds the next.
            game.UseItem(ItemIDType.RemoveAds, 1);
            Assert.True(ads.IsInterstitialAvailable);
            ads.ShowInterstitial(status => { });
            Assert.False(ads.IsInterstitialAvailable);
        }

        [Fact]
        public void PurchasesGiveThePackAndARefusedOneNothing()
        {
            GameController game = NewGame();
            var answers = new List<string>();
            // By default the store answers unpaid: gold stays at 200, and the callback gets False
            // with an empty key.
            game.Purchase("brivarix.gold300", (success, key) => answers.Add(success + " " + key));
            Assert.Equal(200, game.ItemCount(ItemIDType.Gold));

            IAPService.PurchaseAnswer = PurchaseResult.Success;
            // A paid gold300 takes gold from 200 to 500 and grants no RemoveAds.
            game.Purchase("brivarix.gold300", (success, key) => answers.Add(success + " " + key));
            Assert.Equal(new[] { 500, 0 }, new[] { game.ItemCount(ItemIDType.Gold), game.ItemCount(ItemIDType.RemoveAds) });
            // The starter pack is the one-time offer. Buying it adds 500 gold and RemoveAds, marks
            // it bought and ends the offer.
            Assert.Equal("brivarix.starter", game.GetOnceIAPRecommend().iap_key);
            game.Purchase("brivarix.starter", (success, key) => answers.Add(success + " " + key));
            Assert.Equal(new[] { 1000, 1 }, new[] { game.ItemCount(ItemIDType.Gold), game.ItemCount(ItemIDType.RemoveAds) });
            Assert.True(game.CheckOnceIAPSaved("brivarix.starter"));
            Assert.Null(game.GetOnceIAPRecommend());
            // Buying removeads while holding it leaves the count at 1. Its callback records
            // nothing, so three answers are expected.
            game.Purchase("brivarix.removeads", (success, key) => { });
            Assert.Equal(1, game.ItemCount(ItemIDType.RemoveAds));
            Assert.Equal(new[] { "False ", "True brivarix.gold300", "True brivarix.starter" }, answers);
        }

        [Fact]
        public void OnMainlandAGoldPackGivesNoRemoveAds()
        {
            Game.Reset();
            // Set after Reset, which puts GooglePlay back, and before Start.
            AppService.DistChannels = DistChannels.Mainland;
            GameController game = Game.Start();
            IAPService.PurchaseAnswer = PurchaseResult.Success;
            // On Mainland the starter pack adds 500 gold, taking it from 200 to 700, but no
            // RemoveAds; the removeads pack still grants it.
            game.Purchase("brivarix.starter", (success, key) => { });
            Assert.Equal(new[] { 700, 0 }, new[] { game.ItemCount(ItemIDType.Gold), game.ItemCount(ItemIDType.RemoveAds) });
            game.Purchase("brivarix.removeads", (success, key) => { });
            Assert.Equal(1, game.ItemCount(ItemIDType.RemoveAds));
        }

        [Fact]
        public void RestoreGivesRemoveAdsAndMarksOneTimePacks()
        {
            GameController game = NewGame();
            var results = new List<RestoreResult>();
            RestoreData restored = null;
            // With nothing to restore, the result is NoPurchased and no RemoveAds is granted.
            game.Restore(results.Add, data => restored = data);
            Assert.Equal(0, game.ItemCount(ItemIDType.RemoveAds));

            // Once the store reports the starter key, restore succeeds and passes the key on. It
            // grants RemoveAds and marks the pack bought, but adds no gold, which stays at 200.
            IAPService.RestoreAnswer.Add("brivarix.starter");
            game.Restore(results.Add, data => restored = data);
            Assert.Equal(new[] { RestoreResult.NoPurchased, RestoreResult.Success }, results);
            Assert.Equal("brivarix.starter", restored.IAPKeys.Single());
            Assert.Equal(new[] { 200, 1 }, new[] { game.ItemCount(ItemIDType.Gold), game.ItemCount(ItemIDType.RemoveAds) });
            Assert.True(game.CheckOnceIAPSaved("brivarix.starter"));
        }

        [Fact]
        public void DailyRewardOpensOnceIn24Hours()
        {
            GameController game = NewGame();
            // The first claim offers three packages of 35, 40 or 45 gold. Opening them adds their
            // sum to the 200, and no new offer comes within 24 hours.
            List<Dictionary<ItemIDType, int>> packages = game.GetDailyReward();
            Assert.Equal(3, packages.Count);
            Assert.All(packages, package => Assert.Contains(package[ItemIDType.Gold], new[] { 35, 40, 45 }));
            packages.ForEach(game.OpenRewardPackage);
            Assert.Equal(200 + packages.Sum(package => package[ItemIDType.Gold]), game.ItemCount(ItemIDType.Gold));
            Assert.Null(game.GetDailyReward());

            // Gold is cut to 100 and saved; a restart still finds the claim too recent, so its
            // time was kept.
            game.UseItem(ItemIDType.Gold, game.ItemCount(ItemIDType.Gold) - 100);
            game.Save();
            Assert.Null(Game.Start().GetDailyReward());
            // Backdating the claim by 25 hours opens a new offer, whose packages hold 25 or 30
            // gold.
            PlayerPrefs.SetString("DailyLastDT", DateTime.UtcNow.AddHours(-25).ToString());
            game = Game.Start();
            Assert.All(game.GetDailyReward(), package => Assert.Contains(package[ItemIDType.Gold], new[] { 25, 30 }));

            // MaxRewardLevelId only rises: setting 3 after 5 leaves 5.
            game.MaxRewardLevelId = 5;
            game.MaxRewardLevelId = 3;
            Assert.Equal(5, game.MaxRewardLevelId);
        }

        [Fact]
        public void NotificationsRemindAt19OnDays1To15UntilSwitchedOff()
        {
            GameController game = NewGame();
            // A new install has notifications on. Start lays five of them, at 19:00 on days 1, 3,
            // 6, 10 and 15 from today, each with one of two title and message pairs.
            Assert.True(game.IsNotificationEnable);
            Assert.Equal(new[] { 1, 3, 6, 10, 15 }.Select(day => DateTime.Today.AddDays(day).AddHours(19)),
                LocalNotifyServices.Scheduled.OrderBy(n => n.Id).Select(n => n.FireDate));
            Assert.All(LocalNotifyServices.Scheduled, n => Assert.Contains(n.Title + "|" + n.Message, new[]
            {
                "Your puzzle is waiting|Come back and finish today's level!",
                "Free gold inside|Open the game to collect your daily reward!"
            }));

            // Switching off clears them, and a restart lays none; switching on lays all five
            // again.
            game.IsNotificationEnable = false;
            Assert.Empty(LocalNotifyServices.Scheduled);
            Game.Start();
            Assert.Empty(LocalNotifyServices.Scheduled);
            game.IsNotificationEnable = true;
            Assert.Equal(5, LocalNotifyServices.Scheduled.Count);

            Assert.Contains("GTA open_by_notification title= source=1003", Game.Log(() => new NotificationController().OpenViaNotify("1003", true)));
        }

        [Fact]
        public void MusicAndSoundSwitchAndAreKept()
        {
            GameController game = NewGame();
            string log = Game.Log(() =>
            {
                game.IsMusicEnable = false;
                game.IsSoundEnable = false;
                game.Save();
                Game.Start();
            });
            // Splitting on a message gives one piece more than the number of times it appears.
            // Both messages appear twice, once from the switch and once from the restart that
            // reads the saved setting.
            Assert.Equal(2, log.Split("BgMusic stopped, playing: False").Length - 1);
            Assert.Equal(2, log.Split("Sound muted: True").Length - 1);
            // Switching both back on plays the music from its BGMusic path and unmutes the sound.
            log = Game.Log(() => game.IsMusicEnable = game.IsSoundEnable = true);
            Assert.Contains("BgMusic BGMusic/BgMusic_BrivaRix playing: True", log);
            Assert.Contains("Sound muted: False", log);
        }

        [Fact]
        public void PrivacyChoiceIsKept()
        {
            GameController game = NewGame();
            var isEU = new List<bool>();
            // The country answer comes from the settings' IsEU, true in the shipped file, and
            // UserIPIsEU keeps the same value.
            game.RequestIPCountry(isEU.Add);
            Assert.Equal(new[] { true, true }, new[] { game.UserIPIsEU, isEU.Single() });
            Assert.False(game.IsUserSetGdpr);
            // The choice counts as user-set only after SetGdprOpen, and a restart reads both flags
            // back.
            game.SetGdprOpen(true, true);
            Assert.True(Game.Start().IsGdprOpen && game.IsUserSetGdpr);
        }

        [Fact]
        public void FacebookSignsInAndOut()
        {
            GameController game = NewGame();
            bool signedIn = false;
            // Sign-in shows the loading view and answers at once, so the callback already sees the
            // player signed in.
            Assert.Contains("UI show LoadingUI", Game.Log(() => game.FacebookLogIn(result => signedIn = game.IsFacebookLoggedIn)));
            Assert.True(signedIn);
            Assert.False(game.FacebookIsBusing());
            game.FacebookLogOut(() => signedIn = game.IsFacebookLoggedIn);
            Assert.False(signedIn);
            Assert.Equal(300, game.GetFacebookLoginReward()[ItemIDType.Currency]);
        }

        [Fact]
        public void SupportCallsBackAndRatingOpens()
        {
            GameController game = NewGame();
            bool closed = false;
            // The support page closes before returning, so the callback has run by the next line.
            Assert.Contains("Support page opened", Game.Log(() => game.ContactUs(() => closed = true)));
            Assert.True(closed);
            Assert.Contains("Store rating page opened", Game.Log(game.GotoRate));
        }

        [Fact]
        public void AppInfoViewsAndTodaysStarts()
        {
            GameController game = NewGame();
            Assert.Contains("UI show ShopUI", Game.Log(() => game.ShowGameViewUI("ShopUI")));
            Assert.Equal("v1.0.0", game.AppVersion);
            Assert.Equal("BrivaRix", game.GetAppId);
            // The level data path is built from the app id, and the logo and music paths put a
            // folder before the param keys checked in the first test.
            Assert.Equal("ConfigData/GameLevel_BrivaRix", game.GameDataPath);
            Assert.Equal("Logo/Logo_BrivaRix", game.GameLogo);
            Assert.Equal("BGMusic/BgMusic_BrivaRix", game.GameBgMusic);

            // Each start adds one to today's opens, 1 and then 2; dating the last open to
            // yesterday starts the count again at 1.
            Assert.Equal(1, game.GetAppTodayOpenTimes);
            Assert.Equal(2, Game.Start().GetAppTodayOpenTimes);
            PlayerPrefs.SetString("LastOpenDate", DateTime.Now.Date.AddDays(-1).ToString());
            Assert.Equal(1, Game.Start().GetAppTodayOpenTimes);
        }
    }
}
