/*
 * Shows the sliding customization hint on the first two starts, using a stored counter.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;


public class FirstTimeCustomization : MonoBehaviour {

    public GameObject SlidingInGO;

    void Start ()
    {
        int FirstTimeCustomizationINT = ObscuredPrefs.GetInt("FirstTimeCustomization");
        FirstTimeCustomizationINT += 1;

        // Trace: stored 0 becomes 1 and 1 becomes 2, so the hint shows. Stored 2 becomes 3, so the
        // hint is hidden and nothing is saved. The key stays at 2 from then on.
        if (FirstTimeCustomizationINT <= 2)
        {
            SlidingInGO.SetActive(true);
            ObscuredPrefs.SetInt("FirstTimeCustomization", FirstTimeCustomizationINT);
        }
    }
}
