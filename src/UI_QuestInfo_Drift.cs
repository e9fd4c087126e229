/*
 * Drift-time quest panel that slides in on start and slides out on stop. While active it refreshes
 * the countdown, the current and best drift time, the reward and a progress bar. When the
 * slide-out finishes, the panel resets, removes its callback and asks the parent to hide it and
 * show the quest end box.
 */
using UnityEngine;

public class UI_QuestInfo_Drift : UI_QuestInfo {
	public GameObject mainContainer;
	public Transform startPoint;
	public Transform endPoint;
	
	public UILabel lblCountDown;
	public UILabel lblDrift;
	public UILabel lblBest;
	public UILabel lblMoney;
	
	public GameObject boxMoney;
	
	public UIProgressBar progressBar;
	
	public TweenPosition tweenPosition;
	public EventDelegate eventDelegate;
	
	#region MonoBehaviour

	/// <summary>
	/// Subscribing while enabled and unsubscribing on disable keeps the static event from calling a
	/// disabled panel.
	/// </summary>
	private void OnEnable () {
		VehicleAttachment.onDriftCompleted += driftCompleted;
	}

	private void OnDisable () {
		VehicleAttachment.onDriftCompleted -= driftCompleted;
	}
	#endregion

	#region UI_QuestInfo
	
	public override void setUpInitial (){
		reset();
	}
	
	public override void start (){
		isActive = true;
		animateStart();
	}
	
	public override void stop (){
		animateEnd();
	}
	
	public void driftCompleted (float time){
		if (isActive){
		}
	}
	
	public override void updateQuestInfo (){
		if (isActive){
			lblCountDown.text = Management.Instance.timeManager.countDownTimer.ToString("0.0");
			lblDrift.text = Management.Instance.vehicleManager.playerVehicle.driftTime.ToString("0.00");
			lblBest.text = DataCenter.Instance.gameData.bestDriftTime.ToString("0.0");
			lblMoney.text = StringFormatter.getMoneyAsDollars(quest.questCompletionMoney);
			
			// The bar shows driftTime / 6, so a 3-second drift fills it halfway; from 5 seconds on
			// it is not updated and stays near 5/6.
			if (Management.Instance.vehicleManager.playerVehicle.driftTime < 5.0f){
				progressBar.value = Management.Instance.vehicleManager.playerVehicle.driftTime / 6;
			}else if (Management.Instance.vehicleManager.playerVehicle.driftTime < 0.1f){
				progressBar.value = 0;
			}
				
		}
	}
	
	public override void animateStart (){
		tweenPosition = TweenPosition.Begin(mainContainer, 1 , endPoint.localPosition);
		tweenPosition.method = UITweener.Method.EaseOut;
		tweenPosition.Play();
		
		
	}
	
	public override void animateEnd (){
		tweenPosition = TweenPosition.Begin(mainContainer, 1 , startPoint.localPosition);
		tweenPosition.method = UITweener.Method.EaseOut;
		// Only the slide-out registers a callback, so the parent is told only after the panel has
		// left the screen.
		eventDelegate = EventDelegate.Add(tweenPosition.onFinished, onAnimationComplete);
		tweenPosition.Play();
	}
	
	public override void onAnimationComplete (){
		reset();
		tweenPosition.RemoveOnFinished(eventDelegate);
		uiGamePlayQuestInfo.questAndAnimationFullyEnded(this, true);
	}
	
	public override void reset (){
		mainContainer.transform.localPosition = startPoint.localPosition;
	}
	
	#endregion
}
