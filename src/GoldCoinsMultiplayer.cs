using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Counts the entry fee down while revealing one coin at a time.
/// </summary>
public class GoldCoinsMultiplayer : MonoBehaviour
{
	public GameObject[] GoldCoins;
	private int CounterInt;
	
	private float Timer;
	
	public Text GoldText;
	
	private int CoinsEntyfeeInt;
	private int MinusInt;
	
	// Use this for initialization
	void Start (){
		CoinsEntyfeeInt = ObscuredPrefs.GetInt ("EntyFee");
		GoldText.text = CoinsEntyfeeInt.ToString ();
		
		// Integer division, e.g. a fee of 100 over 8 coins takes 12 per coin.
		MinusInt = CoinsEntyfeeInt / GoldCoins.Length;
	}

	// Update is called once per frame
	void Update ()
	{
		if (CounterInt < GoldCoins.Length) {

			Timer += Time.deltaTime;
			// Reveals one coin every 0.175 s. The timer is reset to 0, so any time past the mark
			// is dropped.
			if (Timer > 0.175f) {
				
				CoinsEntyfeeInt = CoinsEntyfeeInt - MinusInt;
				
				GoldText.text = CoinsEntyfeeInt.ToString ();
				
				GoldCoins [CounterInt].SetActive (true);
				Timer = 0;
				CounterInt++;
				
				// The label is cleared once the running value reaches zero or less, or the last coin
				// is shown.
				if(CoinsEntyfeeInt <= 0 || CounterInt == GoldCoins.Length){
					GoldText.text = string.Empty;
				}
			}
		}
	}
}
