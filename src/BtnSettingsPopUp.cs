/*
 * Keeps a settings popup in step with game settings. On Awake it takes the UIPopupList from its
 * own GameObject and subscribes to that list's onChange. Each change then parses the selected text
 * into the live settings and saves the resulting enum to the data center. popUpType chooses
 * between vehicle control and main hand.
 */
using UnityEngine;

public class BtnSettingsPopUp : MonoBehaviour
{
    public UIPopupList uiPopUpList;
    public PopUpType popUpType;

    public enum PopUpType {
        NONE,
        VEHICLE_CONTROL,
        HAND_USED,
    }

    private void Awake() {
        // Replaces any inspector-assigned list with the component on this object, so the script
        // must sit on the popup itself.
        uiPopUpList = gameObject.GetComponent<UIPopupList>();
        EventDelegate.Add(uiPopUpList.onChange, onPopUpListChange);
    }

    public void onPopUpListChange() {
        switch(popUpType) {
            case PopUpType.VEHICLE_CONTROL:
                SettingsManager.Instance.settings.setControlTypeFromUI(uiPopUpList.value);
                // controlType is read back after setControlTypeFromUI, so the saved value is what
                // the settings resolved from the label text; the cast is by underlying integer.
                DataCenter.Instance.settingData.setVehicleControl((SettingsData.VehicleControl)SettingsManager.Instance.settings.controlType, true);
                break;
            case PopUpType.HAND_USED:
                SettingsManager.Instance.settings.setHandTypeFromUI(uiPopUpList.value);
                // Follows the same pattern for hand type: parse the text into settings, read the
                // enum back, and save it.
                DataCenter.Instance.settingData.setHandMain((SettingsData.HandMain)SettingsManager.Instance.settings.handType, true);
                break;
            default:
                break;
        }
    }
}
