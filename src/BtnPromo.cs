/*
 * On click, sends the text in the linked NGUI input field to the promo manager.
 */
using UnityEngine;

public class BtnPromo : MonoBehaviour {

	public UIInput inputCode = null;

    void OnClick () {
		Management.Instance.promoManager.checkPromo (this.inputCode.value);
	}
}
