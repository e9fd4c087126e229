/*
 * Quest info panel that slides in and out and shows the time countdown while active. start sets
 * isActive and tweens mainContainer to endPoint over one second with ease-out. stop tweens it back
 * to startPoint. When that return tween finishes, onAnimationComplete snaps the container to
 * startPoint, detaches its callback and reports the end to uiGamePlayQuestInfo.
 */
using UnityEngine;

public class UI_QuestInfo_Flag : UI_QuestInfo
{
    public GameObject mainContainer;
    public Transform startPoint;
    public Transform endPoint;
    public UILabel lblCountDown;

	public TweenPosition tweenPosition;
	public EventDelegate eventDelegate;
	
    public override void setUpInitial() {
        reset();
    }

    public override void start() {
        isActive = true;
		animateStart();
    }
    public override void stop() {
        animateEnd();
    }

    public override void updateQuestInfo() {
        if (isActive) {
            // The countdown shows one decimal, e.g. 9.96 shows as "10.0".
            lblCountDown.text = Management.Instance.timeManager.countDownTimer.ToString("0.0");
        }
    }

    public override void animateStart() {
        tweenPosition = TweenPosition.Begin(mainContainer, 1, endPoint.localPosition);
        tweenPosition.method = UITweener.Method.EaseOut;
        tweenPosition.Play();
    }

    public override void animateEnd() {
        tweenPosition = TweenPosition.Begin(mainContainer, 1, startPoint.localPosition);
        tweenPosition.method = UITweener.Method.EaseOut;
        // The returned delegate is kept so onAnimationComplete can remove it. TweenPosition.Begin
        // reuses the tween component on mainContainer, so a callback left attached would also run
        // when the next start tween finishes.
        eventDelegate = EventDelegate.Add(tweenPosition.onFinished, onAnimationComplete);
        tweenPosition.Play();
    }

    public override void onAnimationComplete() {
        reset();
        tweenPosition.RemoveOnFinished(eventDelegate);
        uiGamePlayQuestInfo.questAndAnimationFullyEnded(this, true);
    }

    public override void reset() {
		// Moves the container instantly, with no tween; setUpInitial uses this to start the panel
		// hidden at startPoint.
		mainContainer.transform.localPosition = startPoint.localPosition;
    }
}
