/*
 * Acts as the central game hub. Init builds the config, level-data, economy, notification, IAP,
 * ads, social and reward helpers in a fixed order. It restores progress and inventory from
 * PlayerPrefs, hands itself to the play and view controllers, and then shows the start screen.
 * After that, most members forward to those helpers, while level progress, audio switches, the
 * daily open count and the serialized inventory are read and written here as PlayerPrefs keys.
 * Level completion, item grants and SDK start all end in ResetBanner, so the banner and every
 * view's banner state stay in step. Init must run before most other members, which dereference
 * helpers it creates.
 */
using System;
using System.Collections.Generic;
using BrivaRix.Analytics;
using BrivaRix.Common;
using BrivaRix.Common.Enum;
using BrivaRix.Common.Interface;
using BrivaRix.UIFramework;
using Facebook.Unity;
using Newtonsoft.Json;
using HiStudioGames.Ads;
using HiStudioGames.App;
using HiStudioGames.Facebook;
using HiStudioGames.IAP;
using HiStudioGames.WebView;
using BrivaRix.Common.Helper;
using UnityEngine;

namespace BrivaRix.NorteFen
{
    public class GameController : IGameController
    {
        /// <summary>
        /// Highest level number. The 300 default is replaced in Init by the count of loaded levels,
        /// and LevelCompleted treats it as the last playable level.
        /// </summary>
        private int MAX_LEVEL_ID = 300;

        /// <summary>
        /// Launch count for the current calendar day, recomputed and saved in Init.
        /// </summary>
        private int TodayOpenTimes;

        //banner ad CD
        public int B_AD_CD = 30;

        //video reward ad CD
        public int RV_AD_CD = 30;

        //insert ad cd
        public int STATIC_AD_CD = 30;

        public int STATIC_AD_MIN_LEVEL = 8;

        private int BANNER_AD_LEVEL = -1;

        private string PrivacyPolicy;

        private string LastOpenDate = String.Empty;

        private IPlayController playController;

        private IGameViewController gameViewController;

        private AdsController adsController;

        private EconomyController economyController;

        private IAPController iapController;
        private RewardController rewardController;

        private AppParamsController appParamsController;

        private NotificationController notificationController;
        private GameDataController gameDataController;

        /// <summary>
        /// Ad backend passed in from outside and handed to AdsController in BaseSDKInit.
        /// </summary>
        private IAdClient adClient;

        /// <summary>
        /// Only stores the collaborators; nothing is built until Init is called.
        /// </summary>
        public GameController(IPlayController playController, IGameViewController gameViewController, IAdClient adClient)
        {
            this.playController = playController;
            this.gameViewController = gameViewController;
            this.adClient = adClient;
        }

