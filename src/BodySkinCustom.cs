/*
 * Lets the player cycle body skins for either the male or the female model and keeps the choice in
 * ObscuredPrefs. The saved FemaleSelected flag picks the model: 0 means male, anything else means
 * female. Start restores both saved skin indices, turns on the matching character object and
 * applies both textures. SkinSwapLeft and SkinSwapRight step the active model's index through 0–3
 * with wraparound. Each step saves the new index and loads the matching texture from Resources.
 */
using UnityEngine;


using CodeStage.AntiCheat.ObscuredTypes;

public class BodySkinCustom : MonoBehaviour 
{
	public GameObject PlayerMesh;
	public GameObject PlayerMeshFemale;

	public GameObject PlayerGO;
	public GameObject FemalePlayerGO;

	int FemaleInt;

	public int SkinsCounter;
	public int SkinsCounterFemale;


	void Start () 
	{
		SkinsCounter = ObscuredPrefs.GetInt("Skins");
        SkinsCounterFemale = ObscuredPrefs.GetInt("SkinsFemale");
        FemaleInt = ObscuredPrefs.GetInt("FemaleSelected");
        if (FemaleInt == 0) 
		{
			PlayerGO.SetActive (true);
		} 
		else 
		{
			FemalePlayerGO.SetActive (true);
		}

		Texture Tex;
		// The path is "Skins/Skin " plus the index, so index 2 loads "Skins/Skin 2". Female
		// textures use "Skins/SkinFemale" with no space before the number.
		Tex = Resources.Load ("Skins/Skin " + SkinsCounter.ToString ()) as Texture;
		// The male texture goes into material slot 2 and the female texture into slot 0. Both
		// models are textured here, even though only one of them was activated above.
		PlayerMesh.GetComponent<Renderer>().materials[2].SetTexture("_DiffuseBase", Tex);

		Texture TexFemale;
		TexFemale = Resources.Load ("Skins/SkinFemale" + SkinsCounterFemale.ToString ()) as Texture;
		PlayerMeshFemale.GetComponent<Renderer>().materials[0].SetTexture("_DiffuseBase", TexFemale);
	}
	
	public void SkinSwapLeft()
	{
        // This is read again on every press, so a model choice saved after Start takes effect.
        FemaleInt = ObscuredPrefs.GetInt("FemaleSelected");

        if (FemaleInt == 0) 
		{
			SkinsCounter--;

			// Going below zero wraps to 3, for example 0 → -1 → 3. This keeps the index inside the
			// 0–3 range that SkinSwapRight also uses.
			if (SkinsCounter < 0) 
			{
				SkinsCounter = 3;
			}

            // The index is saved at once, so Start restores this skin the next time the scene
            // loads.
            ObscuredPrefs.SetInt ("Skins", SkinsCounter);

			Texture Tex;
			Tex = Resources.Load ("Skins/Skin " + SkinsCounter.ToString ()) as Texture;
			PlayerMesh.GetComponent<Renderer>().materials[2].SetTexture("_DiffuseBase", Tex);
		} 
		else 
		{
			SkinsCounterFemale--;

			if (SkinsCounterFemale < 0) 
			{
				SkinsCounterFemale = 3;
			}

            ObscuredPrefs.SetInt ("SkinsFemale", SkinsCounterFemale);

			Texture TexFemale;
			TexFemale = Resources.Load ("Skins/SkinFemale" + SkinsCounterFemale.ToString ()) as Texture;
			PlayerMeshFemale.GetComponent<Renderer>().materials[0].SetTexture("_DiffuseBase", TexFemale);
		}
	}

	public void SkinSwapRight()
	{
        FemaleInt = ObscuredPrefs.GetInt("FemaleSelected");
		if (FemaleInt == 0) 
		{
			SkinsCounter++;

			// Going past 3 wraps back to 0, for example 3 → 4 → 0.
			if (SkinsCounter > 3) 
			{
				SkinsCounter = 0;
			}

            ObscuredPrefs.SetInt ("Skins", SkinsCounter);

			Texture Tex;
			Tex = Resources.Load ("Skins/Skin " + SkinsCounter.ToString ()) as Texture;
			PlayerMesh.GetComponent<Renderer>().materials[2].SetTexture("_DiffuseBase", Tex);
		} 
		else 
		{
			SkinsCounterFemale++;

			if (SkinsCounterFemale > 3) 
			{
				SkinsCounterFemale = 0;
			}

            ObscuredPrefs.SetInt ("SkinsFemale", SkinsCounterFemale);

			Texture TexFemale;
			TexFemale = Resources.Load ("Skins/SkinFemale" + SkinsCounterFemale.ToString ()) as Texture;
			PlayerMeshFemale.GetComponent<Renderer>().materials[0].SetTexture("_DiffuseBase", TexFemale);
		}
	}
}
