/*
 * Static helpers for local notifications. Opening the game renders the main camera if one exists,
 * then clears notifications. The hour overload turns the hour into a date today.
 */
using System;
using UnityEngine;

public class NotificationSDK
{
    public static void NofificationGameCloseMessage()
    {

    }

    public static void NofificationGameOpenMessage()
    {
        if (Camera.main != null)
            Camera.main.Render();
        CleanNotification();

    }

    public static void NotificationMessage(string message, int hour, bool isRepeatDay)
    {
        int nowYear = DateTime.Now.Year;
        int nowMonth = DateTime.Now.Month;
        int nowDate = DateTime.Now.Day;
        // Example: hour 21 becomes today at 21:00:00. An hour outside 0–23 throws
        // ArgumentOutOfRangeException, and an hour already past yields a negative interval.
        DateTime NotificationDateTime = new DateTime(nowYear, nowMonth, nowDate, hour, 0, 0);
        NotificationMessage(message, NotificationDateTime, isRepeatDay);
    }

    public static void NotificationMessage(string message, DateTime newDate, bool isRepeatDay)
    {
        long interval = (newDate.Ticks - DateTime.Now.Ticks) / TimeSpan.TicksPerSecond;

    }

    public static void CleanNotification()
    {

    }

}
