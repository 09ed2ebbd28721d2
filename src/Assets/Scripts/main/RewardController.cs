/*
 * Handles daily gold reward packages and a stored highest reward level. GetDailyReward offers
 * three random gold packages once at least a day has passed since the last claim.
 * OpenRewardPackage grants one package and records the claim time that gates the next offer. Init
 * must run first to load that time and the game controller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BrivaRix.Common.Interface;
using BrivaRix.Common.Enum;


namespace BrivaRix.NorteFen
{
    internal sealed class RewardController
    {
        private IGameController gameController;
        private int REWARD_PACKAGE_COUNT = 3;

        private string lastDailyRewardDay = string.Empty;




        public RewardController()
        {

        }

        internal void Init(IGameController gameController)
        {
            this.gameController = gameController;
            this.lastDailyRewardDay = PlayerPrefs.GetString("DailyLastDT");
        }

        #region Publish Methods

        internal int MaxRewardLevelId
        {
            get
            {
                return PlayerPrefs.GetInt("HaveRewardLevelId", 0);                
            }
            set
            {
                // Only raises the stored value; a lower level is ignored.
                if (value > PlayerPrefs.GetInt("HaveRewardLevelId"))
                {
                    PlayerPrefs.SetInt("HaveRewardLevelId", value);
                }
            }
        }

        internal List<Dictionary<ItemIDType, int>> GetDailyReward()
        {            
            // This is a rolling 24-hour check in UTC: a claim at 10:00 makes packages available
            // again from 10:00 the next day, and before then null is returned.
            if (lastDailyRewardDay == string.Empty || DateTime.Compare(DateTime.Parse(lastDailyRewardDay), DateTime.UtcNow.AddDays(-1)) <= 0)
            {                
                var returnData = new List<Dictionary<ItemIDType, int>>();
                for(var i = 0; i < REWARD_PACKAGE_COUNT; i++)
                {
                    var dailyPackage = new Dictionary<ItemIDType, int>();
                    dailyPackage.Add(ItemIDType.Gold, GetRandomReward());
                    returnData.Add(dailyPackage);
                }
                return returnData;
            }
            return null;
        }

        internal void OpenRewardPackage(Dictionary<ItemIDType, int> dailyPackage)
        {           
            // The time is stored before granting, even for a null or empty package, so any call
            // starts the next wait.
            lastDailyRewardDay = DateTime.UtcNow.ToString();
            PlayerPrefs.SetString("DailyLastDT", lastDailyRewardDay);                
            if (dailyPackage != null && dailyPackage.Count > 0)
            {
                foreach (var item in dailyPackage)
                {
                    gameController.AddItem(item.Key, item.Value);
                }
            }                
        }

        private int GetRandomReward()
        {
            var returnData = 0;
            if (gameController.ItemDB[ItemIDType.Gold] > 100)
            {
                // The integer Range excludes its upper bound, so above 100 gold this yields 35, 40
                // or 45, and otherwise 25 or 30.
                returnData = UnityEngine.Random.Range(7,10) * 5;
            }
            else
            {
                returnData = UnityEngine.Random.Range(5,7) * 5;
            }
			return returnData;
        }

        #endregion

    }
}
