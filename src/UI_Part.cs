using UnityEngine;

/// <summary>
/// Base for parts shown inside a screen or menu (play parts, game-over parts, notifications).
/// The owner resets a part, calls setActivePart, toggles its object, and runs setUp when it is shown.
/// </summary>
public class UI_Part : MonoBehaviour
{
    public virtual void setUp()
    {

    }

    public virtual void updateUI()
    {

    }

    public virtual void reset()
    {

    }

    public virtual void setActivePart(bool active)
    {

    }
}
