/*
 * Developer test button. On start it hides the TEST menu button when the app is in the PUBLISH
 * state. On click it runs the action picked by testType: it either adds 1000000 to the game's
 * total money or shows a sample notification.
 */
using UnityEngine;

public class BtnTest : MonoBehaviour {

	public BtnMenu btnTest;
	public TestType testType; 

	public enum TestType{
		GIVE_MONEY,
		NOTIFICATION
	}

	void Start(){
		// In PUBLISH the TEST menu's button is hidden.
		if (App.Instance.state == AppStates.State.PUBLISH) {
			btnTest.gameObject.SetActive (false);
		}
	}

	void OnClick(){

		switch (testType) {
		case TestType.GIVE_MONEY:
			testGiveMoney ();
			break;
		case TestType.NOTIFICATION:
			testNotification ();
			break;
		}
			
	}

	public void testGiveMoney(){
		DataCenter.Instance.gameData.totalMoney += 1000000;
	}

	public void testNotification(){
		UI_MainManager.Instance.uiNotificationManager.showNotificationGeneral ("Hello, I am notification",
			"I should fade in/out in 1 sec, stay 3 sec.",
			1f,3f);
	}
}
