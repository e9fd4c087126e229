/*
 * On click, applies the inspector-set world draw distance to the live settings and saves it to the
 * data center, but only when settingType is WOLRD_DRAW_DISTANCE.
 */
using UnityEngine;

public class BtnSettingsCheckBox : MonoBehaviour
{
    public SettingType settingType;
    public Settings.WorldDrawDistance worldDrawDistance = Settings.WorldDrawDistance.OPTIMUM;

    public enum SettingType {
        NONE,
        WOLRD_DRAW_DISTANCE,
    }

    private void OnClick() {
        if (settingType == SettingType.WOLRD_DRAW_DISTANCE) {
            SettingsManager.Instance.settings.setWorldDrawDistance(worldDrawDistance);
            // The enum cast converts by underlying integer, so the order of the two
            // WorldDrawDistance enums must match for each value to map to its counterpart.
            DataCenter.Instance.settingData.setWorldDrawDistance((SettingsData.WorldDrawDistance)worldDrawDistance, true);
        }
    }
}
