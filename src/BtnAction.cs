/*
 * Holds an inspector-chosen ActionType for a button; the class defines no click handling.
 */
using UnityEngine;

public class BtnAction : MonoBehaviour
{
    public ActionType actionType;
	public enum ActionType
    {
		RATE, 
        FACEBOOK,
		TWITTER,
		WEB_SITE,
        TRY_NEW_GAME,
		MENU_BACK,
		RESTART,
		RESUME,
		NEXT
	};
}
