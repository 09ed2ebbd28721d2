// Stand-in for the maker's local notification service (HiStudioGames.Notification): the device's
// notifications are kept in a list and logged instead of being handed to the system.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HiStudioGames.Notification
{
    public interface ILocalNotifyDelegate
    {
        int LocalNotifyEnabled { get; }

        int[] AllNotifyId { get; }

        void AddAllNotifications();

        void OpenViaNotify(string notifySource, bool isResume);
    }

    public enum NotifyRepeatMode
    {
        DontRepeat,
    }

    public sealed class LocalNotification
    {
        public int Id;
        public string Title;
        public string Message;
        public DateTime FireDate;
    }

    public static class LocalNotifyServices
    {
        public static readonly List<LocalNotification> Scheduled = new List<LocalNotification>();

        // The app's notifications are laid anew at each start while they are enabled.
        public static void Init(ILocalNotifyDelegate notifyDelegate)
        {
            if (notifyDelegate.LocalNotifyEnabled > 0)
            {
                notifyDelegate.AddAllNotifications();
            }
        }

        public static bool IsRegisterLocalRequestShown()
        {
            return PlayerPrefs.GetInt("LocalNotifyRequestShown") > 0;
        }

        public static void RegisterLocal(Action<bool> callback)
        {
            PlayerPrefs.SetInt("LocalNotifyRequestShown", 1);
            Debug.Log("Notifications: permission requested");
            if (callback != null)
            {
                callback(true);
            }
        }

        public static void AddNotification(string title, string message, string title2, string message2, int id,
            int day, int hour, int minute, NotifyRepeatMode repeatMode, string notifySource)
        {
            Scheduled.RemoveAll(t => t.Id == id);
            var notification = new LocalNotification
            {
                Id = id,
                Title = title,
                Message = message,
                FireDate = DateTime.Today.AddDays(day).AddHours(hour).AddMinutes(minute)
            };
            Scheduled.Add(notification);
            Debug.Log("Notification " + id + " at " + notification.FireDate.ToString("yyyy-MM-dd HH:mm") + ": " + title + " | " + message);
        }

        public static void NotificationClear()
        {
            Scheduled.Clear();
            Debug.Log("Notifications cleared");
        }
    }
}
