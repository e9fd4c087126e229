using UnityEngine;

/// <summary>
/// Notification kinds. Every notification is drawn the same way, so there is one kind.
/// </summary>
public class UI_Notifications
{
    public enum Notifications
    {
        GENERAL
    }
}
