/*
 * Fills the score, next-target and level texts with fixed starting values when the scene starts.
 */
using UnityEngine;

using UnityEngine.UI;
 
 using UnityEngine.SceneManagement;

using CodeStage.AntiCheat.ObscuredTypes;
 
 

public class StartBannerScript : MonoBehaviour {

public Text Score_Text;
public Text Next_Target_Text;
public Text Level_Text;



	// Use this for initialization
	void Start () 
	{
		
		
		Score_Text.text = "1000" ;
		Next_Target_Text.text = "1250" ;
		Level_Text.text = "1" ;




		


	}

}
