/*
 * Changes the main texture of the side ground material, either to a random entry of
 * sideGroundTextures or to the entry at a given index.
 */
using UnityEngine;

public class EnvironmentManager : GamePlayManager
{

    //Side Ground
    public Material sideGroundMaterial;
    public Texture[] sideGroundTextures;


    public void changeSideGroundTexture(bool isRandom, int textureIndex)
    {
        if (isRandom)
        {
            if (sideGroundTextures.Length > 0)
            {
                int rnd = Random.Range(0, sideGroundTextures.Length);
                sideGroundMaterial.SetTexture("_MainTex", sideGroundTextures[rnd]);
            }
        }
         else
        {
            if (sideGroundTextures.Length > 0)
            {
                // textureIndex must lie within the array; with an empty array, neither branch
                // changes the material.
                sideGroundMaterial.SetTexture("_MainTex", sideGroundTextures[textureIndex]);
            }
        }
    }

    private void log(string info)
    {
        MasterDebug.log("EnvironmentManager " + info);
    }

}
