// Stand-in for the maker's billing service (HiStudioGames.IAP): no store is reached. The catalogue
// comes from the shipped settings. It answers unpaid: a purchase fails and a restore finds nothing,
// unless a test's own call sets PurchaseAnswer or RestoreAnswer.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HiStudioGames.IAP
{
    public interface IIAPDelegate
    {
        void OnRestoreArrived(RestoreData restoreData);
    }

    public sealed class IAPInfoResource
    {
        public string iap_key;
        public string var_name;
        public int is_removeads;
        public string price;
    }

    public enum RestoreResult
    {
        Success,
        NoPurchased,
    }

    public enum PurchaseResult
    {
        Success,
        Failed,
    }

    public sealed class RestoreData
    {
        public RestoreResult ret;
        public List<string> IAPKeys;
    }

    public static class IAPService
    {
        public static PurchaseResult PurchaseAnswer = PurchaseResult.Failed;
        public static List<string> RestoreAnswer = new List<string>();

        private static IIAPDelegate iapDelegate;

        public static void Init(bool isDebug, IIAPDelegate callbackDelegate)
        {
            iapDelegate = callbackDelegate;
        }

        public static List<IAPInfoResource> GetIAPInfoResource()
        {
            return SdkSettings.Current.IAPItems;
        }

        public static void Purchase(string iapKey, Action<PurchaseResult> callback, string payload)
        {
            Debug.Log("Store: purchase " + iapKey + " " + PurchaseAnswer);
            callback(PurchaseAnswer);
        }

        public static void Restore(Action<RestoreResult> callback)
        {
            var restoreData = new RestoreData
            {
                ret = RestoreAnswer.Count > 0 ? RestoreResult.Success : RestoreResult.NoPurchased,
                IAPKeys = new List<string>(RestoreAnswer)
            };
            Debug.Log("Store: restore " + restoreData.ret);
            iapDelegate.OnRestoreArrived(restoreData);
            callback(restoreData.ret);
        }

        public static string GetIAPLocalizedPrice(string iapKey)
        {
            return SdkSettings.Current.IAPItems.Find(t => t.iap_key == iapKey).price;
        }
    }
}
