/*
 * Every contact, after the base handling, takes a taxi customer and increments the counter.
 */
using UnityEngine;

public class Detector_Taxi : Detector {


    public override void collided(GameObject go)
    {
        base.collided(go);
        
        Management.Instance.taxiCustomerManager.takeCustomer();

        collisonCounter++;
    }
   

}
