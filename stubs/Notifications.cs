// Stand-in for a local-notification service receiver (not a real service): logs when each reminder falls due.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NotificationManager : MonoBehaviour
{
    public static List<string> reminders = new List<string>();   // every message, last one at the end

    // Called just before the caller saves the new time, so each waits a frame and then reads it.
    public IEnumerator SetupDailyReminder() { yield return null; Report("Daily", "dayCollectTime"); }
    public IEnumerator SetupChestReminder() { yield return null; Report("Chest", "nextCollectTime"); }

    static void Report(string kind, string key)
    {
        int t = PlayerPrefs.GetInt(key, 0);
        string line = kind + " reminder set for " + DateTimeOffset.FromUnixTimeSeconds(t).UtcDateTime.ToString("yyyy-MM-dd HH:mm:ss") + " UTC";
        reminders.Add(line);
        Debug.Log(line);
    }
}
