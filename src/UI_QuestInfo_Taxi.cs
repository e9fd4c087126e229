/*
 * Taxi quest panel that slides in and out and, while active, shows the countdown, the starting and
 * current distance to the destination, the quest reward and a progress bar. Distances come from
 * the assigned QuestTaxi. start tweens mainContainer to endPoint over one second. stop tweens it
 * back, and the finished callback resets the position, detaches itself and reports to
 * uiGamePlayQuestInfo.
 */
using UnityEngine;

public class UI_QuestInfo_Taxi : UI_QuestInfo
{
    /// <summary>
    /// Supplies both distance values and is read on every active update, so it must be assigned
    /// before start.
    /// </summary>
    public QuestTaxi questTaxi;
    public GameObject mainContainer;
    public Transform startPoint;
    public Transform endPoint;
    public UILabel lblCountDown;

    public UILabel lblDistanceToDestinationWhenQuestTaken;
    public UILabel lblDistanceToDestination;
    public UILabel lblBest;
    public UILabel lblMoney;

	public GameObject boxMoney;

    public UIProgressBar progressBar;

    private float distance;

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
            // The distance fixed when the quest was taken, shown in whole metres.
            lblDistanceToDestinationWhenQuestTaken.text = questTaxi.distanceToTargetWhenQuestTaken.ToString("0") + " M";
            lblDistanceToDestination.text = questTaxi.distanceToTarget.ToString("0") + " M ";

            lblMoney.text = StringFormatter.getMoneyAsDollars(quest.questCompletionMoney);

            // The fill is the share of the starting distance already covered: taken 500 and now
            // 200 gives (500 - 200) / 500 = 0.6. If the target is farther than at the start, the
            // bar drops to 0; if the distances are equal, the bar is left unchanged.
            if (questTaxi.distanceToTargetWhenQuestTaken - questTaxi.distanceToTarget > 0)
                progressBar.value = (questTaxi.distanceToTargetWhenQuestTaken - questTaxi.distanceToTarget) / questTaxi.distanceToTargetWhenQuestTaken;
            else if(questTaxi.distanceToTargetWhenQuestTaken - questTaxi.distanceToTarget < 0)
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
        // The delegate is kept so onAnimationComplete can remove it, because TweenPosition.Begin
        // reuses the same tween component for the next start animation.
        eventDelegate = EventDelegate.Add(tweenPosition.onFinished, onAnimationComplete);
        tweenPosition.Play();
    }

    public override void onAnimationComplete () {
        reset();
        tweenPosition.RemoveOnFinished(eventDelegate);
        uiGamePlayQuestInfo.questAndAnimationFullyEnded(this, true);
    }

    public override void reset() {
		// Snaps the container to startPoint without a tween; setUpInitial and the end callback
		// both use this.
		mainContainer.transform.localPosition = startPoint.localPosition;
    }
}
