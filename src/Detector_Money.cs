/*
 * Money pickup detector: the base handling adds 10 money through takeAction, then the pickup is
 * handed to the collectable manager and counted.
 */
using UnityEngine;

public class Detector_Money : Detector {

    public override void collided(GameObject go)
    {
        base.collided(go);
        Management.Instance.collectableManager.collectObject(go);
        collisonCounter++;
        
    }

    public override void takeAction()
    {
        DataCenter.Instance.gameData.currentMoney += 10;
    }
}
