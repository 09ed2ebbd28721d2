/*
 * Keeps the names of shown views and a banner flag, and logs view calls instead of drawing them.
 * RefreshAllViewBannerState logs each open view with DPHelper's banner height in pixels when
 * OnBannerChanged last passed true, otherwise 0.
 */
using System.Collections.Generic;
using BrivaRix.Common.Helper;
using UnityEngine;

namespace BrivaRix.UIFramework
{
    //界面的美术资源属于引擎内容，这里只记录打开的界面
    public class HiUIManager : MonoSingleton<HiUIManager>
    {
        private readonly List<string> openViews = new List<string>();
        private bool isBannerShow;

        public void Show(string uiName)
        {
            // The check keeps a name from being listed twice, so one Close removes it even after
            // repeated Show calls.
            if (!openViews.Contains(uiName))
            {
                openViews.Add(uiName);
            }
            Debug.Log("UI show " + uiName);
        }

        public void Refresh(string uiName)
        {
            Debug.Log("UI refresh " + uiName);
        }

        public void Close(string uiName)
        {
            openViews.Remove(uiName);
            Debug.Log("UI close " + uiName);
        }

        public void OnBannerChanged(bool isShow)
        {
            isBannerShow = isShow;
        }

        public void RefreshAllViewBannerState()
        {
            foreach (string uiName in openViews)
            {
                Debug.Log("UI " + uiName + " banner height " + (isBannerShow ? DPHelper.GetBannerHeightPixel() : 0));
            }
        }
    }
}
