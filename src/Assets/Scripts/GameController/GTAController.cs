/*
 * Turns analytics events into log lines, each tagged with the current level from the
 * IGameController given to Init. Init must run before any event method, because until then
 * gameController is null and reading CurrentLevelId throws.
 */
using BrivaRix.Common.Interface;
using UnityEngine;

namespace BrivaRix.Analytics
{
    //没有统计服务，事件写入日志
    public static class GTAController
    {
        private static IGameController gameController;

        public static void Init(IGameController controller)
        {
            gameController = controller;
        }

        public static void GTAUsedItemEvent(string itemId, int count, int left)
        {
            LogEvent("used_item", "item_id=" + itemId + " count=" + count + " left=" + left);
        }

        public static void GTAOpenAppOpenByNotificationEvent(string title, string source)
        {
            LogEvent("open_by_notification", "title=" + title + " source=" + source);
        }

        private static void LogEvent(string eventName, string parameters)
        {
            // For example, used_item for item coin, count 2, left 5 at level 3 logs "GTA used_item
            // item_id=coin count=2 left=5 level=3".
            Debug.Log("GTA " + eventName + " " + parameters + " level=" + gameController.CurrentLevelId);
        }
    }
}
