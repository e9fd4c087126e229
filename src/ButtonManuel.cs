/*
 * Forwards NGUI's private OnClick message to the overridable btnClick so subclasses can handle
 * clicks.
 */
using UnityEngine;

public class ButtonManuel : MonoBehaviour {
    private void OnClick() {
        btnClick();
    }

    public virtual void btnClick() {

    }
}
