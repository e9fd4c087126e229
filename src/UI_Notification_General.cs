using UnityEngine;

/// <summary>
/// Draws a general notification: fades in over timeFade, stays timeStay, fades out over timeFade,
/// then tells UI_NotificationManager it has ended. Runs on unscaled time, so it also plays while the
/// game is paused (Time.timeScale zero).
/// </summary>
public class UI_Notification_General : UI_Part
{
    [Header("Notification Widgets")]
    public UISprite spriteBackground;
    public UILabel lblHeadline;
    public UILabel lblText;

    public UI_Notification_General_Data notificationData;
    public bool isShowing = false;
    public float timer;                             //Unscaled seconds since show

    public void setNotification(UI_Notification_General_Data notificationData)
    {
        this.notificationData = notificationData;

        lblHeadline.text = notificationData.headline;
        lblText.text     = notificationData.text;
    }

    public void show()
    {
        reset();
        setActivePart(true);

        isShowing = true;
        log("Showing: " + notificationData.headline);
    }

    void Update()
    {
        if (!isShowing) return;

        timer += Time.unscaledDeltaTime;

        float timeFade = notificationData.timeFade;
        float timeStay = notificationData.timeStay;

        if (timer < timeFade)
        {
            setAlpha(timer / timeFade);                                         //Fade in
        }
        else if (timer < timeFade + timeStay)
        {
            setAlpha(1);                                                        //Stay
        }
        else if (timer < timeFade + timeStay + timeFade)
        {
            setAlpha(1 - (timer - timeFade - timeStay) / timeFade);             //Fade out
        }
        else
        {
            // Hidden before the manager is told, since the manager may show the next one at once
            isShowing = false;
            setActivePart(false);

            UI_MainManager.Instance.uiNotificationManager.notificationFullyEnded();
        }
    }

    /// <summary>
    /// Stops the notification on screen, if any, and hides it without telling the manager.
    /// </summary>
    public void forceClear()
    {
        isShowing = false;
        reset();
        setActivePart(false);
    }

    public override void reset()
    {
        timer = 0;
        setAlpha(0);
    }

    public override void setActivePart(bool active)
    {
        NGUITools.SetActive(gameObject, active);
    }

    private void setAlpha(float alpha)
    {
        setAlpha(spriteBackground, alpha);
        setAlpha(lblHeadline, alpha);
        setAlpha(lblText, alpha);
    }

    private void setAlpha(UIWidget widget, float alpha)
    {
        Color color  = widget.color;
        color.a      = alpha;
        widget.color = color;
    }

    public void log(string info)
    {
        MasterDebug.log("UI_Notification_General: " + info);
    }
}
