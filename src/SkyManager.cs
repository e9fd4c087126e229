/*
 * Keeps the sky box following the player during play and hides it on setup and reset.
 */
using UnityEngine;

public class SkyManager : GamePlayManager {
    
    public SkyBox skyBox;
    
    public override void setUpInitials(){
        base.setUpInitials();
        // The sky box stays hidden until setSkyBoxActive(true) is called.
        setSkyBoxActive(false);
    }
    
    protected override void updateManager(){
        skyBox.updateSkyBox();
    }
    
    public void setSkyBoxActive(bool active){
        skyBox.gameObject.SetActive(active);
    }
    
    public override void reset(){
        base.reset();
        setSkyBoxActive(false);
    }
}
