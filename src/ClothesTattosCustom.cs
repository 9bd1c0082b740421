/*
 * Builds catalogues of tops, shorts, boots and tattoos at startup, keeps only the entries marked
 * as owned in ObscuredPrefs, and applies the saved choices as textures on two character meshes,
 * one item type per material slot. The public swap methods step a per-mesh counter through an
 * owned list with wraparound, save the chosen item to ObscuredPrefs and reload its texture from
 * Resources. The "FemaleSelected" pref decides which mesh, counters and keys each swap uses. Boot
 * swaps also find the matching prefab from the "BootsPrefab" folder and show its SuperBall values
 * in two Text fields. Start fills every list, so it must run before any swap.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClothesTattosCustom : MonoBehaviour
{
    /// <summary>
    /// Male mesh; its Renderer materials are used by slot: 0 boots, 1 shorts, 2 tattoo overlay
    /// ("_Overlay2"), 3 top.
    /// </summary>
    public GameObject PlayerMesh;
    /// <summary>
    /// Female mesh, with a different slot order: 0 tattoo overlay, 1 shorts, 2 boots, 3 top.
    /// </summary>
    public GameObject PlayerMeshFemale;
    /// <summary>
    /// Show the selected boot prefab's CurveInt and Speed, each followed by "%"; boot swaps for
    /// both meshes write to these same two fields.
    /// </summary>
    public Text CurveText, PowerText;
    /// <summary>
    /// Positions in AllAvaibleTattos, restored in Start from "TattoosCustomization" and
    /// "TattoosCustomizationFemale" and written back on every tattoo swap.
    /// </summary>
    int TattosCounter, TattosCounterFemale;
    public int ShortLengthInt;
    public Text ShortText;
    /// <summary>
    /// Positions in Avaible_Boots, the owned list, not in the full catalogue; restored in Start and
    /// saved after each boot swap.
    /// </summary>
    public int BootsCounter, BootsCounterFemale;
    /// <summary>
    /// Positions in Avaible_Shorts; nothing here loads them from prefs, so they start at 0.
    /// </summary>
    int  ShortCounter, ShortCounterFemale;
    /// <summary>
    /// Positions in AvaibleCloth; like the shorts counters they start at 0 rather than at the saved
    /// top.
    /// </summary>
    public int ClothCounter, ClothCounterFemale;
    /// <summary>
    /// Full catalogue "Cloth0" to "Cloth81", 82 names; an item's index here is the number saved
    /// under "Cloth" or "ClothFemale" and appended to the Resources path in Start.
    /// </summary>
    public List<string> AllAvaibleCloth = new List<string>();
    /// <summary>
    /// Entries of AllAvaibleCloth whose "&lt;name&gt;Store" pref is 1, kept in catalogue order; the
    /// cloth counters index this list.
    /// </summary>
    public List<string> AvaibleCloth = new List<string>();

    /// <summary>
    /// "Short0" to "Short7"; Start marks all eight as owned, so Avaible_Shorts ends up with all of
    /// them.
    /// </summary>
    public List<string> AllAvaible_Shorts = new List<string>();
    public List<string> Avaible_Shorts = new List<string>();

    /// <summary>
    /// "Boots0" to "Boots49"; Start marks none as owned, so Avaible_Boots holds only names whose
    /// "&lt;name&gt;Store" pref is already 1 and may be empty.
    /// </summary>
    public List<string> AllAvaible_Boots = new List<string>();
    public List<string> Avaible_Boots = new List<string>();

    /// <summary>
    /// Tattoo prefabs whose own name is stored as 1 in prefs; the tattoo counters index this list.
    /// </summary>
    public List<GameObject> AllAvaibleTattos = new List<GameObject>();
    public List<GameObject> SortListAllAvaibleTattos = new List<GameObject>();
    /// <summary>
    /// Boot prefabs loaded in Start; each is read through GetComponent&lt;SuperBall&gt;() and
    /// matched to an owned boot by its TextureName.
    /// </summary>
    public List<GameObject> AllBootsPrefab = new List<GameObject>();
    // Start is called before the first frame update
    void Start()
    {
        // LoadAll returns every asset in the folder; the "as GameObject" cast gives null for any
        // asset that is not a GameObject.
        Object[] Boots = Resources.LoadAll("BootsPrefab");
        for (int i = 0; i < Boots.Length; i++)
        {
            AllBootsPrefab.Add(Boots[i] as GameObject);


        }
        // A missing key reads as 0, so a first run starts every restored counter at the first
        // entry.
        TattosCounter = ObscuredPrefs.GetInt("TattoosCustomization");
        TattosCounterFemale = ObscuredPrefs.GetInt("TattoosCustomizationFemale");
        BootsCounterFemale = ObscuredPrefs.GetInt("BootsCounterFemale");
        BootsCounter = ObscuredPrefs.GetInt("BootsCounter");
        //Кофты
        for (int i = 0; i <= 81; i++)
        {
            AllAvaibleCloth.Add("Cloth" + i);
        }
        // The first three tops are marked owned on every start, so AvaibleCloth always has at
        // least three entries and the cloth swaps never index an empty list.
        ObscuredPrefs.SetInt(AllAvaibleCloth[0] + "Store", 1);
        ObscuredPrefs.SetInt(AllAvaibleCloth[1] + "Store", 1);
        ObscuredPrefs.SetInt(AllAvaibleCloth[2] + "Store", 1);
        for (int i = 0; i < AllAvaibleCloth.Count; i++)
        {
            // Example: if only Cloth0, Cloth1, Cloth2 and Cloth7 are marked, AvaibleCloth is
            // [Cloth0, Cloth1, Cloth2, Cloth7] and position 3 maps back to catalogue index 7.
            if (ObscuredPrefs.GetInt(AllAvaibleCloth[i] + "Store") == 1)
            {

                AvaibleCloth.Add(AllAvaibleCloth[i]);
            }
        }
        //Шорты-----------------------------
        for (int i = 0; i <= 7; i++)
        {
            AllAvaible_Shorts.Add("Short" + i);

            // Marks each short as owned as soon as it is added, so the filter loop below keeps all
            // eight.
            ObscuredPrefs.SetInt(AllAvaible_Shorts[i] + "Store", 1);
        }
        for (int i = 0; i < AllAvaible_Shorts.Count; i++)
        {
            if (ObscuredPrefs.GetInt(AllAvaible_Shorts[i] + "Store") == 1)
            {
                Avaible_Shorts.Add(AllAvaible_Shorts[i]);
            }
        }
        //Ботики-------------
        for (int i = 0; i <= 49; i++)
        {
            AllAvaible_Boots.Add("Boots" + i);
        }
        for (int i = 0; i < AllAvaible_Boots.Count; i++)
        {
            // Ownership key is the name plus "Store", for example "Boots12Store".
            if (ObscuredPrefs.GetInt(AllAvaible_Boots[i] + "Store") == 1)
            {
                Avaible_Boots.Add(AllAvaible_Boots[i]);
            }

        }

        Object[] TattoosPrefabList = Resources.LoadAll("TattoosPrefab");

        for (int i = 0; i < TattoosPrefabList.Length; i++)
        {
            SortListAllAvaibleTattos.Add(TattoosPrefabList[i] as GameObject);

        }
        //вывод на экран тату
        for (int i = 0; i < TattoosPrefabList.Length; i++)
        {
            // Unlike tops, shorts and boots, a tattoo's ownership key is the prefab name itself,
            // with no "Store" suffix.
            if (ObscuredPrefs.GetInt(TattoosPrefabList[i].name) == 1)
            {
                AllAvaibleTattos.Add(TattoosPrefabList[i] as GameObject);
            }
        }
        // With no owned tattoo the overlay falls back to "Tattoos/Tattoo0"; otherwise the restored
        // position picks a prefab whose name is also the texture name under "Tattoos/".
        if (AllAvaibleTattos.Count > 0)
        {
            Texture avaibleTattos = Resources.Load("Tattoos/" + AllAvaibleTattos[TattosCounter].name) as Texture;
            PlayerMesh.GetComponent<Renderer>().materials[2].SetTexture("_Overlay2", avaibleTattos);
        }
        else
        {
            Texture deFaultTattoo = Resources.Load("Tattoos/Tattoo0") as Texture;
            PlayerMesh.GetComponent<Renderer>().materials[2].SetTexture("_Overlay2", deFaultTattoo);

        }
        // Same choice for the female mesh, using its own restored position and its overlay in
        // material slot 0.
        if (AllAvaibleTattos.Count > 0)
        {
            Texture avaibleTattos = Resources.Load("Tattoos/" + AllAvaibleTattos[TattosCounterFemale].name) as Texture;
            PlayerMeshFemale.GetComponent<Renderer>().materials[0].SetTexture("_Overlay2", avaibleTattos);
        }
        else
        {
            Texture deFaultTattoo = Resources.Load("Tattoos/Tattoo0") as Texture;
            PlayerMeshFemale.GetComponent<Renderer>().materials[0].SetTexture("_Overlay2", deFaultTattoo);

        }
        //----------------------------------------
        Texture avaibleCloth = Resources.Load("Cloth/Cloth" + ObscuredPrefs.GetInt("Cloth")) as Texture;
        // Texture paths are rebuilt from the saved catalogue index, so a saved "Cloth" of 7 loads
        // "Cloth/Cloth7"; a missing texture makes the cast yield null.
        PlayerMesh.GetComponent<Renderer>().materials[3].SetTexture("_MainTex", avaibleCloth);
        //----------------------------------------
        Texture avaibleShorts = Resources.Load("Shorts/Short" + ObscuredPrefs.GetInt("Short")) as Texture;
        // Same rule for shorts: a saved "Short" of n loads "Shorts/Shortn".
        PlayerMesh.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", avaibleShorts);
        //-----------------------------------------
        Texture avaibleBoots = Resources.Load("Boots/" + "Boots" + ObscuredPrefs.GetInt("Boot")) as Texture;
        // The saved "Boot" catalogue index n loads "Boots/Bootsn", the same path the boot swaps
        // build from the name.
        PlayerMesh.GetComponent<Renderer>().materials[0].SetTexture("_MainTex", avaibleBoots);
        // Finds the prefab whose TextureName equals the owned boot at the restored position,
        // copies its CurveInt into "BootsCurve" and shows curve and speed; the Count check keeps
        // an empty owned list from being indexed.
        for (int i = 0; i < AllBootsPrefab.Count; i++)
        {
            if (Avaible_Boots.Count > 0 && AllBootsPrefab[i].GetComponent<SuperBall>().TextureName == Avaible_Boots[BootsCounter])
            {
                ObscuredPrefs.SetInt("BootsCurve", AllBootsPrefab[i].GetComponent<SuperBall>().CurveInt);
                CurveText.text = ObscuredPrefs.GetInt("BootsCurve") + "%";
                PowerText.text = AllBootsPrefab[i].GetComponent<SuperBall>().Speed + "%";

            }
        }
        // Same lookup for the female position into "FemaleBootsCurve"; it runs after the male
        // loop, so when both match, the texts end up showing the female boot's values.
        for (int i = 0; i < AllBootsPrefab.Count; i++)
        {
            if (Avaible_Boots.Count > 0 && AllBootsPrefab[i].GetComponent<SuperBall>().TextureName == Avaible_Boots[BootsCounterFemale])
            {
                ObscuredPrefs.SetInt("FemaleBootsCurve", AllBootsPrefab[i].GetComponent<SuperBall>().CurveInt);
                CurveText.text = ObscuredPrefs.GetInt("FemaleBootsCurve") + "%";
                PowerText.text = AllBootsPrefab[i].GetComponent<SuperBall>().Speed + "%";

            }
        }
        // Female slots are applied from their own keys: "BootFemale", "ShortFemale" and
        // "ClothFemale".
        Texture avaibleBootsFemale = Resources.Load("Boots/" + "Boots" + ObscuredPrefs.GetInt("BootFemale")) as Texture;
        PlayerMeshFemale.GetComponent<Renderer>().materials[2].SetTexture("_MainTex", avaibleBootsFemale);

        Texture avaibleShortsFemale = Resources.Load("Shorts/Short" + ObscuredPrefs.GetInt("ShortFemale")) as Texture;
        PlayerMeshFemale.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", avaibleShortsFemale);

        Texture avaibleClothFemale = Resources.Load("Cloth/Cloth" + ObscuredPrefs.GetInt("ClothFemale")) as Texture;
        PlayerMeshFemale.GetComponent<Renderer>().materials[3].SetTexture("_MainTex", avaibleClothFemale);
    }

    /// <summary>
    /// Steps the selected mesh's tattoo position back by one, wrapping to the last owned tattoo,
    /// then saves the position, saves the number parsed from the prefab name and applies the
    /// texture; with three owned tattoos, position 0 becomes 2.
    /// </summary>
    public void TattosSwapLeft()
    {
        if (ObscuredPrefs.GetInt("FemaleSelected") == 0)
        {
            TattosCounter--;
            if (TattosCounter < 0)
            {
                // Max keeps the position at 0 when no tattoo is owned, since Count - 1 would be
                // -1.
                TattosCounter = System.Math.Max(AllAvaibleTattos.Count - 1, 0);
            }
            ObscuredPrefs.SetInt("TattoosCustomization", TattosCounter);
            if (AllAvaibleTattos.Count > 0)
            {
                Texture avaibleTattos = Resources.Load("Tattoos/" + AllAvaibleTattos[TattosCounter].name) as Texture;
                PlayerMesh.GetComponent<Renderer>().materials[2].SetTexture("_Overlay2", avaibleTattos);
            }
            else
            {
                Texture deFaultTattoo = Resources.Load("Tattoos/Tattoo0") as Texture;
                PlayerMesh.GetComponent<Renderer>().materials[2].SetTexture("_Overlay2", deFaultTattoo);
            }

            // Strips "Tattoo " so a prefab named "Tattoo 5" saves 5 under "Tattoos"; when no
            // tattoo is owned or the rest is not an integer, TryParse leaves number at 0.
            string result = AllAvaibleTattos.Count > 0 ? AllAvaibleTattos[TattosCounter].name : string.Empty;
            result = result.Replace("Tattoo ", string.Empty);

            int.TryParse(result, out int number);
            ObscuredPrefs.SetInt("Tattoos", number);
        }
        else
        {
            // Female branch runs the same steps with its own counter and keys; here the number is
            // saved before the texture is applied, which changes nothing since the two steps are
            // independent.
            TattosCounterFemale--;
            if (TattosCounterFemale < 0)
            {
                TattosCounterFemale = System.Math.Max(AllAvaibleTattos.Count - 1, 0);
            }
            ObscuredPrefs.SetInt("TattoosCustomizationFemale", TattosCounterFemale);
            string result = AllAvaibleTattos.Count > 0 ? AllAvaibleTattos[TattosCounterFemale].name : string.Empty;
            result = result.Replace("Tattoo ", string.Empty);
            int.TryParse(result, out int number);
            ObscuredPrefs.SetInt("TattoosFemale", number);

            if (AllAvaibleTattos.Count > 0)
            {
                Texture avaibleTattos = Resources.Load("Tattoos/" + AllAvaibleTattos[TattosCounterFemale].name) as Texture;
                PlayerMeshFemale.GetComponent<Renderer>().materials[0].SetTexture("_Overlay2", avaibleTattos);
            }
            else
            {
                Texture deFaultTattoo = Resources.Load("Tattoos/Tattoo0") as Texture;
                PlayerMeshFemale.GetComponent<Renderer>().materials[0].SetTexture("_Overlay2", deFaultTattoo);
            }

        }
    }

    /// <summary>
    /// Steps the selected mesh's tattoo position forward, wrapping to 0 past the last owned tattoo;
    /// with an empty list Count - 1 is -1, so the position always resets to 0.
    /// </summary>
    public void TattosSwapRight()
    {
        if (ObscuredPrefs.GetInt("FemaleSelected") == 0)
        {
            TattosCounter++;
            if (TattosCounter > AllAvaibleTattos.Count - 1)
            {
                TattosCounter = 0;
            }

            ObscuredPrefs.SetInt("TattoosCustomization", TattosCounter);
            string result = AllAvaibleTattos.Count > 0 ? AllAvaibleTattos[TattosCounter].name : string.Empty;
            result = result.Replace("Tattoo ", string.Empty);

            int.TryParse(result, out int number);
            ObscuredPrefs.SetInt("Tattoos", number);

            if (AllAvaibleTattos.Count > 0)
            {
                Texture avaibleTattos = Resources.Load("Tattoos/" + AllAvaibleTattos[TattosCounter].name) as Texture;
                PlayerMesh.GetComponent<Renderer>().materials[2].SetTexture("_Overlay2", avaibleTattos);
            }
            else
            {
                Texture deFaultTattoo = Resources.Load("Tattoos/Tattoo0") as Texture;
                PlayerMesh.GetComponent<Renderer>().materials[2].SetTexture("_Overlay2", deFaultTattoo);
            }
        }
        else
        {
            // Female branch, mirroring the male one with "TattoosCustomizationFemale",
            // "TattoosFemale" and material slot 0.
            TattosCounterFemale++;
            if (TattosCounterFemale > AllAvaibleTattos.Count - 1)
            {
                TattosCounterFemale = 0;
            }
            ObscuredPrefs.SetInt("TattoosCustomizationFemale", TattosCounterFemale);
            string result = AllAvaibleTattos.Count > 0 ? AllAvaibleTattos[TattosCounterFemale].name : string.Empty;
            result = result.Replace("Tattoo ", string.Empty);
            int.TryParse(result, out int number);
            ObscuredPrefs.SetInt("TattoosFemale", number);

            if (AllAvaibleTattos.Count > 0)
            {
                Texture avaibleTattos = Resources.Load("Tattoos/" + AllAvaibleTattos[TattosCounterFemale].name) as Texture;
                PlayerMeshFemale.GetComponent<Renderer>().materials[0].SetTexture("_Overlay2", avaibleTattos);
            }
            else
            {
                Texture deFaultTattoo = Resources.Load("Tattoos/Tattoo0") as Texture;
                PlayerMeshFemale.GetComponent<Renderer>().materials[0].SetTexture("_Overlay2", deFaultTattoo);
            }
        }
    }
    /// <summary>
    /// Steps the selected mesh's boot position back with wraparound, saves both the catalogue index
    /// and the position, updates the curve and speed texts and applies the texture.
    /// </summary>
    public void BootSwap_L()
    {
        // Returns before any counter changes when no boot is owned, since every later step indexes
        // Avaible_Boots.
        if (Avaible_Boots.Count == 0) return;
        if (ObscuredPrefs.GetInt("FemaleSelected") == 0)
        {


            BootsCounter--;



            if (BootsCounter < 0)
            {
                BootsCounter = Avaible_Boots.Count - 1;
            }



            // Maps the owned-list position back to the catalogue index; with Avaible_Boots
            // [Boots3, Boots9] and position 1, "Boot" is set to 9.
            for (int i = 0; i < AllAvaible_Boots.Count; i++)
            {
                if (AllAvaible_Boots[i] == Avaible_Boots[BootsCounter])
                {
                    ObscuredPrefs.SetInt("Boot", i);
                }
            }
            // Finds the prefab for this boot and stores its CurveInt under "BootsCurve", the same
            // key Start writes.
            for (int i = 0; i < AllBootsPrefab.Count; i++)
            {
                if (AllBootsPrefab[i].GetComponent<SuperBall>().TextureName == Avaible_Boots[BootsCounter])
                {
                    ObscuredPrefs.SetInt("BootsCurve", AllBootsPrefab[i].GetComponent<SuperBall>().CurveInt);
                    CurveText.text = ObscuredPrefs.GetInt("BootsCurve") + "%";
                    PowerText.text = AllBootsPrefab[i].GetComponent<SuperBall>().Speed + "%";

                }
            }


            Debug.Log(BootsCounter);
            // The path is built from the name, "Boots/Boots9" in the example above, matching what
            // Start rebuilds from the saved "Boot" index.
            Texture avaibleBoots = Resources.Load("Boots/" + Avaible_Boots[BootsCounter]) as Texture;
            PlayerMesh.GetComponent<Renderer>().materials[0].SetTexture("_MainTex", avaibleBoots);
            // "Boot" holds the catalogue index for the texture path and "BootsCounter" the
            // owned-list position Start restores; both must be saved.
            ObscuredPrefs.SetInt("BootsCounter", BootsCounter);
        }
        else
        {
            // Female branch, using "BootFemale", "FemaleBootsCurve", "BootsCounterFemale" and
            // material slot 2.
            BootsCounterFemale--;



            if (BootsCounterFemale < 0)
            {
                BootsCounterFemale = Avaible_Boots.Count - 1;
            }



            for (int i = 0; i < AllAvaible_Boots.Count; i++)
            {
                if (AllAvaible_Boots[i] == Avaible_Boots[BootsCounterFemale])
                {
                    ObscuredPrefs.SetInt("BootFemale", i);
                }
            }
            for (int i = 0; i < AllBootsPrefab.Count; i++)
            {
                if (AllBootsPrefab[i].GetComponent<SuperBall>().TextureName == Avaible_Boots[BootsCounterFemale])
                {
                    ObscuredPrefs.SetInt("FemaleBootsCurve", AllBootsPrefab[i].GetComponent<SuperBall>().CurveInt);
                    CurveText.text = ObscuredPrefs.GetInt("FemaleBootsCurve") + "%";
                    PowerText.text = AllBootsPrefab[i].GetComponent<SuperBall>().Speed + "%";

                }
            }


            Debug.Log(BootsCounterFemale);
            Texture avaibleBoots = Resources.Load("Boots/" + Avaible_Boots[BootsCounterFemale]) as Texture;
            PlayerMeshFemale.GetComponent<Renderer>().materials[2].SetTexture("_MainTex", avaibleBoots);
            ObscuredPrefs.SetInt("BootsCounterFemale", BootsCounterFemale);
        }
    }
    /// <summary>
    /// Mirror of BootSwap_L that steps forward and wraps to 0 past the last owned boot.
    /// </summary>
    public void BootSwap_R()
    {
        if (Avaible_Boots.Count == 0) return;
        if (ObscuredPrefs.GetInt("FemaleSelected") == 0)
        {


            BootsCounter++;
            if (BootsCounter > Avaible_Boots.Count - 1)
            {
                BootsCounter = 0;
            }



            for (int i = 0; i < AllAvaible_Boots.Count; i++)
            {
                if (AllAvaible_Boots[i] == Avaible_Boots[BootsCounter])
                {
                    ObscuredPrefs.SetInt("Boot", i);
                }
            }
            for (int i = 0; i < AllBootsPrefab.Count; i++)
            {
                if (AllBootsPrefab[i].GetComponent<SuperBall>().TextureName == Avaible_Boots[BootsCounter])
                {
                    ObscuredPrefs.SetInt("BootsCurve", AllBootsPrefab[i].GetComponent<SuperBall>().CurveInt);
                    CurveText.text = ObscuredPrefs.GetInt("BootsCurve") + "%";
                    PowerText.text = AllBootsPrefab[i].GetComponent<SuperBall>().Speed + "%";

                }
            }

            Debug.Log(BootsCounter);
            Texture avaibleBoots = Resources.Load("Boots/" + Avaible_Boots[BootsCounter]) as Texture;
            PlayerMesh.GetComponent<Renderer>().materials[0].SetTexture("_MainTex", avaibleBoots);
            ObscuredPrefs.SetInt("BootsCounter", BootsCounter);
        }
        else
        {
            // Female branch, with the same keys and slot as in BootSwap_L.
            BootsCounterFemale++;
            if (BootsCounterFemale > Avaible_Boots.Count - 1)
            {
                BootsCounterFemale = 0;
            }



            for (int i = 0; i < AllAvaible_Boots.Count; i++)
            {
                if (AllAvaible_Boots[i] == Avaible_Boots[BootsCounterFemale])
                {
                    ObscuredPrefs.SetInt("BootFemale", i);
                }
            }
            for (int i = 0; i < AllBootsPrefab.Count; i++)
            {
                if (AllBootsPrefab[i].GetComponent<SuperBall>().TextureName == Avaible_Boots[BootsCounterFemale])
                {
                    ObscuredPrefs.SetInt("FemaleBootsCurve", AllBootsPrefab[i].GetComponent<SuperBall>().CurveInt);
                    CurveText.text = ObscuredPrefs.GetInt("FemaleBootsCurve") + "%";
                    PowerText.text = AllBootsPrefab[i].GetComponent<SuperBall>().Speed + "%";

                }
            }
            Debug.Log(BootsCounterFemale);
            Texture avaibleBoots = Resources.Load("Boots/" + Avaible_Boots[BootsCounterFemale]) as Texture;
            PlayerMeshFemale.GetComponent<Renderer>().materials[2].SetTexture("_MainTex", avaibleBoots);
            ObscuredPrefs.SetInt("BootsCounterFemale", BootsCounterFemale);
        }
    }
    /// <summary>
    /// Steps the selected mesh's shorts position back with wraparound only, saves the catalogue
    /// index under "Short" or "ShortFemale" and applies the texture; the position itself is not
    /// saved.
    /// </summary>
    public void ShortsSwap()
    {
        if (ObscuredPrefs.GetInt("FemaleSelected") == 0)
        {


            ShortCounter--;
            if (ShortCounter < 0)
            {
                ShortCounter = Avaible_Shorts.Count - 1;
            }


            for (int i = 0; i < AllAvaible_Shorts.Count; i++)
            {
                // With all eight shorts owned, position and catalogue index coincide, so position
                // 7 saves 7.
                if (AllAvaible_Shorts[i] == Avaible_Shorts[ShortCounter])
                {
                    ObscuredPrefs.SetInt("Short", i);
                }
            }

            Debug.Log(ShortCounter);
            Texture avaibleShorts = Resources.Load("Shorts/" + Avaible_Shorts[ShortCounter]) as Texture;
            PlayerMesh.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", avaibleShorts);
        }
        else
        {
            // Female branch, with its own counter, key and material slot 1.
            ShortCounterFemale--;
            if (ShortCounterFemale < 0)
            {
                ShortCounterFemale = Avaible_Shorts.Count - 1;
            }


            for (int i = 0; i < AllAvaible_Shorts.Count; i++)
            {
                if (AllAvaible_Shorts[i] == Avaible_Shorts[ShortCounterFemale])
                {
                    ObscuredPrefs.SetInt("ShortFemale", i);
                }
            }

            Debug.Log(ShortCounterFemale);
            Texture avaibleShortsFemale = Resources.Load("Shorts/" + Avaible_Shorts[ShortCounterFemale]) as Texture;
            PlayerMeshFemale.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", avaibleShortsFemale);
        }
    }
    /// <summary>
    /// Steps the selected mesh's top position back with wraparound; the male branch saves and
    /// applies inline, while the female branch hands the work to WearClothFemale.
    /// </summary>
    public void ClothSwapLeft()
    {
        if (ObscuredPrefs.GetInt("FemaleSelected") == 0)
        {
            ClothCounter--;
            if (ClothCounter < 0)
            {
                ClothCounter = AvaibleCloth.Count - 1;
            }

            for (int i = 0; i < AllAvaibleCloth.Count; i++)
            {
                // Example: with AvaibleCloth [Cloth0, Cloth1, Cloth2, Cloth7] and position 3,
                // "Cloth" is set to 7.
                if (AllAvaibleCloth[i] == AvaibleCloth[ClothCounter])
                {
                    ObscuredPrefs.SetInt("Cloth", i);
                }
            }
            Debug.Log(ClothCounter);
            Texture avaibleCloth = Resources.Load("Cloth/" + AvaibleCloth[ClothCounter]) as Texture;
            PlayerMesh.GetComponent<Renderer>().materials[3].SetTexture("_MainTex", avaibleCloth);
        }
        else
        {
            ClothCounterFemale--;
            if (ClothCounterFemale < 0)
            {
                ClothCounterFemale = AvaibleCloth.Count - 1;
            }

            Debug.Log(ClothCounterFemale);
            WearClothFemale();
        }
    }
    /// <summary>
    /// Steps forward through owned tops and wraps to 0 past the last one; the result is saved and
    /// applied as in ClothSwapLeft.
    /// </summary>
    public void ClothSwapRight()
    {
        if (ObscuredPrefs.GetInt("FemaleSelected") == 0)
        {
            ClothCounter++;

            if (ClothCounter > AvaibleCloth.Count - 1)
            {
                ClothCounter = 0;
            }

            for (int i = 0; i < AllAvaibleCloth.Count; i++)
            {
                if (AllAvaibleCloth[i] == AvaibleCloth[ClothCounter])
                {
                    ObscuredPrefs.SetInt("Cloth", i);
                }
            }
            Texture avaibleCloth = Resources.Load("Cloth/" + AvaibleCloth[ClothCounter]) as Texture;
            PlayerMesh.GetComponent<Renderer>().materials[3].SetTexture("_MainTex", avaibleCloth);
        }
        else
        {
            ClothCounterFemale++;
            if (ClothCounterFemale > AvaibleCloth.Count - 1)
            {
                ClothCounterFemale = 0;
            }
            WearClothFemale();
        }
    }
    /// <summary>
    /// Saves the female top's catalogue index under "ClothFemale" and puts its texture on the
    /// female mesh.
    /// </summary>
    void WearClothFemale()
    {
        // Reads ClothCounterFemale as it stands, so callers must update and wrap it first.
        for (int i = 0; i < AllAvaibleCloth.Count; i++)
        {
            if (AllAvaibleCloth[i] == AvaibleCloth[ClothCounterFemale])
            {
                ObscuredPrefs.SetInt("ClothFemale", i);
            }
        }
        Texture avaibleClothFemale = Resources.Load("Cloth/" + AvaibleCloth[ClothCounterFemale]) as Texture;
        PlayerMeshFemale.GetComponent<Renderer>().materials[3].SetTexture("_MainTex", avaibleClothFemale);
    }
}
