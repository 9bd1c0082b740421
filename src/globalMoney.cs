using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Shows the saved money like GlobalGoldScript shows gold, with a dot between every group of three
/// digits for totals of four to eight digits, and deducts purchases from it.
/// </summary>
public class globalMoney : MonoBehaviour {

	void Start () {
		ShowMoney(ObscuredPrefs.GetInt("Money"));
	}

	public void CalcMoney (int Money_Cost) {
		int Money = ObscuredPrefs.GetInt("Money") - Money_Cost;
		ObscuredPrefs.SetInt("Money", Money);
		ShowMoney(Money);
	}

	void ShowMoney (int Money) {
		string MoneyString = Money.ToString();
		string showMoney = string.Empty;
		for (int i = 0; i < MoneyString.Length; i++) {
			showMoney += MoneyString[i];
			int DigitsLeft = MoneyString.Length - 1 - i;
			if (MoneyString.Length >= 4 && MoneyString.Length <= 8 && DigitsLeft > 0 && DigitsLeft % 3 == 0) {
				showMoney += ".";
			}
		}
		GetComponent<Text>().text = showMoney;
	}
}
