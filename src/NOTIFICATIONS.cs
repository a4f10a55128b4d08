/*
 * ScheduleNotification cancels every pending Android notification, then queues one that fires
 * hours_until_next_notification hours later, with remotely configured title and text.
 */
using UnityEngine;
using Assets.SimpleAndroidNotifications;


public class NOTIFICATIONS : MonoBehaviour {

	private int hours_until_next_notification;


	void Start () {
		
	}



	private void RegisterForNotif() {
	}



	private void ScheduleNotification() {

		// Cancelling first stops repeated calls from stacking notifications.
		NotificationManager.CancelAll ();
		NotificationManager.SendWithAppIcon (System.TimeSpan.FromHours(hours_until_next_notification), RemoteVariables.NOTIFICATION_TEXT_ANDROID_TITLE, RemoteVariables.NOTIFICATION_TEXT_ANDROID, new Color (0, 0.6f, 1), NotificationIcon.Message);

	}





}
