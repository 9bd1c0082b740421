/*
 * Lets the player cycle through unlocked hair styles and fourteen colours for a male and a female
 * character, and saves each choice in ObscuredPrefs. Start sorts the unlocked HairsList entries
 * into boy and girl lists using HairScript.BoyBool, then shows and tints the saved style for each.
 * Every swap method reads "FemaleSelected" to choose which list and which pref keys to change.
 * Colour travels through the shared field ColorSwitchInt: a caller sets it, ColorSwitchFunc turns
 * it into HairColorSetup, and that value is written to the first material's "_Color".
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat;
using CodeStage.AntiCheat.ObscuredTypes;

public class HairCustom : MonoBehaviour
{
	public GameObject[] HairsList;

	public GameObject UnlockGO;

	public List<GameObject> BoyHairList=new List<GameObject>();
	public List<GameObject> GirlHairList=new List<GameObject>();
	
	public int HairCounter;
	public int HairCounterFemale;
	
	private int FemaleInt;
	public GameObject EmptyGO;
	
	private Color HairColorSetup;
	public int ColorSwitchInt;
	
	// Use this for initialization
	void Start ()
	{
		
		// Index 0 is skipped. Only later entries whose "Hair"+index pref equals 1 are appended, so
		// list positions differ from HairsList indices. The saved HairStyle values index these
		// lists, not HairsList.
		for (int i = 0; i < HairsList.Length; i++) {
			
			if (i != 0) {
				
				if (ObscuredPrefs.GetInt ("Hair" + i.ToString ()) == 1) {
					
					if (HairsList [i].GetComponent<HairScript> ().BoyBool) {
						BoyHairList.Add (HairsList [i]);
					}
					if (!HairsList [i].GetComponent<HairScript> ().BoyBool) {
						GirlHairList.Add (HairsList [i]);
					}
				}
			}
			
		}

		//boy hair
		FemaleInt = ObscuredPrefs.GetInt ("FemaleSelected");
		
		HairCounter = ObscuredPrefs.GetInt ("HairStyle");
		
		// Boy style 0 is never activated or tinted, here or in any swap method.
		if (HairCounter != 0) {
			BoyHairList [HairCounter].SetActive (true);
		}
		// ColorSwitchInt holds the colour being shown; every swap first loads the colour of the
		// gender it edits.
		ColorSwitchInt = ObscuredPrefs.GetInt ("HairColor");
		
		// ColorSwitchFunc reads ColorSwitchInt, so that field has to be set before each call.
		ColorSwitchFunc ();
		
		if (HairCounter != 0) {
			// The style index is read from prefs again, and it matches the HairCounter loaded
			// above.
			BoyHairList [ObscuredPrefs.GetInt ("HairStyle")].GetComponent<Renderer> ().materials [0].SetColor ("_Color", HairColorSetup);
		}
		//girl hair
		HairCounterFemale = ObscuredPrefs.GetInt ("HairStyleFemale");
		
		// The girl list is indexed even when the saved style is 0, so it needs at least one entry
		// here.
		GirlHairList [HairCounterFemale].SetActive (true);
		ColorSwitchInt = ObscuredPrefs.GetInt ("HairColorFemale");
		
		ColorSwitchFunc ();
		
		GirlHairList [ObscuredPrefs.GetInt ("HairStyleFemale")].GetComponent<Renderer> ().materials [0].SetColor ("_Color", HairColorSetup);
	}
	
	//left
	public void HairSwapLeft ()
	{
		
		FemaleInt=ObscuredPrefs.GetInt ("FemaleSelected");
		// Loads the colour of the gender being edited, so saving it below keeps the colour
		// unchanged while the style moves.
		ColorSwitchInt = ObscuredPrefs.GetInt (FemaleInt == 0 ? "HairColor" : "HairColorFemale");
		
		if (FemaleInt == 0) {
			//boy hair
			HairCounter--;
			// Wraps from the first entry to the last: for example, 0 minus 1 becomes Count - 1.
			if (HairCounter < 0) {
				HairCounter = BoyHairList.Count - 1;
			}
			
			// Hides every boy style except index 0, which keeps whatever active state it already
			// has.
			for (int i = 0; i < BoyHairList.Count; i++) {
				if (i != 0) {
					BoyHairList [i].SetActive (false);
				}
			}
			
			if (HairCounter != 0) {
				BoyHairList [HairCounter].SetActive (true);
			}
			
			if (HairCounter != 0) {
				
				ObscuredPrefs.SetInt ("HairStyle", HairCounter);
				ObscuredPrefs.SetInt ("HairColor", ColorSwitchInt);
				
				ColorSwitchFunc ();
				
				if (HairCounter != 0) {
					BoyHairList [ObscuredPrefs.GetInt ("HairStyle")].GetComponent<Renderer> ().materials [0].SetColor ("_Color", HairColorSetup);
				}
				
			}
			// Saved again outside the if so that moving to style 0 is stored too.
			ObscuredPrefs.SetInt ("HairStyle", HairCounter);
			
		} else {
			
			//girl hair
			HairCounterFemale--;
			
			// Wraps from the first girl style to the last one.
			if (HairCounterFemale < 0) {
				HairCounterFemale = GirlHairList.Count - 1;
			}
			
			// Every girl style is hidden, and then only the new one is shown.
			for (int i = 0; i < GirlHairList.Count; i++) {
				GirlHairList [i].SetActive (false);
			}
			
			GirlHairList [HairCounterFemale].SetActive (true);
			
			ObscuredPrefs.SetInt ("HairStyleFemale", HairCounterFemale);
			ObscuredPrefs.SetInt ("HairColorFemale", ColorSwitchInt);
			
			ColorSwitchFunc ();
			
			GirlHairList [ObscuredPrefs.GetInt ("HairStyleFemale")].GetComponent<Renderer> ().materials [0].SetColor ("_Color", HairColorSetup);
			
			ObscuredPrefs.SetInt ("HairStyleFemale", HairCounterFemale);
		}
		
	}

	//right
	public void HairSwapRight ()
	{
		
		FemaleInt = ObscuredPrefs.GetInt ("FemaleSelected");
		ColorSwitchInt = ObscuredPrefs.GetInt (FemaleInt == 0 ? "HairColor" : "HairColorFemale");
		
		if (FemaleInt == 0) {
			//boy hair
			HairCounter++;
			// Wraps past the last entry back to 0.
			if (HairCounter > BoyHairList.Count - 1) {
				HairCounter = 0;
			}
			for (int i = 0; i < BoyHairList.Count; i++) {
				if (i != 0) {
					BoyHairList [i].SetActive (false);
				}
			}
			if (HairCounter != 0) {
				BoyHairList [HairCounter].SetActive (true);
				
				ObscuredPrefs.SetInt ("HairStyle", HairCounter);
				ObscuredPrefs.SetInt ("HairColor", ColorSwitchInt);
				
				ColorSwitchFunc ();
				
				BoyHairList [ObscuredPrefs.GetInt ("HairStyle")].GetComponent<Renderer> ().materials [0].SetColor ("_Color", HairColorSetup);
			}
			// Saved outside the if so that wrapping to 0 is stored too.
			ObscuredPrefs.SetInt ("HairStyle", HairCounter);
			
		} else {
			
			//girl hair
			HairCounterFemale++;
			if (HairCounterFemale > GirlHairList.Count - 1) {
				HairCounterFemale = 0;
			}
			for (int i = 0; i < GirlHairList.Count; i++) {
				GirlHairList [i].SetActive (false);
			}
			
			GirlHairList [HairCounterFemale].SetActive (true);
			
			ObscuredPrefs.SetInt ("HairStyleFemale", HairCounterFemale);
			ObscuredPrefs.SetInt ("HairColorFemale", ColorSwitchInt);
			
			ColorSwitchFunc ();
			
			GirlHairList [ObscuredPrefs.GetInt ("HairStyleFemale")].GetComponent<Renderer> ().materials [0].SetColor ("_Color", HairColorSetup);
			
			ObscuredPrefs.SetInt ("HairStyleFemale", HairCounterFemale);
		}
	}

	//left
	public void HairColorSwapLeft ()
	{
		FemaleInt = ObscuredPrefs.GetInt ("FemaleSelected");
		ColorSwitchInt = ObscuredPrefs.GetInt (FemaleInt == 0 ? "HairColor" : "HairColorFemale");
		
		if (FemaleInt == 0) {
			
			// For the boy, a colour change happens only when a style other than 0 is selected.
			// Otherwise neither the field nor the pref changes.
			if (HairCounter != 0) {
				
				ColorSwitchInt--;
				// Colours cycle through 1 to 14, so going left from 1 gives 14.
				if (ColorSwitchInt < 1) {
					ColorSwitchInt = 14;
				}
				
				if (ObscuredPrefs.GetInt ("HairStyle") != 0) {
					
					ObscuredPrefs.SetInt ("HairColor", ColorSwitchInt);
					
					ColorSwitchFunc ();
					
					BoyHairList [ObscuredPrefs.GetInt ("HairStyle")].GetComponent<Renderer> ().materials [0].SetColor ("_Color", HairColorSetup);
					
				}
			}
		} else {
			
			ColorSwitchInt--;
			if (ColorSwitchInt < 1) {
				ColorSwitchInt = 14;
			}
			
			ObscuredPrefs.SetInt ("HairColorFemale", ColorSwitchInt);
			
			ColorSwitchFunc ();
			
			GirlHairList [ObscuredPrefs.GetInt ("HairStyleFemale")].GetComponent<Renderer> ().materials [0].SetColor ("_Color", HairColorSetup);		
		}
	}
	
	//right
	public void HairColorSwapRight ()
	{
		
		
		FemaleInt = ObscuredPrefs.GetInt ("FemaleSelected");
		ColorSwitchInt = ObscuredPrefs.GetInt (FemaleInt == 0 ? "HairColor" : "HairColorFemale");
		
		if (FemaleInt == 0) {
			
			if (HairCounter != 0) {
				
				ColorSwitchInt++;
				// Going right from 14 wraps back to 1.
				if (ColorSwitchInt > 14) {
					ColorSwitchInt = 1;
				}

				if (ObscuredPrefs.GetInt ("HairStyle") != 0) {
					
					ObscuredPrefs.SetInt ("HairColor", ColorSwitchInt);
					
					ColorSwitchFunc ();
					
					BoyHairList [ObscuredPrefs.GetInt ("HairStyle")].GetComponent<Renderer> ().materials [0].SetColor ("_Color", HairColorSetup);
					
				}
			}
		} else {
			
			ColorSwitchInt++;
			if (ColorSwitchInt > 14) {
				ColorSwitchInt = 1;
			}
			
			ObscuredPrefs.SetInt ("HairColorFemale", ColorSwitchInt);
			
			ColorSwitchFunc ();
			
			GirlHairList [ObscuredPrefs.GetInt ("HairStyleFemale")].GetComponent<Renderer> ().materials [0].SetColor ("_Color", HairColorSetup);
		}
	}

	//int color
	public void ColorSwitchFunc ()
	{
		// Maps colours 0 to 14 to fixed RGB values written as 0–255 byte values divided by 255.
		// Colours 0 and 1 give the same result. Any other value only logs a message and leaves
		// HairColorSetup unchanged.
		switch (ColorSwitchInt) {
		case 14:
			Debug.Log ("Green");
			HairColorSetup = new Color (69.0f / 255.0f, 176.0f / 255.0f, 69.0f / 255.0f);
			break;
		case 13:
			Debug.Log ("Blue");
			HairColorSetup = new Color (35.0f / 255.0f, 35.0f / 255.0f, 197.0f / 255.0f);
			break;
		case 12:
			Debug.Log ("VIOLETTE");
			HairColorSetup = new Color (161.0f / 255.0f, 38.0f / 255.0f, 178.0f / 255.0f);
			break;
		case 11:
			Debug.Log ("Gray");
			HairColorSetup = new Color (183.0f / 255.0f, 166.0f / 255.0f, 158.0f / 255.0f);
			break;
		case 10:
			Debug.Log ("Orange");
			HairColorSetup = new Color (165.0f / 255.0f, 107.0f / 255.0f, 70.0f / 255.0f);
			break;
		case 9:
			Debug.Log ("Red");
			HairColorSetup = new Color (150.0f / 255.0f, 25.0f / 255.0f, 25.0f / 255.0f);
			break;
		case 8:
			Debug.Log ("Red");
			HairColorSetup = new Color (141.0f / 255.0f, 74.0f / 255.0f, 67.0f / 255.0f);
			break;
		case 7:
			Debug.Log ("Red");
			HairColorSetup = new Color (181.0f / 255.0f, 82.0f / 255.0f, 57.0f / 255.0f);
			break;
		case 6:
			Debug.Log ("Black");
			HairColorSetup = new Color (13.0f / 255.0f, 13.0f / 255.0f, 13.0f / 255.0f);
			break;
		case 5:
			Debug.Log ("Brown");
			HairColorSetup = new Color (83.0f / 255.0f, 61.0f / 255.0f, 53.0f / 255.0f);
			break;
		case 4:
			Debug.Log ("LightBrown");
			HairColorSetup = new Color (129.0f / 255.0f, 101.0f / 255.0f, 79.0f / 255.0f);
			break;
		case 3:
			Debug.Log ("LightBrown");
			HairColorSetup = new Color (167.0f / 255.0f, 133.0f / 255.0f, 106.0f / 255.0f);
			break;
		case 2:
			Debug.Log ("Blonde medium");
			HairColorSetup = new Color (178.0f / 255.0f, 172.0f / 255.0f, 106.0f / 255.0f);
			break;
		case 1:
			Debug.Log ("Blonde light");
			HairColorSetup = new Color (255.0f / 255.0f, 233.0f / 255.0f, 169.0f / 255.0f);
			break;
		case 0:
			Debug.Log ("Blonde light");
			HairColorSetup = new Color (255.0f / 255.0f, 233.0f / 255.0f, 169.0f / 255.0f);
			break;
		default:
			print ("Incorrect RandomHit Int!");
			break;
		}
	}
	
}
