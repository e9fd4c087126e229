/*
 * Chest notice panel that plays by itself. start slides it in, and the finish of the slide-in
 * begins a slide-out after a three-second hold. The finish of the slide-out resets the panel,
 * removes both callbacks and has the parent hide it without the quest end box. While active,
 * updateQuestInfo shows the quest reward as dollars.
 */
using UnityEngine;

public class UI_QuestInfo_Chest : UI_QuestInfo {
	public GameObject mainContainer;
	public Transform startPoint;
	public Transform endPoint;
	public UILabel lblMoney;

	public TweenPosition tweenPosition;
	public EventDelegate eventDelegate;
	
	public TweenPosition tweenPosition02;
	public EventDelegate eventDelegate02;
	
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
			lblMoney.text = StringFormatter.getMoneyAsDollars(quest.questCompletionMoney);
		}
	}
	
	public override void animateStart (){
		tweenPosition = TweenPosition.Begin(mainContainer, 1 , endPoint.localPosition);
		tweenPosition.method = UITweener.Method.EaseOut;
		// Registering animateEnd here makes the panel leave on its own after it has been shown.
		eventDelegate = EventDelegate.Add(tweenPosition.onFinished, animateEnd);
		tweenPosition.Play();
	}
	
	public override void animateEnd (){
		tweenPosition02 = TweenPosition.Begin(mainContainer, 1 , startPoint.localPosition);
		tweenPosition02.method = UITweener.Method.EaseOut;
		tweenPosition02.delay = 3;
		eventDelegate02 = EventDelegate.Add(tweenPosition02.onFinished, onAnimationComplete);
		tweenPosition02.Play();
	}
	
	public override void onAnimationComplete (){
		reset();
		tweenPosition.RemoveOnFinished(eventDelegate);
		tweenPosition02.RemoveOnFinished(eventDelegate02);
		// Both fields refer to the tween that Begin reuses on mainContainer, so clearing the delay
		// keeps the next slide-in from waiting three seconds.
		tweenPosition02.delay = 0;
		uiGamePlayQuestInfo.questAndAnimationFullyEnded(this, false);
	}
	
	public override void reset (){
		mainContainer.transform.localPosition = startPoint.localPosition;
	}
	#endregion
}
