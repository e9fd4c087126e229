/*
 * Copies a HelpItemData's headline and description into the template's two NGUI labels.
 */
using UnityEngine;

public class UI_HelpItem_Template : MonoBehaviour {

    public UILabel lblHeadline;
    public UILabel lblDescription;

    public void setValuesUI(HelpItemData dataObject) {
        lblHeadline.text = dataObject.headline;
        lblDescription.text = dataObject.description;
    }
}
