/*
 * Manages glasses for a male and a female character mesh. A list holds an empty entry at position
 * 0, meaning no glasses, followed by each unlocked prefab from the GlassesPrefab resources. Start
 * builds that list, restores both picks and applies their textures. The swap methods move the pick
 * of whichever character FemaleSelected marks, wrap at either end, set the texture by the entry's
 * ClothName, and save both the list position and the prefab's load index.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class GlassesCustom : MonoBehaviour
{
	public GameObject GlasseMesh, GlasseMesh_Female;

	public GameObject EmptyGO;

	/// <summary>
	/// Every glasses prefab in load order. Its index keys the Glasses unlock flags and the saved
	/// Glass and GlassFemale values.
	/// </summary>
	Object[] LoadAllGlasseses;

	public List <GameObject> AvaibleGlasses = new List <GameObject> ();

	/// <summary>
	/// Positions in AvaibleGlasses, not load indexes; 0 means the empty entry.
	/// </summary>
	public int GlassCounter,GlassCounterFemale;

	// Use this for initialization
	void Start ()
	{
		GlassCounter = ObscuredPrefs.GetInt ("GlassCustomization");
		GlassCounterFemale = ObscuredPrefs.GetInt ("GlassFemaleCustomization");
		if (GlassCounter == 0) {
			// A saved position of 0 means no glasses, so the mesh starts hidden.
			GlasseMesh.SetActive (false);
		} else {
			GlasseMesh.SetActive (true);
		}			

		if (GlassCounterFemale == 0) {
			GlasseMesh_Female.SetActive (false);
		} else {
			GlasseMesh_Female.SetActive (true);
		}
		AvaibleGlasses.Add (EmptyGO);
		LoadAllGlasseses = Resources.LoadAll ("GlassesPrefab");
		for (int i = 0; i < LoadAllGlasseses.Length; i++) {
			if (ObscuredPrefs.GetInt ("Glasses " + i) == 1) {
				AvaibleGlasses.Add (LoadAllGlasseses [i] as GameObject);
			}
		}
		// A pick is found again by its saved load index, since glasses unlocked later shift the
		// list positions.
		if (GlassCounter != 0) {
			// E.g. prefabs A, B and C with B and C unlocked give [empty, B, C]. Picking C stores
			// position 2 and load index 2. If A unlocks later, the list becomes [empty, A, B, C]
			// and load index 2 maps back to position 3.
			GlassCounter = AvaibleGlasses.IndexOf (LoadAllGlasseses [ObscuredPrefs.GetInt ("Glass")] as GameObject);
		}
		if (GlassCounterFemale != 0) {
			GlassCounterFemale = AvaibleGlasses.IndexOf (LoadAllGlasseses [ObscuredPrefs.GetInt ("GlassFemale")] as GameObject);
		}

		// A saved pick that is no longer unlocked throws here.
		if (AvaibleGlasses [GlassCounter].GetComponent<ClothScript> ()) {
			Texture GlassesTexture = Resources.Load ("Glasses/" + AvaibleGlasses [GlassCounter].GetComponent<ClothScript> ().ClothName)as Texture;
			GlasseMesh.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", GlassesTexture);
		} else {
			GlasseMesh.SetActive (false);
		}
		if (AvaibleGlasses [GlassCounterFemale].GetComponent<ClothScript> ()) {
			Texture GlassesTexture = Resources.Load ("Glasses/" + AvaibleGlasses [GlassCounterFemale].GetComponent<ClothScript> ().ClothName)as Texture;
			GlasseMesh_Female.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", GlassesTexture);
		} else {
			GlasseMesh_Female.SetActive (false);
		}
	}

	public void SkinSwapLeft ()
	{
		// FemaleSelected 0 edits the male pick; any other value edits the female pick.
		if (ObscuredPrefs.GetInt ("FemaleSelected") == 0) {
			GlassCounter--;
			if (GlassCounter < 0) {
				// Going left from position 0 wraps to the last unlocked entry.
				GlassCounter = AvaibleGlasses.Count - 1;
			}
			Debug.Log (GlassCounter);

			if (GlassCounter == 0) {

				GlasseMesh.SetActive (false);
			} else {
				// An entry without ClothScript leaves the mesh as it was.
				if (AvaibleGlasses [GlassCounter].GetComponent<ClothScript> ()) {
					GlasseMesh.SetActive (true);
					Texture GlassesTexture = Resources.Load ("Glasses/" + AvaibleGlasses [GlassCounter].GetComponent<ClothScript> ().ClothName)as Texture;
					GlasseMesh.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", GlassesTexture);
				}
			}

			// Reset to 0, then overwritten by the matching load index. The empty entry matches
			// nothing, so it stores 0, and a GlassCustomization of 0 tells Start to skip the
			// lookup that would read it.
			ObscuredPrefs.SetInt ("Glass", 0);
			for (int i = 0; i < LoadAllGlasseses.Length; i++) {
				if (AvaibleGlasses [GlassCounter] == LoadAllGlasseses [i]) {
					ObscuredPrefs.SetInt ("Glass", i);
				}
			}

			ObscuredPrefs.SetInt ("GlassCustomization", GlassCounter);
		} else {
			GlassCounterFemale--;
			if (GlassCounterFemale < 0) {
				GlassCounterFemale = AvaibleGlasses.Count - 1;
			}
			Debug.Log (GlassCounterFemale);

			if (GlassCounterFemale == 0) {
				GlasseMesh_Female.SetActive (false);
			} else {
				GlasseMesh_Female.SetActive (true);
				Texture GlassesTexture = Resources.Load ("Glasses/" + AvaibleGlasses [GlassCounterFemale].GetComponent<ClothScript> ().ClothName)as Texture;
				GlasseMesh_Female.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", GlassesTexture);
			}
			ObscuredPrefs.SetInt ("GlassFemaleCustomization", GlassCounterFemale);
			ObscuredPrefs.SetInt ("GlassFemale", 0);
			for (int i = 0; i < LoadAllGlasseses.Length; i++) {
				if (AvaibleGlasses [GlassCounterFemale] == LoadAllGlasseses [i]) {
					ObscuredPrefs.SetInt ("GlassFemale", i);
				}
			}
		}
	}

	public void SkinSwapRight ()
	{
		if (AvaibleGlasses.Count > 0) {
			if (ObscuredPrefs.GetInt ("FemaleSelected") == 0) {
				GlassCounter++;
				if (GlassCounter > AvaibleGlasses.Count - 1) {
					// Going right past the last entry wraps to 0, which removes the glasses.
					GlassCounter = 0;
				}
				Debug.Log (GlassCounter);

				if (GlassCounter == 0) {
					GlasseMesh.SetActive (false);
				} else {
					GlasseMesh.SetActive (true);
					Texture GlassesTexture = Resources.Load ("Glasses/" + AvaibleGlasses [GlassCounter].GetComponent<ClothScript> ().ClothName)as Texture;
					GlasseMesh.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", GlassesTexture);
				}

				ObscuredPrefs.SetInt ("Glass", 0);
				for (int i = 0; i < LoadAllGlasseses.Length; i++) {
					if (AvaibleGlasses [GlassCounter] == LoadAllGlasseses [i]) {
						ObscuredPrefs.SetInt ("Glass", i);
					}
				}


				ObscuredPrefs.SetInt ("GlassCustomization", GlassCounter);
				Debug.Log (ObscuredPrefs.GetInt ("Glass"));
			} else {
				GlassCounterFemale++;
				if (GlassCounterFemale > AvaibleGlasses.Count - 1) {
					GlassCounterFemale = 0;
				}
				Debug.Log (GlassCounterFemale);
				
				if (GlassCounterFemale == 0) {
					GlasseMesh_Female.SetActive (false);
				} else {
					GlasseMesh_Female.SetActive (true);
					Texture GlassesTexture = Resources.Load ("Glasses/" + AvaibleGlasses [GlassCounterFemale].GetComponent<ClothScript> ().ClothName)as Texture;
					GlasseMesh_Female.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", GlassesTexture);
				}
				ObscuredPrefs.SetInt ("GlassFemaleCustomization", GlassCounterFemale);
				ObscuredPrefs.SetInt ("GlassFemale", 0);
				for (int i = 0; i < LoadAllGlasseses.Length; i++) {
					if (AvaibleGlasses [GlassCounterFemale] == LoadAllGlasseses [i]) {
						ObscuredPrefs.SetInt ("GlassFemale", i);
					}
				}
				Debug.Log (ObscuredPrefs.GetInt ("GlassFemale"));
			}
		}
	}
}
