/*
 * Runs the taxi minigame: while isTaxiOn, a customer marker keeps respawning ahead of the player
 * until takeCustomer is called. takeCustomer sets a random drop-off ahead of the player and a
 * countdown on the shared TimeManager. Reaching the drop-off pays money and starts a 46-second
 * search for the next customer. The state field tells the countdown handler whether a delivery
 * timed out or the search itself failed.
 */
using UnityEngine;

public class TaxiCustomerManager : GamePlayManager {

    public const float UNIT_CONVERSION = 1000;
    /// <summary>
    /// These bounds limit the seconds allowed per thousand units of carry distance.
    /// </summary>
    public const int MIN_SECONDS_INTERVAL = 20;
    public const int MAX_SECONDS_INTERVAL = 27;

    public enum State{
        NONE,
        FIND_CUSTOMER,
        CARRYING_CUSTOMER
    }

    public State state;
    public bool isTaxiOn;
    public Transform player;
    public Transform customerObject;
    public Transform dropObject;
    public Transform leftPoint;
    public Transform rightPoint;
    public Transform dropPoint;
    
    public bool isCarryingCustomer;
    public bool isMissionFailed;
    public float distanceToCarry;
    public float distanceCarried;
    public float distanceOnTheMomentCustomerTaken;
    public float countdown;
    public int customerCarried;

    void OnEnable(){
        TimeManager.onCountDownCompleted += missionEndByTimeisUp;
    }

    void OnDisable(){
        TimeManager.onCountDownCompleted -= missionEndByTimeisUp;
    }

    protected override void updateManager(){
        if(isTaxiOn){
            updateCustomers();
        }
    }

    private void updateCustomers(){
        if(!isCarryingCustomer){
            // Once the player is more than 30 units past the customer marker, it is respawned
            // ahead.
            if(player.position.x - 30 > customerObject.position.x){
                createCustomer();
            }
        }else{
            // The distance covered so far is the planned distance minus what remains to the
            // drop-off on x.
            distanceCarried = distanceToCarry - (dropObject.position.x - player.position.x);
            // Delivery counts when the player vehicle's x passes the drop-off marker.
            if(dropObject.position.x - Management.Instance.vehicleManager.playerVehicle.transform.position.x < 0){
                customerCarried++;
                findCustomer();
                isCarryingCustomer = false;
                // The integer Random.Range gives between 100 and 499 money.
                DataCenter.Instance.gameData.currentMoney += Random.Range(100, 500);
            }
            countdown = Management.Instance.timeManager.countDownTimer;
        }
    }
    
    
    /// <summary>
    /// This static event also fires for other countdown users, so the handler acts only when this
    /// manager is active with the taxi on. A timed-out delivery just drops the customer and starts
    /// a new search, while a timed-out search marks the mission as failed.
    /// </summary>
    public void missionEndByTimeisUp(){
        if(isActive && isTaxiOn){
            if(state == State.CARRYING_CUSTOMER){
                isCarryingCustomer = false;
                distanceToCarry = 0;
                distanceCarried = 0;
                distanceOnTheMomentCustomerTaken = 0;
                countdown = 0;
                MasterDebug.log("2");
                findCustomer();
            }else if(state == State.FIND_CUSTOMER){
                isMissionFailed = true;
            }
        }
    }
    
    public void findCustomer(){
        Management.Instance.timeManager.resetCountDown();
        Management.Instance.timeManager.startCountDown(46);
        MasterDebug.log("3");
        state = State.FIND_CUSTOMER;
    }
    
    public void createCustomer(){
        customerObject.gameObject.SetActive(true);
    
        int rand = Random.Range(0, 100);
    
        // The customer is placed 250 to 450 units ahead of the player, in the left or right lane
        // with equal odds.
        float distance = Random.Range(250f,450f);
        if(rand < 50){
            customerObject.position = leftPoint.position;
            customerObject.position = new Vector3(player.position.x + distance, leftPoint.position.y, leftPoint.position.z);
        }else{
            customerObject.position = rightPoint.position;
            customerObject.position = new Vector3(player.position.x + distance, rightPoint.position.y, rightPoint.position.z);
        }
    }
    
    public void takeCustomer(){
        distanceToCarry = Random.Range(2100f, 4500f);
        if(distanceToCarry < 1){
            distanceToCarry = 1;
        }
        // The seconds allowed per thousand units start at 27 and drop by one for each customer
        // carried, down to a floor of 20.
        int maxCountDown = MAX_SECONDS_INTERVAL;
        maxCountDown -= customerCarried;
        if(maxCountDown <= MIN_SECONDS_INTERVAL){
            maxCountDown = MIN_SECONDS_INTERVAL;
        }
        // The seconds per thousand units are multiplied by the whole thousands of the trip. For
        // example, with 2 customers already carried and a trip of 3200, this gives 25 × 3 = 75
        // seconds.
        int countDownSeconds = maxCountDown * (int)(distanceToCarry / UNIT_CONVERSION);
        if(countDownSeconds <= 0){
            countDownSeconds = MIN_SECONDS_INTERVAL;
        }
        Management.Instance.timeManager.startCountDown(countDownSeconds);
        dropObject.gameObject.SetActive(true);
        dropObject.position = new Vector3(player.position.x + distanceToCarry, dropPoint.position.y, dropPoint.position.z);
        isCarryingCustomer = true;
        state = State.CARRYING_CUSTOMER;
    }

    public override void setUpInitials(){
        base.setUpInitials();
    }

    public override void reset(){
        base.reset();
        isCarryingCustomer = false;
        isMissionFailed = false;
        distanceToCarry = 0;
        distanceCarried = 0;
        distanceOnTheMomentCustomerTaken = 0;
        countdown = 0;
        customerCarried = 0;
        customerObject.gameObject.SetActive(false);
        dropObject.gameObject.SetActive(false);
        state = State.NONE;
    }
    
    private void log(string info){
        MasterDebug.log("TaxiCustomerManager " + info);
    }
}
