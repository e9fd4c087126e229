/*
 * Teleport button with two roles chosen by actionType. A point button tells mapGpsManager that
 * teleportPointId is selected, and a buy button asks it to teleport. teleport() takes no point
 * argument, so it depends on a point selected earlier through selectTeleportPointId.
 */
using UnityEngine;

public class BtnTeleport : MonoBehaviour
{
    public int teleportPointId;
    public ActionType actionType;
    public enum ActionType {
        TELEPORT_POINT,
        BUY_TELEPORT,
    }

    private void OnClick() {
        switch (actionType) {
            case ActionType.TELEPORT_POINT:
                doTeleportPoint();
                break;
            case ActionType.BUY_TELEPORT:
                doBuyTeleport();
                break;
            default:
                break;
        }
    }

    private void doTeleportPoint() {

        Management.Instance.mapGpsManager.selectTeleportPointId(teleportPointId);
    }

    private void doBuyTeleport() {
        Management.Instance.mapGpsManager.teleport();
    }

}
