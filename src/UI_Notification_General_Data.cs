using UnityEngine;

/// <summary>
/// A general notification: headline and text, faded in and out over timeFade seconds, kept timeStay seconds.
/// </summary>
public class UI_Notification_General_Data : UI_Notification_Data
{
    public string headline;
    public string text;
    public float timeFade;
    public float timeStay;

    public UI_Notification_General_Data(string headline, string text, float timeFade, float timeStay)
    {
        notificationType = UI_Notifications.Notifications.GENERAL;

        this.headline = headline;
        this.text     = text;
        this.timeFade = timeFade;
        this.timeStay = timeStay;
    }

    /// <summary>
    /// The same headline and text count as the same notification, whatever the times.
    /// </summary>
    public override bool isSame(UI_Notification_Data notificationData)
    {
        if (!base.isSame(notificationData)) return false;

        UI_Notification_General_Data other = (UI_Notification_General_Data)notificationData;

        return other.headline == headline && other.text == text;
    }
}
