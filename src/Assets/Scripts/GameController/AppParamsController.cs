/*
 * Reads the game's remote parameter string from DataStorage and splits it into typed settings.
 * These are four key strings, the daily rewarded-ad limit and reward, per-item and per-ad-type
 * configuration lists, and raw strings for opening items, extra full-screen levels and rating.
 * Init must run before any property is read; until then, or when the stored value is blank, every
 * property keeps its default. GetGameAdConfig and GetItemPrice then look up single entries in the
 * parsed lists and fall back to defaults when a list is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using HiStudioGames.App;
using HiStudioGames.Ads;
using HiStudioGames.Utils;
using BrivaRix.Common.Enum;

public sealed class AppParamsController
{
    public AppParamsController()
    {

    }
    public string BgMusicKey { get; private set; }
    public string LogoKey { get; private set; }
    public string BgKey { get; private set; }
    public string GameUIType { get; private set; }

    public string GameOpenItemConfigString { get; private set; }

    // 新加参数，如果没有下发此参数，则默认以前的正常全屏逻辑
    /// <summary>
    ///额外的全屏正常关卡数； eg: 第0关通关，关卡为0 的时候 弹出全屏； 3|7| 第3、7关通关时弹出全屏；
    /// </summary>
    public string ExtraFullNumber { get; private set; }
    public string RateConfig { get; private set; }

    // 每日视频达到最大限制后，给于奖励金币
    public int AdRewardGlodCount { get; private set; }
    // 每日视频显示上限
    public int DailyAdRShowMaxLimite { get; private set; }

    public List<GameAdConfig> GameAdConfigList { get; private set; }
    public List<GameItemConfig> GameItemConfigList { get; private set; }

    internal void Init()
    {
        var gameConfig = DataStorage.GetString(AppService.CATEG_APPPARAMS, "BrivaRix_Config", string.Empty);
        Debug.Log("gameConfig-->" + gameConfig);

        // A blank or whitespace-only value skips parsing, leaving every property null or zero.
        if (!string.IsNullOrEmpty(gameConfig.Trim()))
        {
            // The stored value must hold at least eleven '#'-separated fields in the fixed order
            // read below; fewer fields throw IndexOutOfRangeException, and a non-numeric field 4
            // or 5 throws FormatException.
            var arrConfig = gameConfig.Split('#');
            BgMusicKey = arrConfig[0];
            LogoKey = arrConfig[1];
            BgKey = arrConfig[2];
            GameUIType = arrConfig[3];

            DailyAdRShowMaxLimite = int.Parse(arrConfig[4]);
            AdRewardGlodCount = int.Parse(arrConfig[5]);
            // Fields 6 and 7 are '|'-separated lists, and either may come back null when its field
            // is blank.
            GameItemConfigList = GetItemConfig(arrConfig[6]);
            GameAdConfigList = GetAdConfig(arrConfig[7]);
            // 开局需要的道具
            GameOpenItemConfigString = arrConfig[8];
            // 每日自动全屏广告配置
            ExtraFullNumber = arrConfig[9];

            RateConfig = arrConfig[10];
        }
    }

    internal string GetGDPRPrivacyUrl()
    {
        var gdprUrl = DataStorage.GetString(AppService.CATEG_APPPARAMS, "gdpr_privacy_url", string.Empty);
        return gdprUrl;
    }


    #region Configs

    /// <summary>
    /// Single needs exactly one entry of the requested type, and none or duplicates throw
    /// InvalidOperationException. A null or empty list instead yields a new config with every field
    /// at its default value, StartLevelId and Cd both 0.
    /// </summary>
    internal GameAdConfig GetGameAdConfig(List<GameAdConfig> adList, AdsType adsType)
    {
        if (adList != null && adList.Count > 0)
        {
            return adList.Single(t => t.AdsType == adsType);
        }
        return new GameAdConfig();
    }
    /// <summary>
    /// Returns the item's configured price. A null or empty list gives 0 quietly, while a list
    /// lacking the item logs an error and also gives 0.
    /// </summary>
    internal int GetItemPrice(List<GameItemConfig> itemList, ItemIDType itemIDType)
    {
        if (itemList != null && itemList.Count > 0)
        {
            var item = itemList.Find(t => t.ItemIDType == itemIDType);

            if (item != null)
            {
                return item.initialParice;
            }
            Debug.LogError("动态参数中缺少道具：" + itemIDType);
        }
        return 0;
    }

    /// <summary>
    /// Parses entries like "1_3_100|2_0_50" into item type 1 with count 3 at price 100 and item
    /// type 2 with count 0 at price 50. Each entry needs three '_'-separated integers, or parsing
    /// or indexing throws. A blank string returns null, not an empty list.
    /// </summary>
    private List<GameItemConfig> GetItemConfig(string itemConfigString)
    {
        if (!string.IsNullOrEmpty(itemConfigString.Trim()))
        {
            List<GameItemConfig> itemList = new List<GameItemConfig>();
            var arrItems = itemConfigString.Split('|');
            for (int i = 0; i < arrItems.Length; i++)
            {
                var item = arrItems[i].Split('_');
                var game = new GameItemConfig
                {
                    ItemIDType = (ItemIDType)int.Parse(item[0]),
                    InitialCount = int.Parse(item[1]),
                    initialParice = int.Parse(item[2])
                };
                itemList.Add(game);
            }
            return itemList;
        }

        return null;
    }

    /// <summary>
    /// Same format as GetItemConfig with fields type_startLevel_cd, so "0_1_30" gives ad type 0
    /// from level 1 with Cd 30; a blank string returns null.
    /// </summary>
    private List<GameAdConfig> GetAdConfig(string adConfigString)
    {
        if (!string.IsNullOrEmpty(adConfigString.Trim()))
        {
            List<GameAdConfig> adList = new List<GameAdConfig>();
            var arrAds = adConfigString.Split('|');
            for (int i = 0; i < arrAds.Length; i++)
            {
                var ad = arrAds[i].Split('_');
                var game = new GameAdConfig
                {
                    AdsType = (AdsType)int.Parse(ad[0]),
                    StartLevelId = int.Parse(ad[1]),
                    Cd = int.Parse(ad[2])
                };
                adList.Add(game);
            }
            return adList;
        }

        return null;
    }

    /// <summary>
    /// Holds one parsed ad entry; GetGameAdConfig returns one with all fields at their defaults
    /// when no list exists.
    /// </summary>
    public class GameAdConfig
    {
        public AdsType AdsType;
        public int StartLevelId;
        public int Cd;
    }
    public class GameItemConfig
    {
        public ItemIDType ItemIDType;
        public int InitialCount;
        public int initialParice;
    }

    #endregion
}
