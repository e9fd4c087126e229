/*
 * Quest effect that shows a back frame and slides two sprites to their end points, the glass over
 * 2.1 seconds and the main sprite over 2. There is no exit animation: stop goes straight to
 * onAnimationComplete. That method hides the frame, snaps both sprites back to their start points
 * and reports the end to uiGamePlayQuestInfo.
 */
using UnityEngine;

public class UI_QuestInfo_ThugLife : UI_QuestInfo
{
    public GameObject backFrame;

    public UISprite spriteThugLife;
    public Transform startPointThugLife;
    public Transform endPointThugLife;

    public UISprite spriteThugLifeGlass;
    public Transform startPointThugLifeGlass;
    public Transform endPointThugLifeGlass;

    public TweenPosition tweenPosition01;
    public TweenPosition tweenPosition02;
    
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

    public override void animateStart() {
        backFrame.SetActive(true);
        // No onFinished callback is attached; both tweens just run to their end points.
        tweenPosition01 = TweenPosition.Begin(spriteThugLife.gameObject, 2, endPointThugLife.localPosition);
        tweenPosition01.method = UITweener.Method.EaseOut;
        tweenPosition01.Play();
        // The extra 0.1 seconds makes the glass sprite arrive just after the main sprite.
        tweenPosition02 = TweenPosition.Begin(spriteThugLifeGlass.gameObject, 2.1f, endPointThugLifeGlass.localPosition);
        tweenPosition02.method = UITweener.Method.EaseOut;
        tweenPosition02.Play();
    }

    public override void animateEnd() {
        // Ending is immediate, so uiGamePlayQuestInfo is told at once rather than after a tween.
        onAnimationComplete();
    }

    public override void onAnimationComplete() {
        reset();
        uiGamePlayQuestInfo.questAndAnimationFullyEnded(this, true);
    }

    public override void reset() {
        // setUpInitial also calls this, so the effect begins with the frame hidden and both
        // sprites at their start points.
        backFrame.SetActive(false);    
        spriteThugLife.transform.localPosition = startPointThugLife.localPosition;
        spriteThugLifeGlass.transform.localPosition = startPointThugLifeGlass.localPosition;
    }
}
