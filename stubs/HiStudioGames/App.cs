// Stand-in for the maker's SDK (HiStudioGames): app settings, params, GDPR choice, rating and support.
// The params "download" reads the shipped settings again; the store and support pages are only logged.
using System;
using HiStudioGames.Common;
using UnityEngine;

namespace HiStudioGames.Common
{
    public enum DistChannels
    {
        GooglePlay,
        Amazon,
        Mainland,
    }
}

namespace HiStudioGames.App
{
    public static class AppService
    {
        public const string CATEG_APPPARAMS = "AppParams";

        public static string AppId
        {
            get { return SdkSettings.Current.AppId; }
        }

        public static DistChannels DistChannels { get; set; } = SdkSettings.Current.DistChannel;

        public static bool IsEU
        {
            get { return SdkSettings.Current.IsEU; }
        }

        public static bool IsUserSetGdpr()
        {
            return PlayerPrefs.GetInt("GdprUserSet") > 0;
        }

        public static void SetGdprOpen(bool open, bool isUserSet)
        {
            PlayerPrefs.SetInt("GdprOpen", Convert.ToInt32(open));
            PlayerPrefs.SetInt("GdprUserSet", Convert.ToInt32(isUserSet));
        }

        public static bool IsGdprOpen()
        {
            return PlayerPrefs.GetInt("GdprOpen") > 0;
        }
    }

    public static class ApiUtils
    {
        public static void RequestParams()
        {
            SdkSettings.Current.AppParams = SdkSettings.Load().AppParams;
            Debug.Log("App params: " + SdkSettings.Current.AppParams.Count + " received");
        }

        public static void RequestIPCountry(Action<bool> isEU)
        {
            isEU(AppService.IsEU);
        }
    }

    public static class RateReview
    {
        public static void RateApp()
        {
            Debug.Log("Store rating page opened for " + AppService.AppId);
        }
    }
}

namespace HiStudioGames.Utils
{
    public static class DataStorage
    {
        public static string GetString(string category, string key, string defaultValue)
        {
            string value;
            if (category == App.AppService.CATEG_APPPARAMS && SdkSettings.Current.AppParams.TryGetValue(key, out value))
            {
                return value;
            }
            return defaultValue;
        }
    }
}

namespace HiStudioGames.WebView
{
    public static class SupportService
    {
        public static void ShowSupport(Action onClosed)
        {
            Debug.Log("Support page opened");
            Debug.Log("Support page closed");
            onClosed();
        }
    }
}
