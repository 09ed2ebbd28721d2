/*
 * Wraps the in-app purchase service. Init registers this object as its delegate and loads the
 * product list, Purchase and Restore forward to the service, and successful purchases or restored
 * keys are turned into game items. Each product's var_name is split on '_': part 1 is a gold
 * amount, and a positive part 3 marks a one-time product whose key is then flagged in PlayerPrefs.
 * GetOnceIAPRecommend uses those flags to offer a one-time product not yet bought.
 */
using HiStudioGames.Common;

using System;
using System.Collections.Generic;
using System.Linq;
using BrivaRix.Common.Enum;
using BrivaRix.Common.Interface;
using HiStudioGames.App;
using HiStudioGames.IAP;

using UnityEngine;

namespace BrivaRix.NorteFen
{
	public class IAPController : IIAPDelegate
    {
        private Action<RestoreData> restoreDataCallBack;
        private IGameController gameController;
        internal List<IAPInfoResource> IAPItems;        
        List<string> saveIAPItem = new List<string>() { };
        public IAPController()
        {
        }
        
        public void Init(IGameController gameController)
        {
            this.gameController = gameController;            
            // IAPItems is filled only here, so the grant and recommend methods need Init to have
            // run first.
            IAPService.Init(true, this);
            this.IAPItems = IAPService.GetIAPInfoResource();
        }

		public void Restore(Action<RestoreResult> callBack, Action<RestoreData> resotreCallBack)
		{
            this.restoreDataCallBack = resotreCallBack;
            IAPService.Restore(callBack);
		}

		public void Purchase(string IAPKey, Action<bool, string> callBack)
		{
            IAPService.Purchase(IAPKey, (ret) => {
                if (ret == PurchaseResult.Success)
                {                    
                    // Items are granted before the caller hears of success, so they are already in
                    // the game controller when the callback runs; on failure no key is passed.
                    this.GotIAPItem(IAPKey);
                    callBack(true, IAPKey);
                } else {                    
                    callBack(false, null);
                }
            }, string.Empty);
		}

        public string GetIAPLocalizedPrice(string iapKey)
        {
            return IAPService.GetIAPLocalizedPrice(iapKey);
        }

		public void OnPurchaseArrived(string iapKey)
		{
            
		}

		public void OnQueryInventoryBegin()
		{
		}

		public void OnQueryInventoryEnd(int purchaseCount)
		{
		}

        //Purchase add reward.
        public void GotIAPItem(string iapKey)
		{
            var data = IAPItems.SingleOrDefault(t => t.iap_key == iapKey);                        
            // Example: var_name a_500_b_1 grants 500 gold and, since part 3 is 1, stores the key
            // as bought once.
            if (int.Parse(data.var_name.Split('_')[3]) > 0) {
                PlayerPrefs.SetInt(iapKey, 1);
            }
            
            if (int.Parse(data.var_name.Split('_')[1]) > 0)
            {                
                this.gameController.AddItem(ItemIDType.Gold, int.Parse(data.var_name.Split('_')[1]));
                // Remove-ads comes with a gold pack only outside the Mainland channel and only if
                // not already owned, while a pack with no gold grants it in any channel.
                if (AppService.DistChannels != DistChannels.Mainland && Convert.ToBoolean(data.is_removeads) && this.gameController.ItemCount(ItemIDType.RemoveAds) <= 0){
                    this.gameController.AddItem(ItemIDType.RemoveAds, 1);
                }

            } else if (Convert.ToBoolean(data.is_removeads) && this.gameController.ItemCount(ItemIDType.RemoveAds) <= 0) {
                this.gameController.AddItem(ItemIDType.RemoveAds, 1);
            }

            this.gameController.ResetBanner();
        }

        /// <summary>
        /// Unlike GotIAPItem, a restore re-sets the one-time flag and remove-ads but adds no gold,
        /// so restoring does not hand out gold again.
        /// </summary>
        public void RestoreGotIAPItem(string iapKey)
		{
			var data = IAPItems.SingleOrDefault(t => t.iap_key == iapKey);		
            if (int.Parse(data.var_name.Split('_')[3]) > 0) {
                PlayerPrefs.SetInt(iapKey, 1);
            }
            
            if (Convert.ToBoolean(data.is_removeads) && this.gameController.ItemCount(ItemIDType.RemoveAds) <= 0) {
                this.gameController.AddItem(ItemIDType.RemoveAds, 1);
            }    

            this.gameController.ResetBanner();
        }

        public bool CheckOnceIAPSaved(string iapKey)
        {            
            return PlayerPrefs.GetInt(iapKey, 0) > 0;
        }


        public IAPInfoResource GetOnceIAPRecommend()
        {
            if (IAPItems != null && IAPItems.Count > 0)
            {
                // Index 0 is skipped at first. Indices 1 to 3 are checked in order, and item 0 is
                // checked only on reaching index 4, after which the loop stops. A list of four or
                // fewer items never offers item 0, and items at index 4 and above are never
                // offered.
                for(var i = 1; i < IAPItems.Count; i++)
                {
                    if (i <= 3) {
                        
                        if (int.Parse(IAPItems[i].var_name.Split('_')[3]) > 0)
                        {
                            var is_saved = CheckOnceIAPSaved(IAPItems[i].iap_key);
                            if (!is_saved)
                                return IAPItems[i];
                        }
                            
                    } else {                        
                        if (int.Parse(IAPItems[0].var_name.Split('_')[3]) > 0)
                        {
                            var is_saved = CheckOnceIAPSaved(IAPItems[0].iap_key);
                            if (!is_saved)
                                return IAPItems[0];
                        }                        
                        break;
                    }

                }
            }
            return null;
        }

        /// <summary>
        /// Called on Restore arrived.
        ///  ret : Success, purchased information saved.
        ///  ret : NoPurchased, purchased information not exist
        /// </summary>
        /// <param name="restoreData">Restore data.</param>
        public void OnRestoreArrived(RestoreData restoreData)
		{
            if (restoreData != null)
            {                
                if (restoreData.ret == RestoreResult.Success)
                {                    
                    if (restoreData.IAPKeys != null)
                    {                        
                        for (var i = 0; i < restoreData.IAPKeys.Count; i++)
                        {
                            RestoreGotIAPItem(restoreData.IAPKeys[i]);
                        }
                    }
                }
			}
            // The stored callback is used once and then cleared, so each Restore call must pass a
            // new one to hear the result.
            if (this.restoreDataCallBack != null && this.restoreDataCallBack.Target != null)
            {
                this.restoreDataCallBack(restoreData);
                this.restoreDataCallBack = null;
            }
		}
	}
}
