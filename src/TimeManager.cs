/*
 * Keeps three clocks for gameplay: total game time, one shared countdown, and a slow-motion effect
 * that ramps Unity's Time.timeScale back up to 1. updateManager advances them each tick in that
 * order. The countdown and slow motion each report completion through a static event, so every
 * subscriber is notified and has to decide for itself whether the event concerns it.
 * Time.deltaTime is scaled, so slow motion also slows the countdown.
 */
using UnityEngine;
using System;

public class TimeManager : GamePlayManager {

    /// <summary>
    /// The ramp steps only after more than this much scaled time has passed, which in practice
    /// means about once per tick.
    /// </summary>
    private const float slowMotionTickTime = 0.001f;
    private int mySeconds;
    private int myHours;
    private int myMinutes;
    private String mySec;
    private String myMin;
    private String myHou;
    public float gameTime;
    public float countDownTimer;
    private float slowMotionTimer;
    private float timeScaleStep;
    public bool isCountDownActive;
    public bool isSlowMotionActive;

    //Delegate Events
    public delegate void CountDownEventHandler();
    public static event CountDownEventHandler onCountDownCompleted;

    public delegate void SlowMotionEventHandler();
    public static event SlowMotionEventHandler onSlowMotionCompleted;

    protected override void updateManager(){
        updateGameTime();
        updateCountDown();
        updateSlowMotion();
    }

    private void updateGameTime(){
        gameTime += Time.deltaTime;
    }

    private void updateCountDown(){
        if(isCountDownActive){
            countDownTimer -= Time.deltaTime;
            // The timer is clamped and deactivated before the event fires, so a handler can start
            // a new countdown without it being undone.
            if(countDownTimer <= 0){
                countDownTimer = 0;
                isCountDownActive = false;
                if(onCountDownCompleted != null){
                    onCountDownCompleted();
                }
            }
        }
    }

    private void updateSlowMotion(){
        if(isSlowMotionActive){
            slowMotionTimer += Time.deltaTime;
            // Each step raises the time scale and grows the step by 5%, so the ramp speeds up.
            // Starting from 0.1 with startSlowMotion(9), the step begins near 0.00028 and it takes
            // roughly a hundred steps to pass 0.95.
            if(slowMotionTimer > slowMotionTickTime){
                Time.timeScale += timeScaleStep;
                timeScaleStep *= 1.05f;
                slowMotionTimer = 0;
            }
            // The scale is snapped to exactly 1 before the event fires, so the game is back at
            // normal speed when handlers run.
            if(Time.timeScale > 0.95f){
                Time.timeScale = 1;
                slowMotionTimer = 0;
                isSlowMotionActive = false;
                if(onSlowMotionCompleted != null){
                    onSlowMotionCompleted();
                }
            }
        }
    }

    public void startCountDown(float time){
        // Restarting always replaces any countdown still running; there is only one shared timer.
        resetCountDown();
        countDownTimer = time;
        isCountDownActive = true;
    }

    public void resetCountDown(){
        isCountDownActive = false;
        // 10 is the idle value; it is not shown as running because the active flag is off.
        countDownTimer = 10;
    }

    public void startSlowMotion(float time){
        resetSlowMotion();
        // A larger time gives a smaller first step and a longer ramp back to normal speed.
        timeScaleStep = 0.0025f/time;
        Time.timeScale = 0.1f;
        isSlowMotionActive = true;
    }

    public void resetSlowMotion(){
        isSlowMotionActive = false;
        Time.timeScale = 1;
        slowMotionTimer = 0;
    }

    public string getGameTimeAsString(){
        return getAsStringFormat(gameTime);
    }

    public string getCountDownAsString(){
        return getAsStringFormat(countDownTimer);
    }
    
    /// <summary>
    /// Rounds the time to whole seconds and splits it into hours, minutes and seconds, zero-padding
    /// each part. Only minutes and seconds are returned, so 3725.4 gives "02:05".
    /// </summary>
    public string getAsStringFormat(float time){
        mySeconds = Convert.ToInt32(time);
        myHours = mySeconds / 3600;
        mySeconds = mySeconds % 3600;
        myMinutes = mySeconds / 60 ;
        mySeconds = mySeconds % 60;

        mySec = mySeconds.ToString();
        myMin = myMinutes.ToString();
        myHou = myHours.ToString();

        if (myHours < 10) myHou = myHou.Insert (0, "0");
        if (myMinutes < 10) myMin = myMin.Insert (0, "0");
        if (mySeconds < 10) mySec = mySec.Insert (0, "0");

        return myMin + ":" + mySec;
    }

    public override void reset(){
        base.reset();
        mySeconds = 0;
        myHours = 0;
        myMinutes = 0;
        mySec = string.Empty;
        myMin = string.Empty;
        myHou = string.Empty;
        gameTime = 0;
        countDownTimer = 10;
        slowMotionTimer = 0;
        isCountDownActive = false;
        isSlowMotionActive = false;
    }
}