        public void Init()
        {
            SpecialRecommonUIHasOpen = false;
            // Config must load first, because the ad cooldowns, item prices and initial item
            // counts read below all come from it.
            appParamsController = new AppParamsController();
            appParamsController.Init();

            gameDataController = new GameDataController();
            // The level data path is built from the app id, so each app id loads its own level
            // table.
            gameDataController.Init(GameDataPath);

            // The level limit follows the data: with 250 level rows, MAX_LEVEL_ID becomes 250.
            MAX_LEVEL_ID = gameDataController.LevelList.Count;

            // Cooldowns must be read here, before BaseSDKInit passes them to AdsController.
            RV_AD_CD = GetAdConfig(AdsType.Reward).Cd;
            STATIC_AD_CD = GetAdConfig(AdsType.Insert).Cd;
            B_AD_CD = GetAdConfig(AdsType.Banner).Cd;

            // Both progress values default to level 1 on a fresh install.
            MaxLevelId = PlayerPrefs.GetInt("MaxCurrentLevel", 1);
            CurrentLevelId = PlayerPrefs.GetInt("CurrentLevel", 1);
            TodayOpenTimes = PlayerPrefs.GetInt("TodayOpenTimes", 1);
            // A new day resets the counter. If the saved date is not today, the count restarts at
            // 0 and the increment below saves 1; on the same day a stored 3 becomes 4. With no
            // saved date, the DateTime.MinValue default never equals today, so the first launch
            // also yields 1.
            if (DateTime.Compare(DateTime.Parse(PlayerPrefs.GetString("LastOpenDate", DateTime.MinValue.ToString())), DateTime.Now.Date) != 0)
            {
                TodayOpenTimes = 0;
            }
            // Date and count are written back at once, so a later launch on the same day sees
            // today's date.
            PlayerPrefs.SetString("LastOpenDate", DateTime.Now.Date.ToString());
            PlayerPrefs.SetInt("TodayOpenTimes", ++TodayOpenTimes);



            string playerData = PlayerPrefs.GetString("PlayerData");
            Dictionary<ItemIDType, int> ItemDB;
            // Price table per configured item type; if the config repeats a type, the later
            // entry's price wins.
            Dictionary<ItemIDType, int> ItemValue = new Dictionary<ItemIDType, int>();

            for (int i = 0; i < appParamsController.GameItemConfigList.Count; i++)
            {
                ItemValue[appParamsController.GameItemConfigList[i].ItemIDType] = appParamsController.GameItemConfigList[i].initialParice;
            }

            // A saved inventory is used as is; the config's initial counts apply only when no
            // inventory has been saved yet.
            if (!String.IsNullOrEmpty(playerData))
            {
                ItemDB = JsonConvert.DeserializeObject<Dictionary<ItemIDType, int>>(playerData);
            }
            else
            {

                // A fresh inventory starts with these seven types at zero. Each config entry's
                // InitialCount is then added, so a type listed twice in the config receives both
                // counts.
                ItemDB = new Dictionary<ItemIDType, int>
                {
                    {ItemIDType.Currency, 0},
                    {ItemIDType.prop2, 0},
                    {ItemIDType.prop4, 0},
                    {ItemIDType.prop7, 0},
                    {ItemIDType.prop1, 0},
                    {ItemIDType.prop3, 0},
                    {ItemIDType.prop8, 0}
                };
                for (int i = 0; i < appParamsController.GameItemConfigList.Count; i++)
                {

                    if (ItemDB.ContainsKey(appParamsController.GameItemConfigList[i].ItemIDType))
                    {
                        ItemDB[appParamsController.GameItemConfigList[i].ItemIDType] =
                            ItemDB[appParamsController.GameItemConfigList[i].ItemIDType]
                            + appParamsController.GameItemConfigList[i].InitialCount;
                    }
                    else
                    {
                        ItemDB.Add(appParamsController.GameItemConfigList[i].ItemIDType,
                            appParamsController.GameItemConfigList[i].InitialCount);
                    }
                }

                // Audio is switched on only on a fresh start, because the PlayerPrefs flags read
                // as false while unset.
                IsMusicEnable = true;
                IsSoundEnable = true;
            }

            // From here the economy controller holds the inventory; ItemDB and Save read it back
            // through that controller.
            economyController = new EconomyController();
            economyController.Init(ItemDB, ItemValue);
            notificationController = new NotificationController();
            notificationController.Init();
            // SDK start needs the cooldowns read above; LocalDBInit then applies the stored music
            // and sound switches.
            BaseSDKInit();
            LocalDBInit();


            // The play and view controllers receive this instance only after every helper exists,
            // and the start screen is shown last.
            playController.Init(this);
            gameViewController.Init(this);

            gameViewController.Show("StartUI");
        }

        /// <summary>
        /// Creates the IAP, ads, social and reward helpers and requests remote params. ResetBanner
        /// comes last because it needs adsController to exist.
        /// </summary>
        private void BaseSDKInit()
        {

            iapController = new IAPController();
            iapController.Init(this);

            ApiUtils.RequestParams();

            adsController = new AdsController();
            adsController.Init(this, adClient, RV_AD_CD, STATIC_AD_CD, B_AD_CD);

            FacebookService.Init(null, true);
            GTAController.Init(this);

            rewardController = new RewardController();
            rewardController.Init(this);

            ResetBanner();
        }


        private void LocalDBInit()
        {

            // Applies the persisted audio switches to AudioManager.
            SetMusic();
            SetSound();
        }

        //当前关卡编号
        public int CurrentLevelId { get; private set; }
        /// <summary>
        /// Highest level reached, loaded from MaxCurrentLevel in Init; during play, only the
        /// pre-clearance branch of LevelCompleted raises it.
        /// </summary>
        public int MaxLevelId { get; private set; }

