/*
 * Declares a MonoBehaviour whose constructor and GetCurrentScrollPos both have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class ScrollScript : MonoBehaviour {

   
    public ScrollScript()
    {


    }

    public void GetCurrentScrollPos()
    {

     
        
      

    }

 

}
