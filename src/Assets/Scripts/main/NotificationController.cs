/*
 * Schedules a fixed series of local reminder notifications and tracks whether the player has them
 * switched on. Init picks one title and message from a remote parameter and builds the
 * notification IDs. It then registers this object as the notification service's delegate, which
 * exposes the enabled flag and the IDs. Turning the flag on schedules every reminder, and turning
 * it off clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivaRix.Common.Interface;
using BrivaRix.Analytics;
using HiStudioGames.App;
using HiStudioGames.Notification;
using HiStudioGames.Utils;
using Newtonsoft.Json;
using UnityEngine;

namespace BrivaRix.NorteFen
{
	class NotificationController : ILocalNotifyDelegate
		{
		private int[] m_notifyIds;
		private int startId = 1000;
		private string notificationTitle = string.Empty;
		private string notificationMessage = string.Empty;
		private int notificationNumbers = 5;
		private string notificationTime = "19:00";

		public NotificationController()
		{
		}

		public bool IsEnable
		{
				get
				{
						// A missing key means the player never chose, so notifications default to
						// enabled and that default is stored.
						if (!PlayerPrefs.HasKey("NotifyEnabled"))
						{
								PlayerPrefs.SetInt("NotifyEnabled", 1);
						}
						return Convert.ToBoolean(PlayerPrefs.GetInt("NotifyEnabled"));
				}
				set
				{
						if (value)
						{
								AddAllNotifications();
						}
						else
						{
								LocalNotifyServices.NotificationClear();
						}
						PlayerPrefs.SetInt("NotifyEnabled", Convert.ToInt32(value));
				}
		}


		public void Init()
		{          
			SetPushMessage();
			InitIDs();
			LocalNotifyServices.Init(this);
			if (!LocalNotifyServices.IsRegisterLocalRequestShown())
			{
					LocalNotifyServices.RegisterLocal(null);
			}
		}

		private void InitIDs()
		{
			var tmpIDs = new List<int>( );
			for (int i = 0; i < notificationNumbers; i++)
			{
					// With startId 1000 and five notifications, the IDs are 1001 to 1005.
					tmpIDs.Add( startId + ( i + 1 ) );
			}
			m_notifyIds = tmpIDs.ToArray( );
		}

		private void SetPushMessage()
		{
			var pushWord = new List<PushMessage>() { };
			var pushWordList = DataStorage.GetString(AppService.CATEG_APPPARAMS, "BrivaRix_PushWordList", string.Empty);
			if (!string.IsNullOrEmpty(pushWordList))
			{            
				// Expects Title|Message entries separated by '#'; entries without '|' are skipped,
				// and only the first two '|' parts are used.
				var pushStrList = pushWordList.Split('#');
				for (var i = 0; i < pushStrList.Length; i++)
				{
					if (!(string.IsNullOrEmpty(pushStrList[i]) || !pushStrList[i].Contains("|")))
							pushWord.Add(new PushMessage {
								Title = pushStrList[i].Split('|')[0], 
								Message = pushStrList[i].Split('|')[1]
							});
				}
			}
			else
			{
					Debug.LogError("请配置推送信息！");
			}
			
			if (pushWord.Count > 0)
			{
				// The integer Range excludes its upper bound, so any index from 0 to Count-1 can
				// be picked; with no valid entries the title and message stay empty.
				var item = pushWord[UnityEngine.Random.Range(0, pushWord.Count)];
				notificationTitle = item.Title;
				notificationMessage = item.Message;
			}
		}

		#region ILocalNotifyDelegate
		public int LocalNotifyEnabled
		{
			get { return Convert.ToInt32(IsEnable); }
		}

		public int[] AllNotifyId
		{
			get { return m_notifyIds; }
		}

		public void AddAllNotifications()
		{
			var tmpList = notificationTime.Trim().Split(new [] { ':' });
			int hour = int.Parse(tmpList[0]);
			int minute = int.Parse(tmpList[1]);
			int curDay = 0;
			for (int i = 0; i < notificationNumbers; i++)
			{
				// The offset accumulates, so the five reminders fall 1, 3, 6, 10 and 15 days out,
				// each at the hour and minute parsed from notificationTime.
				curDay += (i + 1);
				LocalNotifyServices.AddNotification(notificationTitle, notificationMessage, notificationTitle, notificationMessage, m_notifyIds[i], curDay, hour, minute
					, NotifyRepeatMode.DontRepeat, m_notifyIds[i].ToString());            
			}
		}

		public void OpenViaNotify(string notifySource, bool isResume)
		{
			if (!string.IsNullOrEmpty(notifySource))
			{
				GTAController.GTAOpenAppOpenByNotificationEvent(string.Empty, notifySource);
			}
		}

		#endregion
	}

		public class PushMessage
		{
				public PushMessage()
				{ }

        public string Title
				{ get; set; }

				public string Message
				{ get; set; }
		}
}
