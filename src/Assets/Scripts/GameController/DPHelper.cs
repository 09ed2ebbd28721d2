/*
 * Converts the banner height from dp to pixels at Screen.dpi/160; at 480 dpi and 1920 px tall the
 * scale is 3, giving 640 dp and 150 px.
 */
using UnityEngine;

namespace BrivaRix.Common.Helper
{
    public static class DPHelper
    {
        //banner高度：50dp，屏幕高于720dp时为90dp
        public static float GetBannerHeightPixel()
        {
            float scale = Screen.dpi / 160;
            return (Screen.height / scale > 720 ? 90 : 50) * scale;
        }
    }
}
