using UnityEngine;

/// <summary>
/// Data of one queued notification. isSame is the filter UI_NotificationManager uses against repeats.
/// </summary>
public class UI_Notification_Data
{
    public UI_Notifications.Notifications notificationType;

    public virtual bool isSame(UI_Notification_Data notificationData)
    {
        return notificationData != null && notificationData.notificationType == notificationType;
    }
}
