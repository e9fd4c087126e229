using UnityEngine;

/// <summary>
/// Base for the UI sub-managers. UI_MainManager.setUp runs setUpInitials of each one.
/// </summary>
public class UI_Manager : MonoBehaviour
{
    public virtual void setUpInitials()
    {

    }
}
