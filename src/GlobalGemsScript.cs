/*
 * Shows the stored gem count on this object's Text with dots as thousands separators. CalcGems
 * also subtracts a cost, saves the new count and rebuilds the text.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;


public class GlobalGemsScript : MonoBehaviour {

    public string GemsString;
    public ObscuredInt StringINt;
    public string showGems;

    void Start ()
    {
        int IntGems = ObscuredPrefs.GetInt("Gems");
        GemsString = IntGems.ToString(string.Empty);
        StringINt = GemsString.Length;

        // The dot positions are set per digit count: 4 digits give "1.234", 5 give "12.345", 6
        // give "123.456", 7 give "1.234.567" and 8 give "12.345.678". Counts of 3 digits or fewer,
        // or 9 or more, get no dots.
        for (int i = 0; i < GemsString.Length; i++)
        {
            // Start appends to showGems as it is, so the field must start empty for the text to be
            // correct.
            showGems += GemsString[i];
            if (StringINt == 4 && i == 0)
            {
                showGems += ".";
            }
            if (StringINt == 5 && i == 1)
            {
                showGems += ".";
            }
            if (StringINt == 6 && i == 2)
            {
                showGems += ".";
            }
            if (StringINt == 7)
            {
                if (i == 0)
                {
                    showGems += ".";
                }
                if (i == 3)
                {
                    showGems += ".";
                }
            }
            if (StringINt == 8)
            {
                if (i == 1)
                {
                    showGems += ".";
                }
                if (i == 4)
                {
                    showGems += ".";
                }
            }
        }
        this.GetComponent<Text>().text = showGems;
    }

    public void CalcGems(int Gems_Cost)
    {
        // Both buffers are cleared first because the loop below appends to showGems.
        GemsString = string.Empty;
        showGems = string.Empty;

        int IntGems = ObscuredPrefs.GetInt("Gems");
        // The cost is subtracted and saved with no lower bound. A negative cost adds gems.
        IntGems -= Gems_Cost;
        ObscuredPrefs.SetInt("Gems", IntGems);
        GemsString = IntGems.ToString(string.Empty);
        StringINt = GemsString.Length;

        for (int i = 0; i < GemsString.Length; i++)
        {
            showGems += GemsString[i];
            if (StringINt == 4 && i == 0)
            {
                showGems += ".";
            }
            if (StringINt == 5 && i == 1)
            {
                showGems += ".";
            }
            if (StringINt == 6 && i == 2)
            {
                showGems += ".";
            }
            if (StringINt == 7)
            {
                if (i == 0)
                {
                    showGems += ".";
                }
                if (i == 3)
                {
                    showGems += ".";
                }
            }
            if (StringINt == 8)
            {
                if (i == 1)
                {
                    showGems += ".";
                }
                if (i == 4)
                {
                    showGems += ".";
                }
            }
        }
        this.GetComponent<Text>().text = showGems;
    }
}
