/*
 * Describes one ball type through inspector values. CreateBall copies the name, texture name,
 * Prezission and Speed into saved preferences, and stores four of the flags there as 1 or 0. The
 * other fields, such as Price, Experience and the multiplier, are not written by this class.
 */
using UnityEngine;

public class SuperBall : MonoBehaviour {
	public bool MoneyBuyBool;
	[TextArea(3,15)]
	public string BallName;
	public int Price;
	public int Experience;
	public string TextureName;
	public int Prezission,CurveInt;
	public int Speed;
	
	public bool MultiplierBool;
	public float MultiplierF;
	
	public bool TimeBallBool;
	public bool BonusPointsBall;
	public Color32 ColorSafe;
	public bool WindBreaker;
	public bool StrongWindBreaker;
	public bool DoubleGold;
	public int SpecialBallInt;
	public bool UltimateBall;


	/// <summary>
	/// Each flag key is written on every call, as either 1 or 0, so choosing a ball without a
	/// feature clears the value that a previously chosen ball left under the same key.
	/// </summary>
	public void CreateBall () {
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("BallName",BallName);
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("BallTextureName",TextureName);
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("BallPrezission",Prezission);
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("BallSpeed",Speed);
		if (BonusPointsBall) {
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("BonusBall",1);
		}else {
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("BonusBall",0);
			}
		if (WindBreaker) {
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("WindBreaker",1);
		}else {
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("WindBreaker",0);
		}
		if (StrongWindBreaker) {
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("StrongWindBreaker",1);
		}else {
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("StrongWindBreaker",0);
		}
		if (DoubleGold) {
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("DoubleGold",1);
			}else {
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("DoubleGold",0);
			}
	
		}
	
}
