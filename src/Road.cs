/*
 * Holds one road segment's anchor points and three sets of optional decoration objects. All
 * decorations start hidden. RoadManager places segments end to end using these anchors and
 * switches random decorations on. The randomize methods pick decorations at random, so each
 * decoration array must be non-empty when its method is called.
 */
using UnityEngine;

public class Road : MonoBehaviour {
    
    public Transform endPoint;
    public Transform startPoint;
    public Transform creationPoint;

    public GameObject[] randomSigns;
    public GameObject[] randomStructures;
    public GameObject[] randomExtras;

    /// <summary>
    /// Decorations start hidden, so a segment shows only what its randomize calls switch on.
    /// </summary>
    void Awake(){
        setActiveRandomAll(false);
    }

    public void setActiveRandomAll(bool active){
        setActiveRandomSigns(active);
        setActiveRandomStructures(active);
        setActiveRandomExtras(active);
    }

    private void setActiveRandomSigns(bool active){
        foreach(GameObject go in randomSigns){
            go.SetActive(active);
        }
    }

    private void setActiveRandomStructures(bool active){
        foreach(GameObject go in randomStructures){
            go.SetActive(active);
        }
    }

    private void setActiveRandomExtras(bool active){
        foreach(GameObject go in randomExtras){
            go.SetActive(active);
        }
    }

    /// <summary>
    /// Every pass first hides the whole sign set and then shows one sign picked uniformly at
    /// random; the structure and extra methods below work the same way.
    /// </summary>
    public void randomizeSign(int amount){
        for(int i = 0; i < amount; i++){
            setActiveRandomSigns(false);
            int rand = Random.Range(0, randomSigns.Length);
            randomSigns[rand].SetActive(true);
        }
    }

    public void randomizeStructure(int amount){
        for(int i = 0; i < amount; i++){
            setActiveRandomStructures(false);
            int rand = Random.Range(0, randomStructures.Length);
            randomStructures[rand].SetActive(true);
        }
    }

    public void randomizeExtra(int amount){
        for(int i = 0; i < amount; i++){
            setActiveRandomExtras(false);
            int rand = Random.Range(0, randomExtras.Length);
            randomExtras[rand].SetActive(true);
        }
    }
}
