/*
 * Ambulance quest panel with a heart that drains with the countdown and pulses while shown.
 * setUpBeforeRun refills the heart, and start slides the panel in and loops a scale tween on the
 * heart. updateQuestInfo refreshes the countdown, the reward and the heart's fill. On stop the
 * panel slides out; when that finishes, the pulse is disabled, the panel is reset and the parent
 * hides it and shows the quest end box.
 */
using UnityEngine;

public class UI_QuestInfo_Ambulance : UI_QuestInfo {
	public QuestAmbulance questAmbulance;
	public GameObject mainContainer;
	public Transform startPoint;
	public Transform endPoint;
	
	public UILabel lblCountDown;
	public UILabel lblBest;
	public UILabel lblMoney;
	
	public UISprite spriteHeart;
	
	public TweenPosition tweenPosition;
	public TweenScale tweenScale;
	public EventDelegate eventDelegate;

	#region UI_QuestInfo
	
	public override void setUpInitial (){
		reset();
	}
	
	public override void setUpBeforeRun (){
		spriteHeart.fillAmount = 1;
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
			lblMoney.text = StringFormatter.getMoneyAsDollars(quest.questCompletionMoney);
			// Fill is remaining time over the quest's total time, so 30 of 60 seconds shows a half
			// heart.
			spriteHeart.fillAmount = Management.Instance.timeManager.countDownTimer / questAmbulance.questTime;
		}
	}
	
	public override void animateStart (){
		tweenPosition = TweenPosition.Begin(mainContainer, 1 , endPoint.localPosition);
		tweenPosition.method = UITweener.Method.EaseOut;
		tweenPosition.Play();
		
		// reset leaves the heart at 0.85 scale, so the looping tween pulses between that scale and
		// 1.2.
		tweenScale = TweenScale.Begin(spriteHeart.gameObject, 1 ,new  Vector3(1.2f, 1.2f, 1.2f));
		tweenScale.enabled = true;
		tweenScale.style = UITweener.Style.Loop;
		tweenScale.Play();
		
	}
	
	public override void animateEnd (){
		tweenPosition = TweenPosition.Begin(mainContainer, 1 , startPoint.localPosition);
		tweenPosition.method = UITweener.Method.EaseOut;
		eventDelegate = EventDelegate.Add(tweenPosition.onFinished, onAnimationComplete);
		tweenPosition.Play();
	}
	
	public override void onAnimationComplete (){
		reset();
		tweenScale.enabled = false;
		tweenPosition.RemoveOnFinished(eventDelegate);
		uiGamePlayQuestInfo.questAndAnimationFullyEnded(this, true);
	}
	
	public override void reset (){
		spriteHeart.fillAmount = 1;
		mainContainer.transform.localPosition = startPoint.localPosition;
		// Restores the base scale the next pulse starts from.
		spriteHeart.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
	}
	
	#endregion
}