        /// <summary>
        /// 保存游玩的数据
        /// </summary>
        /// <param name="playData"></param>
        public void SavePlayData(string playData)
        {
            // The play state string is stored as given and flushed to disk immediately.
            PlayerPrefs.SetString("CurrentLevelData", playData);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// 获得现在游玩的数据
        /// </summary>
        /// <returns></returns>
        public string GetPlayData()
        {
            return PlayerPrefs.GetString("CurrentLevelData");
        }

        /// <summary>
        /// 清空现在游玩的数据
        /// </summary>
        public void ClearPlayData()
        {
            // Not flushed here; the empty value reaches disk on the next PlayerPrefs.Save.
            PlayerPrefs.SetString("CurrentLevelData", String.Empty);
        }

        public bool IsClearance()
        {
            // The flag stays 0 until the last level is first completed; an unset key reads as
            // false.
            return System.Convert.ToBoolean(PlayerPrefs.GetInt("GameClearance"));
        }
        /// <summary>
        /// 关卡完成
        /// </summary>
        /// <param name="levelId"></param>
        public void LevelCompleted(int levelId)
        {
            // Two regimes. Before clearance, progress advances and MaxLevelId rises. After
            // clearance, the player replays, and the ComingSoon key records whether a next level
            // exists.
            if (!IsClearance())
            {
                // Example with 300 levels: completing 299 sets the current level to 300 and raises
                // the max; completing 300 leaves the current level at 300 and marks the game
                // cleared.
                if (levelId < MAX_LEVEL_ID)
                {
                    CurrentLevelId = levelId + 1;
                    PlayerPrefs.SetInt("CurrentLevel", CurrentLevelId);
                    if (CurrentLevelId > MaxLevelId)
                    {
                        MaxLevelId = CurrentLevelId;
                        PlayerPrefs.SetInt("MaxCurrentLevel", CurrentLevelId);
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("ComingSoon", 1);
                    PlayerPrefs.SetInt("GameClearance", 1);
                }
            }
            else
            {
                // Replay example with 300 levels: completing 120 moves to 121 with ComingSoon 0;
                // completing 300 gives 301, which is clamped back to 300 with ComingSoon 2.
                CurrentLevelId = levelId + 1;
                if (CurrentLevelId <= MAX_LEVEL_ID)
                {
                    PlayerPrefs.SetInt("ComingSoon", 0);
                }
                else
                {
                    CurrentLevelId = MAX_LEVEL_ID;
                    PlayerPrefs.SetInt("ComingSoon", 2);
                }
                PlayerPrefs.SetInt("CurrentLevel", CurrentLevelId);
                // After clearance, the stored max is pinned to the last level.
                PlayerPrefs.SetInt("MaxCurrentLevel", MAX_LEVEL_ID);
            }
            // The banner is re-evaluated after every completion.
            ResetBanner();
        }

        /// <summary>
        /// 获得游戏关卡的奖励道具列表
        /// </summary>
        /// <param name="levelId"></param>
        /// <returns></returns>
        public List<Dictionary<ItemIDType, int>> GetLevelReward(int levelId)
        {
            // The reward is fixed at one dictionary holding 300 Currency, whatever levelId is
            // passed.
            List<Dictionary<ItemIDType, int>> itemRewardList = new List<Dictionary<ItemIDType, int>>();
            Dictionary<ItemIDType, int> itemReward = new Dictionary<ItemIDType, int>();
            itemReward.Add(ItemIDType.Currency, 300);
            itemRewardList.Add(itemReward);

            return itemRewardList;
        }

        public AppParamsController GetGameConfigController()
        {
            // Builds the config lazily if this is called before Init.
            if (appParamsController == null)
            {
                appParamsController = new AppParamsController();
                appParamsController.Init();
            }
            return appParamsController;
        }

        /// <summary>
        /// 进入关卡
        /// </summary>
        /// <param name="levelId"></param>
        public void EnterGamePlay(int levelId)
        {
            //开始进入游戏，操作流程：开始界面->载入游戏关卡

            CurrentLevelId = levelId;
            // The current level was set above in memory only; it reaches PlayerPrefs through Save
            // or LevelCompleted. The open view closes before the level starts.
            playController.CloseView();
            playController.PlayGame();
        }

        /// <summary>
        /// 退出游戏
        /// </summary>
        public void ExitGamePlay()
        {
            playController.CloseView();
        }

        /// <summary>
        /// 暂停游戏
        /// </summary>
        public void PauseGame()
        {
            playController.PauseGame();
        }

        /// <summary>
        /// 结束游戏
        /// </summary>
        public void EndGame()
        {
            playController.EndGame();
        }

        /// <summary>
        /// 展示 Banner
        /// </summary>
        public void ShowBanner(BannerPosition bannerType)
        {
            adsController.ShowBanner(bannerType);
        }

        public void HideBanner()
        {
            adsController.HideBanner();
        }

        public void ShowInterstitial(Action<InterstitialStatus> callback)
        {
            adsController.ShowInterstitial(callback);
        }

        public void ShowRewardVideo(Action<RewardVideoStatus> callback)
        {
            adsController.ShowRewardVideo(callback);
        }

        /// <summary>
        /// UI专用的隐藏banner
        /// </summary>
        public bool UIHideBanner
        {
            // Reads and writes the ads controller's own flag directly.
            get { return adsController.UIHideBanner; }
            set { adsController.UIHideBanner = value; }
        }

        /// <summary>
        /// 插页广告是否有效
        /// </summary>
        /// <returns></returns>
        public bool IsInterstitialAvailable()
        {
            return adsController.IsInterstitialAvailable;
        }

        /// <summary>
        /// 检查vido 是否有效
        /// </summary>
        /// <returns></returns>
        public bool IsRewardVideoAvailable()
        {
            return adsController.IsRewardVideoAvailable;
        }

        /// <summary>
        /// banner是否显示
        /// </summary>
        public bool IsBannerShow
        {
            // Reports the ads controller's banner availability; ResetBanner uses this value to
            // choose between show and hide.
            get { return adsController.IsBannerAvailable; }
        }

        /// <summary>
        /// banner高度
        /// </summary>
        public float BannerHeight
        {
            // The height comes from the device helper, in pixels, not from the ads controller.
            get { return DPHelper.GetBannerHeightPixel(); }
        }

        /// <summary>
        /// 获得btnner位置信息
        /// </summary>
        public BannerPosition BannerType
        {
            get { return adsController.BannerType; }
        }

        /// <summary>
        /// 获得视频播放CD(s）
        /// </summary>
        public int RewardVideoAdCD
        {
            get { return adsController.RewardVideoCD; }
        }

        /// <summary>
        /// 获得插屏显示CD(s)
        /// </summary>
        public int StaticAdCD
        {
            get { return adsController.StaticCD; }
        }

        /// <summary>
        /// 获得banner广告CD(S)
        /// </summary>
        public int BannerAdCD
        {
            get { return adsController.BannerCD; }
        }
        public void ResetBanner()
        {
            // Shows the banner at the bottom whenever one is available, regardless of the current
            // BannerType; otherwise hides it.
            if (IsBannerShow)
            {
                adsController.ShowBanner(BannerPosition.Bottom);
            }
            else
            {
                adsController.HideBanner();
            }

            // The UI is told the new state, and every view refreshes its banner layout.
            HiUIManager.Instance.OnBannerChanged(IsBannerShow);
            HiUIManager.Instance.RefreshAllViewBannerState();
        }
        #region Economy

        /// <summary>
        /// Returns the item amounts
        /// </summary>
        public Dictionary<ItemIDType, int> ItemDB { get { return economyController.ItemDB; } }

        /// <summary>
        /// A grant is saved immediately (level, play state and inventory) and the banner is
        /// re-evaluated; UseItem and BuyItem below do not save here.
        /// </summary>
        public void AddItem(ItemIDType itemIDType, int count)
        {
            economyController.AddItem(itemIDType, count);
            Save();
            ResetBanner();
        }

        public bool UseItem(ItemIDType itemIDType, int count)
        {
            return economyController.UseItem(itemIDType, count);
        }

        public int ItemCount(ItemIDType itemIDType)
        {
            return economyController.ItemCount(itemIDType);
        }

        public bool BuyItem(ItemIDType id, int count)
        {
            return economyController.BuyItem(id, count);
        }

        #endregion Economy

        #region IAP

        /// <summary>
        /// Returns the least Once type IAP Item
        /// </summary>
        public IAPInfoResource GetOnceIAPRecommend()
        {
            return iapController.GetOnceIAPRecommend();
        }

        #endregion IAP

        /// <summary>
        /// 通知
        /// </summary>
        public bool IsNotificationEnable
        {
            get
            {
                return notificationController.IsEnable;
            }
            set
            {
                notificationController.IsEnable = value;
            }
        }

        public void ContactUs(Action callback)
        {
            SupportService.ShowSupport(callback);
        }

        public void GotoRate()
        {
            RateReview.RateApp();
        }

        /// <summary>
        /// 当前app的用户IP是否属于欧洲地区
        /// </summary>
        public bool UserIPIsEU
        {
            get { return AppService.IsEU; }
        }

        public bool IsUserSetGdpr
        {
            get { return AppService.IsUserSetGdpr(); }
        }

        public void SetGdprOpen(bool openGdpr, bool isUserSet)
        {
            AppService.SetGdprOpen(openGdpr, isUserSet);
        }

        public bool IsGdprOpen
        {
            get { return AppService.IsGdprOpen(); }
        }

        public void RequestIPCountry(Action<bool> result)
        {
            ApiUtils.RequestIPCountry(result);
        }
        public string PrivacyPolicyURL
        {
            get { return appParamsController.GetGDPRPrivacyUrl(); }
        }
        public string AppVersion
        {
            get
            {
                Debug.Log("Application.version===>" + Application.version);
                // Logs the raw version on each read and returns it with a leading v, so 1.2.0
                // becomes v1.2.0.
                return "v" + Application.version;
            }
        }

        public bool IsFacebookLoggedIn
        {
            get { return FacebookService.IsLoggedIn(); }
        }

        public void FacebookLogIn(FacebookDelegate<ILoginResult> callback)
        {
            // The loading screen is shown before the login call; nothing here hides it again.
            gameViewController.Show("LoadingUI");
            FacebookService.LogIn(callback, null);
        }

        public bool FacebookIsBusing()
        {
            return FacebookService.IsBusying();
        }

        public void FacebookLogOut(Action callback)
        {
            gameViewController.Show("LoadingUI");
            FacebookService.LogOut(callback);
        }

        public Dictionary<ItemIDType, int> GetFacebookLoginReward()
        {
            Dictionary<ItemIDType, int> reward = new Dictionary<ItemIDType, int>();
            // A fixed 300 Currency reward; it is only described here, not added to the inventory.
            reward.Add(ItemIDType.Currency, 300);
            return reward;
        }

        /// <summary>
        /// 恢复按钮回调
        /// </summary>
        /// <param name="callBack"></param> 恢复的结果
        /// <param name="resotreCallBack"></param> 恢复的数据
        public void Restore(Action<RestoreResult> callBack, Action<RestoreData> resotreCallBack)
        {
            iapController.Restore(callBack, resotreCallBack);
        }

        /// <summary>
        /// 购买key对应的iap库存
        /// </summary>
        /// <param name="IAPKey"></param>
        /// <param name="callBack"></param> 购买是否成功 交易ID
        public void Purchase(string IAPKey, Action<bool, string> callBack)
        {
            iapController.Purchase(IAPKey, callBack);
        }

        /// <summary>
        /// 获得内购本地化的金额
        /// </summary>
        /// <param name="iapKey"></param>
        /// <returns></returns>
        private string GetIAPLocalizedPrice(string iapKey)
        {
            return iapController.GetIAPLocalizedPrice(iapKey);
        }

        public List<IAPInfoResource> IAPItems
        {
            get { return iapController.IAPItems; }
        }

        public bool CheckOnceIAPSaved(string iapKey)
        {
            return iapController.CheckOnceIAPSaved(iapKey);
        }

        public List<Dictionary<ItemIDType, int>> GetDailyReward()
        {
            return rewardController.GetDailyReward();
        }

        public void OpenRewardPackage(Dictionary<ItemIDType, int> dailyPackage)
        {
            rewardController.OpenRewardPackage(dailyPackage);
        }

        public int MaxRewardLevelId
        {
            get { return rewardController.MaxRewardLevelId; }
            set { rewardController.MaxRewardLevelId = value; }
        }


        public bool IsMusicEnable
        {
            // An unset key reads as 0, so music is off until written; Init writes true on a fresh
            // install.
            get { return System.Convert.ToBoolean(PlayerPrefs.GetInt("MusicEnable")); }
            set
            {
                PlayerPrefs.SetInt("MusicEnable", System.Convert.ToInt32(value));
                // The setter persists the value and applies it at once, starting or stopping the
                // background track.
                SetMusic();
            }
        }

        private void SetMusic()
        {

            if (IsMusicEnable == true)
            {
                // The track path is per app id, like the level data path.
                AudioManager.Instance.PlayBgMusic(GameBgMusic);

            }
            else
            {
                AudioManager.Instance.StopBgMusic();
            }
        }
        private void SetSound()
        {
            if (IsSoundEnable == true)
            {
                AudioManager.Instance.OpenSound();
            }
            else
            {
                AudioManager.Instance.Mute();
            }
        }
        /// <summary>
        /// 声音
        /// </summary>
        public bool IsSoundEnable
        {
            // Same storage rule as music: unset reads as false, and the setter persists and then
            // applies.
            get { return System.Convert.ToBoolean(PlayerPrefs.GetInt("SoundEnable")); }
            set
            {
                PlayerPrefs.SetInt("SoundEnable", System.Convert.ToInt32(value));
                SetSound();
            }
        }

        /// <summary>
        /// Resource paths append the app id, so an app id X loads ConfigData/GameLevel_X.
        /// </summary>
        public string GameDataPath
        {
            get { return "ConfigData/GameLevel_" + GetAppId; }
        }
        public string GameLogo
        {
            get { return "Logo/Logo_" + GetAppId; }
        }
        public string GameBgMusic
        {
            get { return "BGMusic/BgMusic_" + GetAppId; }
        }

        public string GameBgImg
        {
            get { return appParamsController.BgKey; }
        }

        public string GetGameUIType
        {
            get { return appParamsController.GameUIType; }
        }

        public int GetRewardAdRewardCount
        {
            get { return appParamsController.AdRewardGlodCount; }
        }

        public string GetOpenItemConfigString
        {
            get { return appParamsController.GameOpenItemConfigString; }
        }

        public string GetRateConfig
        {
            get { return appParamsController.RateConfig; }
        }

        public string GetExtraFullNumberString
        {
            get { return appParamsController.ExtraFullNumber; }
        }

        
        public int ItemCost(ItemIDType id)
        {
            // The price is looked up in the config's item list.
            return appParamsController.GetItemPrice(appParamsController.GameItemConfigList, id);
        }

        public AppParamsController.GameAdConfig GetAdConfig(AdsType id)
        {
            return appParamsController.GetGameAdConfig(appParamsController.GameAdConfigList, id);
        }

        public void Save()
        {
            // Writes three keys and flushes: the current level, the play controller's save string,
            // and the inventory as JSON under PlayerData, which Init reads back on the next
            // launch.
            PlayerPrefs.SetInt("CurrentLevel", CurrentLevelId);
            PlayerPrefs.SetString("CurrentLevelData", playController.GetSaveString());
            PlayerPrefs.SetString("PlayerData", JsonConvert.SerializeObject(ItemDB));

            PlayerPrefs.Save();
        }

        public void ShowGameViewUI(string uiName)
        {
            // Opens a view by name through the view controller, the same way Init opens StartUI.
            gameViewController.Show(uiName);
            
        }

        public List<Pack> PackList { get { return gameDataController.PackList; } }
        public List<Chapter> ChapterList { get { return gameDataController.ChapterList; } }
        public List<LevelData> LevelList { get { return gameDataController.LevelList; } }

        public LevelData GetLevel(int levelId)
        {
            // Level lookup by number; GameDataController applies the id offset.
            return gameDataController.GetLevel(levelId);
        }

        public Chapter GetChapter(LevelData levelData)
        {
            return gameDataController.GetChapter(levelData);
        }

        public Pack GetPack(Chapter chapterData)
        {
            return gameDataController.GetPack(chapterData);
        }

        public List<string> Keys { get { return playController.Keys; } }

        public LevelCompleteUIType LevelCompleteUIType { get { return playController.LevelCompleteUIType; } }

        public string Clue { get { return playController.Clue; } }

        public bool IsShowClue { get { return playController.IsShowClue; } }

        public bool IsShowProcessBar { get { return playController.IsShowProcessBar; } }

        /// <summary>
        /// 获得ＡＰＰ ＩＤ
        /// </summary>
        /// <returns></returns>
        public string GetAppId
        {
            get { return AppService.AppId; }
        }

        /// <summary>
        /// 获得Ａｐｐ今日打开次数
        /// </summary>
        /// <returns></returns>
        public int GetAppTodayOpenTimes
        {
            // Reads the count Init saved; the default of 0 applies only if Init has not run.
            get { return PlayerPrefs.GetInt("TodayOpenTimes"); }
        }

        /// <summary>
        /// the flag if specialRecommonUI has opened
        /// </summary>
        /// <returns></returns>
        public bool SpecialRecommonUIHasOpen { get; set; }

        /// <summary>
        /// get the instance point of Unity Screen.safeArea
        /// </summary>
        /// <returns></returns>
        public Rect SafeArea
        {
            get { return Screen.safeArea; }
        }

    }
}
