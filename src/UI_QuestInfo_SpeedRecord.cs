/*
 * Speed-record quest panel that slides in and out like the other quest info panels. While active,
 * it shows the countdown, current and best speed, the quest's reward money and a progress bar of
 * speed against the best. start tweens mainContainer to endPoint over one second. stop tweens it
 * back, and the finished callback resets the position, removes itself and reports to
 * uiGamePlayQuestInfo.
 */
using UnityEngine;

public class UI_QuestInfo_SpeedRecord : UI_QuestInfo {

    public GameObject mainContainer;
    public Transform startPoint;
    public Transform endPoint;
    public UILabel lblCountDown;

    public UILabel lblValueSpeed;
    public UILabel lblValueBest;
    public UILabel lblBest;
    public UILabel lblMoney;

    public UIProgressBar progressBar;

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
            lblCountDown.text = Management.Instance.timeManager.countDownTimer.ToString("0.0");

            // Speeds are rounded to whole numbers, e.g. 87.6 shows as "88".
            lblValueSpeed.text = Management.Instance.vehicleManager.playerVehicle.speed.ToString("0");
            // lblValueBest and lblBest both show the stored best speed.
            lblValueBest.text = DataCenter.Instance.gameData.bestSpeed.ToString("0");

            // The reward comes from the base class's quest and is formatted as dollars.
            lblMoney.text = StringFormatter.getMoneyAsDollars(quest.questCompletionMoney);
            lblBest.text = DataCenter.Instance.gameData.bestSpeed.ToString("0");

            // The fill is current speed divided by best speed, times 0.75, so matching the best
            // fills three quarters; e.g. speed 90 with best 120 gives 0.75 * 0.75 = 0.5625. A
            // speed of exactly 0 leaves the bar unchanged, and a negative speed empties it.
            if (Management.Instance.vehicleManager.playerVehicle.speed > 0)
                progressBar.value = (Management.Instance.vehicleManager.playerVehicle.speed / DataCenter.Instance.gameData.bestSpeed) * 0.75f;
            else if(Management.Instance.vehicleManager.playerVehicle.speed < 0)
                progressBar.value = 0;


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
        // The delegate is stored so onAnimationComplete can detach it; otherwise it would fire
        // again when the reused tween component finishes the next start animation.
        eventDelegate = EventDelegate.Add(tweenPosition.onFinished, onAnimationComplete);
        tweenPosition.Play();
    }

    public override void onAnimationComplete () {
        reset();
        tweenPosition.RemoveOnFinished(eventDelegate);
        // Reported only after the exit tween ends, so the panel has finished moving when
        // uiGamePlayQuestInfo is told.
        uiGamePlayQuestInfo.questAndAnimationFullyEnded(this, true);
    }

    public override void reset() {
        mainContainer.transform.localPosition = startPoint.localPosition;
    }
}
