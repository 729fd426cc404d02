/*
 * Schedules repeating local reminders for "FreeGift" and "DailyReward", behind a one-time opt-in
 * window. A single instance survives scene loads. The ids it sends are kept in lists and mirrored
 * in PlayerPrefs as '|'-joined strings, so they can still be cancelled after a restart.
 * ScheduleNotification opens the Reminder window if it has not been answered, then starts
 * SetNotify, which waits until reminderIsShown is true. The window's buttons call
 * EnableNotification, DisableNotification or LaterNotification, which release the wait, store the
 * refusal, or stop the pending coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using Assets.SimpleAndroidNotifications;

public class LocalPush : MonoBehaviour {

	public static LocalPush current = null;
	
	List<int> freeGiftId;
	List<int> dailyRewardId;

	const string PlayerPrefsKeyFreeGiftId = "LocalPush.freeGiftId";
	const string PlayerPrefsKeyDailyRewardId = "LocalPush.dailyRewardId";
	public GameObject mainWin;
	public Transform content;

	/// <summary>
	/// 0 lets ScheduleNotification proceed and 1 stops it (set by DisableNotification).
	/// showReminder 0 means the window has not been answered yet.
	/// </summary>
	int allowScheduleNotification;
	int showReminder;
	bool reminderIsShown;
	Coroutine coroutine;

	private string notificationFreeGiftText;
	private string notificationFreeGiftTextDay;
	private string notificationDailyRewardText;
	private string notificationDailyRewardTextDay;

	static List<int> GetScheduledNotificaions(string PlayerPrefsKey)
	{
		List<int> scheduledNotificaions;
				
		if (PlayerPrefs.HasKey(PlayerPrefsKey))
		{
			// "12|13" becomes [12, 13]. Empty entries are dropped because an empty list is saved
			// as "". int.Parse throws on any text that isn't a number.
			scheduledNotificaions = PlayerPrefs.GetString(PlayerPrefsKey).Split('|').Where(i => i != string.Empty).Select(int.Parse).ToList();
		}
		else
		{
			scheduledNotificaions = new List<int>();
		}

		return scheduledNotificaions;
	}

	static void SetScheduledNotificaions(List<int> scheduledNotificaions, string PlayerPrefsKey)
	{
		// [12, 13] is stored as "12|13" and an empty list as "".
		PlayerPrefs.SetString(PlayerPrefsKey, string.Join("|", scheduledNotificaions.Select(i => i.ToString()).ToArray()));
	}

	/// <summary>
	/// This reads, appends and writes the whole string on every call, with no check for duplicates.
	/// It does not call Save.
	/// </summary>
	public static void AddScheduledNotificaion(int notificationId, string PlayerPrefsKey)
	{
		List<int> scheduledNotificaions = GetScheduledNotificaions(PlayerPrefsKey);
		scheduledNotificaions.Add(notificationId);
		SetScheduledNotificaions(scheduledNotificaions, PlayerPrefsKey);
	}

	public static void RemoveAllScheduledNotificaions(string PlayerPrefsKey)
	{
		SetScheduledNotificaions(new List<int>(), PlayerPrefsKey);
	}
    private NotificationCallback _notificationCallback;

	void Awake(){

		// The first instance wins and any later copy destroys itself.
		if (current == null) {
			current = this;
			DontDestroyOnLoad (gameObject);

            // The callback of the notification that opened the app is only logged here.
            _notificationCallback = NotificationManager.GetNotificationCallback();


            if (_notificationCallback != null)
            {
                Debug.Log("Awake GetNotificationCallback " + _notificationCallback.Id + " " + _notificationCallback.Data);
            }


            freeGiftId = new List<int>(GetScheduledNotificaions(PlayerPrefsKeyFreeGiftId));
		dailyRewardId = new List<int>(GetScheduledNotificaions(PlayerPrefsKeyDailyRewardId));

		} else {
			Destroy (gameObject);
		}
	}

	void Start () {

		if (PlayerPrefs.HasKey ("allowScheduleNotification")) {
			allowScheduleNotification = PlayerPrefs.GetInt ("allowScheduleNotification");
		} else {
			allowScheduleNotification = 0;
		}

		if (PlayerPrefs.HasKey ("showReminder")) {
			showReminder = PlayerPrefs.GetInt ("showReminder");
		} else {
			showReminder = 0;
		}

		// A stored answer releases SetNotify at once, so no window is needed.
		if (showReminder != 0) {
			reminderIsShown = true;
		}

		notificationFreeGiftText = LanguageManager.current.notificationFreeGiftText;
		notificationFreeGiftTextDay = LanguageManager.current.notificationFreeGiftTextDay;
		notificationDailyRewardText = LanguageManager.current.notificationDailyRewardText;
		notificationDailyRewardTextDay = LanguageManager.current.notificationDailyRewardTextDay;
	}

	public void ScheduleNotification(string id){

		if (allowScheduleNotification != 0) {
			Debug.Log("ScheduleNotification Dont Allow ");
			return;
		}

		// The window opens before the coroutine starts, and the coroutine then holds until the
		// user answers.
		if (showReminder == 0) ShowReminderWindow ();
		
		coroutine = StartCoroutine(SetNotify (id));
		
	}

	IEnumerator SetNotify(string id){

		// This yields every frame. Only EnableNotification, or a saved answer read in Start, sets
		// the flag. Disable and Later stop the coroutine instead.
		while (!reminderIsShown)
			yield return null;

		switch (id) {
		case "FreeGift":
			current.SetNotificationWithMessage (notificationFreeGiftText, notificationFreeGiftTextDay, "FreeGift", GlobalVariable.GetFreeGiftWaitTimer());
			break;
		case "DailyReward":
			current.SetNotificationWithMessage (notificationDailyRewardText, notificationDailyRewardTextDay, "DailyReward", GlobalVariable.DailyRewardWaitTimer);
			break;
		default:
			Debug.Log ("Wrong keyword");
			break;
		}
		


	}

	void SetNotificationWithMessage(string text, string textDay, string id, int tm){
		

		if (DeltaDNAManager.current != null) DeltaDNAManager.notificationOpened ();

		CancelSheduledById (id);

		// tm is in minutes.
		TimeSpan timeSpan = TimeSpan.FromMinutes(tm);
		

		// With tm = 60, the first notification comes 60 minutes out with text. The second comes 1
		// day and 60 minutes out with textDay. Each later one is 7 days after the one before, so
		// the twentieth is at 127 days and 60 minutes.
		for (int i = 0; i < 20; i++) {

			string generatedData = DateTime.Now.Add(timeSpan) + " " + i;

			var notificationParams = new NotificationParams
			{
				Id = NotificationIdHandler.GetNotificationId(),
				Delay = timeSpan,
				Title = id,
				Message = text,
				Ticker = "Ticker",
				Sound = true,
				Vibrate = true,
				Vibration  = new[] { 500, 500, 500, 500, 500, 500 },
				Light = true,
				LightOnMs = 1000,
				LightOffMs = 1000,
				LightColor = Color.red,
				SmallIcon = NotificationIcon.Bell,
				SmallIconColor = new Color(0, 0.5f, 0),
				LargeIcon = "app_icon", 
				ExecuteMode = NotificationExecuteMode.ExactAndAllowWhileIdle,
				CallbackData = generatedData
			};

			// The delay and text change only after the params are built, so this entry keeps its
			// own values and the next one gets the new ones.
			if (i < 1) {
				timeSpan = timeSpan.Add(TimeSpan.FromDays(1));
				text = textDay;
			} else {
				timeSpan = timeSpan.Add(TimeSpan.FromDays(7));
			}



			// The list keeps the id that SendCustom returns, while PlayerPrefs stores
			// notificationParams.Id.
			if (id == "FreeGift") {
				freeGiftId.Add (NotificationManager.SendCustom (notificationParams));
				AddScheduledNotificaion (notificationParams.Id, PlayerPrefsKeyFreeGiftId);
			}

			if (id == "DailyReward") {
				dailyRewardId.Add (NotificationManager.SendCustom (notificationParams));
				AddScheduledNotificaion (notificationParams.Id, PlayerPrefsKeyDailyRewardId);
			}

		}

		DebugFromList (NotificationIdHandler.GetScheduledNotificaions (), "Set");


		// This writes the appended id strings to disk.
		PlayerPrefs.Save ();
		

	}

	void DebugFromList(List<int> lst, string from){
		string str = from + ": ";
		for (int i = 0; i < lst.Count; i++) {
			str = str + lst [i].ToString () + "\n";
		}
		str =  str + "count " + lst.Count;
		Debug.Log (str);
	}

	void ResetAppBadgeIcon(){
	}

	void Cancel(){

	}

	void CancelSheduledById(string id){
		// Only the matching id's list is cancelled and emptied. An empty list leaves the stored
		// prefs alone.
		if (id == "FreeGift" && freeGiftId.Count > 0) {
			foreach (int notificationId in freeGiftId) {
				NotificationManager.Cancel (notificationId);
			}
			freeGiftId.Clear ();
			RemoveAllScheduledNotificaions (PlayerPrefsKeyFreeGiftId);
		}

		if (id == "DailyReward" && dailyRewardId.Count > 0) {
			foreach (int notificationId in dailyRewardId) {
				NotificationManager.Cancel (notificationId);
			}
			dailyRewardId.Clear ();
			RemoveAllScheduledNotificaions (PlayerPrefsKeyDailyRewardId);
		}

		DebugFromList (NotificationIdHandler.GetScheduledNotificaions (), "delete");
	}

	void CancelRecivedById(string id){
	}

	void ClearRecivedById(string id){
	}

	void ClearAllMessages(){

	}

	void OnApplicationFocus(bool focusStatus){

		if (focusStatus) {
           
            // The launch callback is checked again each time the app regains focus, and only
            // logged.
            _notificationCallback = NotificationManager.GetNotificationCallback();

            if (_notificationCallback != null)
            {
                Debug.Log("GetNotificationCallback " + _notificationCallback.Id + " " + _notificationCallback.Data);
            }
        }


	}

	public void EnableNotification(){

		// Setting the flag lets a waiting SetNotify schedule right away. Both answers are saved so
		// the window is not shown again.
		reminderIsShown = true;
		allowScheduleNotification = 0;
		showReminder = 1;

		PlayerPrefs.SetInt ("allowScheduleNotification", allowScheduleNotification);
		PlayerPrefs.SetInt ("showReminder", showReminder);

		PlayerPrefs.Save ();

		DestroyMainWin ();
	}
	public void DisableNotification(){
		// Storing 1 makes every later ScheduleNotification return early.
		StopCoroutine (coroutine);

		allowScheduleNotification = 1;
		showReminder = 1;

		PlayerPrefs.SetInt ("allowScheduleNotification", allowScheduleNotification);
		PlayerPrefs.SetInt ("showReminder", showReminder);
		PlayerPrefs.Save ();

		DestroyMainWin ();

	}

	public void LaterNotification(){

		// No prefs change here, so showReminder stays 0 and the window opens again on the next
		// ScheduleNotification.
		StopCoroutine (coroutine);

		DestroyMainWin ();

	}

	void ShowReminderWindow(){
		// content must be set by SetCanvas or the inspector before the window is shown.
		mainWin =  (GameObject) Instantiate (Resources.Load("windows/Reminder"));
		mainWin.transform.SetParent (content, false);
	}

	void DestroyMainWin(){

		if (mainWin != null) {
			Destroy (mainWin);
			mainWin = null;
			Resources.UnloadAsset(mainWin);
		}

	}

	public void SetCanvas(Transform t){
		content = t;
	}

	/// <summary>
	/// Only the in-memory flags are reset. PlayerPrefs keeps the saved answer.
	/// </summary>
	public void Reset(){

		reminderIsShown = false;
		allowScheduleNotification = 0;
		showReminder = 0;
	}
}
