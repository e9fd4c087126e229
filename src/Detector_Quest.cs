/*
 * Routes quest contacts: a QuestBox goes to the quest manager; otherwise a QuestDestination of
 * type END completes the current quest and one of type CONTINUE continues it.
 */
using UnityEngine;

public class Detector_Quest : Detector {

    public override void collided(GameObject go)
    {
        MasterDebug.log("Collided to " + go.name);
        base.collided(go);

        

        QuestBox questBox = go.GetComponent<QuestBox>();
        if (questBox != null)
        {
            Management.Instance.questManager.detected(questBox);
            collisonCounter++;
        }
        else
        {
            QuestDestination questDestination = go.GetComponent<QuestDestination>();
            if (questDestination != null)
            {
                if (questDestination.destinationType == QuestDestination.Type.END)
                {
                    Management.Instance.questManager.currentQuest.completeQuest(true);
                }
                else if (questDestination.destinationType == QuestDestination.Type.CONTINUE)
                {
                    Management.Instance.questManager.currentQuest.continueQuest();
                }
                // The counter rises for any QuestDestination, including types that trigger neither
                // branch; objects with neither component get only the base handling.
                collisonCounter++;
            }
        }
    }

}
