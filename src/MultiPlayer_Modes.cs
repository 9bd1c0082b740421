/*
 * Tracks a selected mode from 0 to 3 and maps it to an entry fee of 5, 25, 100 or 250, held in
 * EntyFeeInt and saved under the "EntyFee" key through ObscuredPrefs. The left and right methods
 * step the mode, clamp it and rewrite the fee.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiPlayer_Modes : MonoBehaviour {

	public int GameModeInt;
	public int EntyFeeInt;
 
		// Use this for initialization
	void Start () {
		GameModeInt=0;

		// Going right then left ends at mode 0 and saves fee 5, so the stored fee matches the
		// starting mode.
		Game_Mode_Right();
		Game_Mode_Left();

	}
	
		public void Game_Mode_Left()
	{ 
		GameModeInt-- ;

		// Clamped at 0: a left press on mode 0 keeps fee 5.
		if(GameModeInt<0)
		{
         GameModeInt=0;
		}

		if(GameModeInt==0)
		{
			EntyFeeInt=5;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("EntyFee",5);
		}

		if(GameModeInt==1)
		{
			EntyFeeInt=25;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("EntyFee",25);
		}

		if(GameModeInt==2)
		{
			EntyFeeInt=100;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("EntyFee",100);
		}

		if(GameModeInt==3)
		{
			EntyFeeInt=250;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("EntyFee",250);
		}
	}

	public void Game_Mode_Right()
	{ 
		GameModeInt++;
		
		// Clamped at 3: a right press on mode 3 stays there and saves 250 again.
		if(GameModeInt>3)
		{
			GameModeInt=3;
		}

		if(GameModeInt==0)
		{
			EntyFeeInt=5;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("EntyFee",5);
		}
		
		if(GameModeInt==1)
		{
			EntyFeeInt=25;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("EntyFee",25);
		}
		
		if(GameModeInt==2)
		{
			EntyFeeInt=100;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("EntyFee",100);
		}
		
		if(GameModeInt==3)
		{
			EntyFeeInt=250;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("EntyFee",250);
		}
	}
}
