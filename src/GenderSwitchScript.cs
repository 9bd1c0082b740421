/*
 * Switches the preview between the male and female models and saves the choice as "FemaleSelected"
 * (0 for male, 1 for female). Start stores both models' starting rotations. Each switch turns both
 * models back to those rotations, sets the slider to 1 and reapplies the left and right boots to
 * the model now shown.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;


public class GenderSwitchScript : MonoBehaviour
{
    Vector3 StartRotationMale;
    Vector3 StartRotationFemale;

    public GameObject FemaleGO;
    public GameObject MaleGO;
    public Slider slider;
    public ClothesTattosCustom BootsSwipe;
	
	void Start ()
    {
        // These rotations must be captured before any switch call, because both switch methods
        // write them back.
        StartRotationMale = MaleGO.transform.eulerAngles;
        StartRotationFemale = FemaleGO.transform.eulerAngles;
        BootsSwipe.BootSwap_L();
        BootsSwipe.BootSwap_R();
    }
	
    public void ShowMaleGO()
    {
        FemaleGO.SetActive(false);
        MaleGO.SetActive(true);
        ObscuredPrefs.SetInt("FemaleSelected", 0);
        BootsSwipe.BootSwap_L();
        BootsSwipe.BootSwap_R();
        slider.value = 1;
        MaleGO.transform.eulerAngles = StartRotationMale;
        FemaleGO.transform.eulerAngles = StartRotationFemale;
    }

    public void ShowFemaleGO()
    {
        FemaleGO.SetActive(true);
        MaleGO.SetActive(false);
        ObscuredPrefs.SetInt("FemaleSelected", 1);
        BootsSwipe.BootSwap_L();
        BootsSwipe.BootSwap_R();
        slider.value = 1;
        MaleGO.transform.eulerAngles = StartRotationMale;
        FemaleGO.transform.eulerAngles = StartRotationFemale;
    }
}
