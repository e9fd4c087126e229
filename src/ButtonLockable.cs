/*
 * Base button that sends each click down a success or failure path according to isLocked, and
 * subclasses override those two virtual methods. setLockCondition updates the flag, shows or hides
 * the lock sprite, and calls a hook so subclasses can make extra changes.
 */
using UnityEngine;

public class ButtonLockable : ButtonManuel
{
    public UISprite spriceLock;
    /// <summary>
    /// The button starts locked, so clicks take the failure path until setLockCondition(false) is
    /// called.
    /// </summary>
    public bool isLocked = true;

    public void setLockCondition(bool locked) {
        isLocked = locked;

        // The lock sprite is optional; without one, only the flag and the hook change.
        if (spriceLock != null)
            NGUITools.SetActive(spriceLock.gameObject, locked);

        setOtherLockConditionSettings(locked);
    }

    public override void btnClick() {
        if (!isLocked)
            btnClickSuccessful();
        else
            btnClickNotSuccessful();
    }

    public virtual void btnClickSuccessful() {

    }

    public virtual void btnClickNotSuccessful() {

    }

    public virtual void setOtherLockConditionSettings(bool locked) {

    }
}
