/*
 * Slides a reward box in showing moneyEarned as dollars, then slides it back out after a
 * two-second hold. The caller sets moneyEarned before start. The finish of the slide-in triggers
 * stop. The finish of the slide-out runs onAnimationComplete, which snaps the box back, detaches
 * both callbacks and notifies uiGamePlayQuestInfo.
 */
using UnityEngine;

public class UI_QuestEndBox : UI_QuestInfo {

	public GameObject mainContainer;
	public Transform startPoint;
	public Transform endPoint;
	public UILabel lblMoneyEarned;
	
	public TweenPosition tweenPosition01;
	public TweenPosition tweenPosition02;
	public EventDelegate eventDelegate01;
	public EventDelegate eventDelegate02;
	
	public int moneyEarned;
	
	
	public override void setUpInitial (){
		reset();
	}
	
	public override void start (){
		isActive = true;
		lblMoneyEarned.text = StringFormatter.getMoneyAsDollars(moneyEarned);
		
		
		animateStart();
	}
	
	public override void stop (){
		animateEnd();
	}
	
	public override void animateStart (){
		tweenPosition01 = TweenPosition.Begin(mainContainer, 1 , endPoint.localPosition);
		tweenPosition01.method = UITweener.Method.EaseOut;
		// Registering stop here lets the box leave without any outside call.
		eventDelegate01 = EventDelegate.Add(tweenPosition01.onFinished, stop);
		
		tweenPosition01.Play();
		
	}
	
	public override void animateEnd (){
		tweenPosition02 = TweenPosition.Begin(mainContainer, 1 , startPoint.localPosition);
		
		tweenPosition02.method = UITweener.Method.EaseOut;
		tweenPosition02.delay = 2;
		eventDelegate02 = EventDelegate.Add(tweenPosition02.onFinished, onAnimationComplete);
		tweenPosition02.Play();
	}
	
	public override void onAnimationComplete (){
		reset();
		tweenPosition01.RemoveOnFinished(eventDelegate01);
		tweenPosition02.RemoveOnFinished(eventDelegate02);
		// The shared tween's delay is cleared, so the next slide-in does not wait.
		tweenPosition02.delay = 0;
		
		uiGamePlayQuestInfo.questEndBoxAnimationCompleted();
	}
	
	public override void reset (){
		mainContainer.transform.localPosition = startPoint.localPosition;
	}
	
}
