/*
 * Raises the difficulty of registered managers over run time: updateManager accumulates seconds,
 * and each interval tick checks every registered manager against its own level schedule.
 */
using UnityEngine;
using System.Collections.Generic;

public class DifficultyManager : GamePlayManager {

    public float timer = 0;
    public List<IDifficultableManager> difficultableManagersList;
    public int managerCount;

    public override void setUpInitials()
    {
        base.setUpInitials();
        
        difficultableManagersList = new List<IDifficultableManager>();
    }

    public void addManager(IDifficultableManager manager)
    {
        difficultableManagersList.Add(manager);
        managerCount = difficultableManagersList.Count;
    }

    protected override void updateManager()
    {
        timer += Time.deltaTime;
    }

    protected override void updateManagerInterval()
    {
        for (int i = 0; i < difficultableManagersList.Count; i++)
        {
            // A manager moves up one level when its increase time times its current level is below
            // the timer and it is under its maximum; with 30-second steps, level 1 rises after 30
            // seconds and level 2 after 60.
            if (difficultableManagersList[i].getDiffucultyIncreaseTime() * difficultableManagersList[i].getDifficultyLevel() < timer && difficultableManagersList[i].getMaximumDifficultyLevel() > difficultableManagersList[i].getDifficultyLevel())
            {
                difficultableManagersList[i].increaseDifficulty();
                difficultableManagersList[i].setDifficultyLevel(difficultableManagersList[i].getDifficultyLevel()+1);
            }

        }

    }

    public override void reset()
    {
        base.reset();
        

        for (int i = 0; i < difficultableManagersList.Count; i++)
        {
            difficultableManagersList[i].setDifficultyLevel(1);
        }

        timer = 0;
        managerCount = 0;
        // Levels are reset to 1 before the list is cleared, so managers must call addManager again
        // for the next run.
        difficultableManagersList.Clear();
    }
}
