/*
 * Recomputes the power, lob and curve totals for the selected player, ball and boots, shows them
 * as percentages and saves them to ObscuredPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class TotalStatsWindow : MonoBehaviour 
{
    public PlayerSelection PlayerSelectionScript;
    public Text AccuracyText;
    public Text LobText;
    public Text PowerText;
    public int ClothInt;
    public int BallStatsInt;
    public int PlayerPowerInt;
    public int PlayerAccuarcyInt;
    public int Power;
    public int LobInt;
    public int CurveInt;
    public SelectionBall SelectionBallScript;
    public bool FemaleBool;

    public void CalcIt()
    {
        // The totals are reset so repeated calls don't accumulate.
        LobInt = 0;
        Power = 0;
        CurveInt = 0;

        // Only characters carrying SpecialPlayers add to the totals, and their AccuracyInt counts
        // toward lob.
        if (PlayerSelectionScript.AllAvaibleChars[PlayerSelectionScript.NewPlayer_Int].GetComponent<SpecialPlayers>())
        {
            Power += PlayerSelectionScript.AllAvaibleChars[PlayerSelectionScript.NewPlayer_Int].GetComponent<SpecialPlayers>().PowerInt;
            LobInt += PlayerSelectionScript.AllAvaibleChars[PlayerSelectionScript.NewPlayer_Int].GetComponent<SpecialPlayers>().AccuracyInt;
        }

        LobInt += SelectionBallScript.AllAvaibleBalls[SelectionBallScript.YourBallInt].GetComponent<SuperBall>().Prezission;
        // The ball's Prezission counts toward both lob and power. With special power 10, accuracy
        // 5, Prezission 20 and BootsPower 15, Power is 45 and LobInt is 25.
        Power += SelectionBallScript.AllAvaibleBalls[SelectionBallScript.YourBallInt].GetComponent<SuperBall>().Prezission;

        Power += ObscuredPrefs.GetInt("BootsPower");
        PowerText.text = "POWER: " + Power.ToString() + "%";
        LobText.text = "LOB: " + LobInt.ToString() + "%";

        // Curve comes from the female boots key when FemaleBool is set, and from the regular key
        // otherwise. AccuracyText is the label that shows it.
        if(!FemaleBool)
        CurveInt += ObscuredPrefs.GetInt("BootsCurve");

        if (FemaleBool)
            CurveInt += ObscuredPrefs.GetInt("FemaleBootsCurve");

        AccuracyText.text = "CURVE: " + CurveInt.ToString() + "%";

        ObscuredPrefs.SetInt("TotalPOWER", Power);
        ObscuredPrefs.SetInt("TotalACCURACY", LobInt);
        ObscuredPrefs.SetInt("TotalCRUVE", CurveInt);
    }
}
