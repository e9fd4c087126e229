using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class manager for UI notifications system. You can draw here any type of notifications. Use filtering.
/// </summary>
public class UI_NotificationManager : UI_Manager
{
    /// <summary>
    /// Holds at most 5 entries. The head is the notification on screen, and it stays queued until
    /// notificationFullyEnded removes it.
    /// </summary>
    public Queue<UI_Notification_Data> queuedNotificationDataList;    //Save the notifications allowed

    public bool isShowingNotification = false;                        //Is a bool, that control the whole system

    [Header("Notifications Reference")]
    public UI_Notification_General notificationGeneral;
    public UI_Notification_Data previousNotification;                //We save the last notification for filtering pruposes

    public override void setUpInitials()
    {
        queuedNotificationDataList = new Queue<UI_Notification_Data>();

        notificationGeneral.setActivePart(false);
    }

    public void showNotification(UI_Notification_Data notificationData)
    {
        addToQueue(notificationData);
    }

    public void showNotificationGeneral(string headline, string text, float timeFade, float timeStay)
    {
        addToQueue(new UI_Notification_General_Data(headline, text, timeFade, timeStay));
    }

    private void addToQueue(UI_Notification_Data notificationData)
    {
        //Control total size for queue
        if (queuedNotificationDataList.Count < 5 && notificationData != null)
        {
            if (previousNotification == null && !isShowingNotification)
            {
                //If this is the first one, let pass
                queuedNotificationDataList.Enqueue(notificationData);
            }
            else if (previousNotification != null && !previousNotification.isSame(notificationData))
            {
                //Filtering, don't alow same notification back to back
                queuedNotificationDataList.Enqueue(notificationData);
            }

            //Set data for filtering proposes
            previousNotification = notificationData;

            checkQueue();
        }
    }

    /// <summary>
    /// If there is notifications to translate to screen, start
    /// </summary>
    private void checkQueue()
    {
        //Check to start a new notification if is the case, for each notification type
        if (!isShowingNotification && queuedNotificationDataList.Count > 0 && queuedNotificationDataList.Peek().notificationType == UI_Notifications.Notifications.GENERAL)
        {
            //Set the data and call the notification system
            notificationGeneral.setNotification((UI_Notification_General_Data)queuedNotificationDataList.Peek());
            // The shown item is only peeked, not removed, so the count of 5 includes the one on
            // screen.
            notificationGeneral.show();

            //Lock acess to others notifications
            isShowingNotification = true;
        }
    }

    /// <summary>
    /// Called by each notification system, to tell the manager, the notification is done
    /// </summary>
    public void notificationFullyEnded()
    {
        //Allow new notifications
        isShowingNotification = false;

        //Clear top from list, after fully showed
        if (queuedNotificationDataList.Count > 0) queuedNotificationDataList.Dequeue();

        //Clear previous, once nothing waits: a waiting one is still the last queued for filtering
        if (queuedNotificationDataList.Count == 0) previousNotification = null;

        checkQueue();
    }

    public void forceClearNotifications()
    {
        //Clear notification system
        isShowingNotification = false;
        // The flag, the queue and the filter are all reset together, so the next request counts as
        // the first one.
        queuedNotificationDataList.Clear();

        previousNotification = null; //Clear previous

        //Reset all notification systems
        notificationGeneral.forceClear();
    }
}
