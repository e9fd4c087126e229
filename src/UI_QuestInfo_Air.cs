/*
 * Air-time quest panel that slides in on start and slides out on stop. While active it refreshes
 * the countdown, the current and best air time, the reward and a progress bar. When the slide-out
 * tween finishes, onAnimationComplete snaps the panel back, removes its callback and asks the
 * parent to hide it and show the quest end box.
 */
using UnityEngine;

public class UI_QuestInfo_Air : UI_QuestInfo {
	public GameObject mainContainer;
	public Transform startPoint;
	public Transform endPoint;
	
	
	
	public UILabel lblCountDown;
	public UILabel lblAir;
	public UILabel lblBest;
	public UILabel lblMoney;
	public UIProgressBar progressBar;
	
	public TweenPosition tweenPosition;
	public EventDelegate eventDelegate;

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
	
	public override void updateQuestInfo (){
		if (isActive){
			lblCountDown.text = Management.Instance.timeManager.countDownTimer.ToString("0.0");
			lblAir.text = Management.Instance.vehicleManager.playerVehicle.airTime.ToString("0.00");
			lblBest.text = DataCenter.Instance.gameData.bestAirTime.ToString("0.0");
			lblMoney.text = StringFormatter.getMoneyAsDollars(quest.questCompletionMoney);
			
			// The bar fills as airTime / 6, so 3 seconds shows 0.5; from 5 seconds on it is not
			// updated and stays near 5/6.
			if (Management.Instance.vehicleManager.playerVehicle.airTime < 5.0f){
				progressBar.value = Management.Instance.vehicleManager.playerVehicle.airTime / 6;
			}else if (Management.Instance.vehicleManager.playerVehicle.airTime < 0.1f){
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
		// Only the slide-out registers a finish callback, so the slide-in ends without notifying
		// anyone.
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
