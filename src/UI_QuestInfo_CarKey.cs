/*
 * Car-key notice panel that plays by itself. start slides it in, and the finish of the slide-in
 * starts the slide-out after a three-second hold. The finish of the slide-out resets the panel,
 * detaches both callbacks and has the parent hide it without a quest end box. stop also calls
 * animateEnd, and updateQuestInfo writes no labels.
 */
using UnityEngine;

public class UI_QuestInfo_CarKey : UI_QuestInfo {
	public GameObject mainContainer;
	public Transform startPoint;
	public Transform endPoint;
	public UILabel lblCarKeyCollected;
	public UILabel lblCarKeyTotalNeed;
	public UILabel lblCarKeyCollectedPercentage;
	public UILabel lblCarKeyActiveOnMap;
	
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
		}
	}
	
	public override void animateStart (){
		tweenPosition = TweenPosition.Begin(mainContainer, 1 , endPoint.localPosition);
		tweenPosition.method = UITweener.Method.EaseOut;
		// Chaining animateEnd here makes the panel leave on its own once shown, whether or not the
		// quest reports completion.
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
		// The shared tween's delay is cleared, so the next slide-in does not wait.
		tweenPosition02.delay = 0;
		
		// Passing false tells the parent not to show the quest end box.
		uiGamePlayQuestInfo.questAndAnimationFullyEnded(this, false);
	}
	
	public override void reset (){
		mainContainer.transform.localPosition = startPoint.localPosition;
	}
	#endregion
}
