/*
 * When AddGold is called, it writes the sum of OldGoldTotal and GoldToAdd into Gold_Text.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat;
using CodeStage.AntiCheat.ObscuredTypes;

public class GoldTextAnim : MonoBehaviour
{

	public Text Gold_Text;
	
	public int GoldToAdd;
	
	public int OldGoldTotal;

	public void AddGold ()
	{
		Gold_Text.text = (OldGoldTotal + GoldToAdd).ToString ();
	}
}
