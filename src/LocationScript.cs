/*
 * Chooses the arena look at scene start by putting wall, floor and goalkeeper textures from
 * Resources onto shared materials and enabling a sky. The saved LocationDesign picks the look,
 * except that game mode 2 at target stages 70 to 89 always uses winter grass. Values 0 to 3 give
 * summer looks with SkyNormalGO; values 8 to 11 give winter looks with SkySnowGO and tinted snow
 * lights.
 */
using UnityEngine;

public class LocationScript : MonoBehaviour {

    /// <summary>
    /// Read from LocationDesign in Awake and possibly replaced by 8; it is public, so its final
    /// value can be read from outside after Awake.
    /// </summary>
    public int LocationInt;
    /// <summary>
    /// These are shared Material assets, so changing their textures affects every renderer that
    /// uses them, not just one object.
    /// </summary>
    public Material WallMaterial;
    public Material FloorMaterial;
    public Material GoalKeeperMaterial;

    public GameObject SkySnowGO;
    public GameObject SkyNormalGO;

    public GameObject SnowLight1;
    public GameObject SnowLight2;

    /// <summary>
    /// Runs in Awake, so the textures are already in place when objects in the scene run Start.
    /// </summary>
    void Awake()
    {
        LocationInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LocationDesign");


        int GameModeInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("GameMode");
        int TargetScoreStage = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("TargetScoreStage");

        // Example: mode 2 at stage 75 forces 8, while stage 90, or stage 75 in another mode,
        // follows LocationDesign. The lower bound is inclusive and the upper bound exclusive.
        if (TargetScoreStage >= 70 && TargetScoreStage < 90 && GameModeInt == 2)
        {
            LocationInt = 8;
            if (LocationInt == 8)
            {

                // Both snow lights must be assigned and carry a Light component, since they are
                // not null-checked, unlike the sky objects.
                SnowLight1.GetComponent<Light>().color = new Color((184.0f / 255.0f), (231.0f / 255.0f), (1), (1));
                SnowLight2.GetComponent<Light>().color = new Color((223.0f / 255.0f), (1), (1), (1));

                if (SkySnowGO)
                {
                    SkySnowGO.SetActive(true);
                }

                // Winter grass reuses the summer grass wall textures; only the floor and the
                // goalkeeper skin change.
                WallMaterial.SetTexture("_MainTex", Resources.Load("Walls/Grass") as Texture);
                WallMaterial.SetTexture("_BumpMap", Resources.Load("Walls/Grass_normal") as Texture);

                FloorMaterial.SetTexture("_MainTex", Resources.Load("Floor/Grass Winter") as Texture);

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer Winter") as Texture);
            }
        }
        else
        {
            // NORMAL GRASS MAP
            if (LocationInt == 0)
            {
                // Each summer branch enables SkyNormalGO when it is assigned and sets the wall
                // texture and normal map from Walls/, the floor from Floor/ and the standard
                // goalkeeper skin.
                if (SkyNormalGO)
                {
                    SkyNormalGO.SetActive(true);
                }
                // Walls get both a colour texture (_MainTex) and a normal map (_BumpMap); the
                // floor and goalkeeper get only a colour texture.
                WallMaterial.SetTexture("_MainTex", Resources.Load("Walls/Grass") as Texture);
                WallMaterial.SetTexture("_BumpMap", Resources.Load("Walls/Grass_normal") as Texture);

                FloorMaterial.SetTexture("_MainTex", Resources.Load("Floor/Grass") as Texture);

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer") as Texture);

            }
            //ARAB
            if (LocationInt == 1)
            {
                if (SkyNormalGO)
                {
                    SkyNormalGO.SetActive(true);
                }
                WallMaterial.SetTexture("_MainTex", Resources.Load("Walls/Arab") as Texture);
                WallMaterial.SetTexture("_BumpMap", Resources.Load("Walls/Arab_normal") as Texture);

                FloorMaterial.SetTexture("_MainTex", Resources.Load("Floor/Arab") as Texture);

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer") as Texture);
            }
            // Industrial
            if (LocationInt == 2)
            {
                if (SkyNormalGO)
                {
                    SkyNormalGO.SetActive(true);
                }
                WallMaterial.SetTexture("_MainTex", Resources.Load("Walls/Industrial") as Texture);
                WallMaterial.SetTexture("_BumpMap", Resources.Load("Walls/Industrial_normal") as Texture);

                FloorMaterial.SetTexture("_MainTex", Resources.Load("Floor/Industrial") as Texture);

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer") as Texture);
            }
            // URban
            if (LocationInt == 3)
            {
                if (SkyNormalGO)
                {
                    SkyNormalGO.SetActive(true);
                }
                WallMaterial.SetTexture("_MainTex", Resources.Load("Walls/Urban") as Texture);
                WallMaterial.SetTexture("_BumpMap", Resources.Load("Walls/Urban_normal") as Texture);

                FloorMaterial.SetTexture("_MainTex", Resources.Load("Floor/Urban") as Texture);

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer") as Texture);
            }


            // Winter values 8 to 11 mirror summer values 0 to 3 with winter floors and a winter
            // skin, while the walls keep their summer textures.
            if (LocationInt == 8)
            {

                SnowLight1.GetComponent<Light>().color = new Color((184.0f / 255.0f), (231.0f / 255.0f), (1), (1));
                SnowLight2.GetComponent<Light>().color = new Color((223.0f / 255.0f), (1), (1), (1));

                if (SkySnowGO)
                {
                    SkySnowGO.SetActive(true);
                }

                WallMaterial.SetTexture("_MainTex", Resources.Load("Walls/Grass") as Texture);
                WallMaterial.SetTexture("_BumpMap", Resources.Load("Walls/Grass_normal") as Texture);

                FloorMaterial.SetTexture("_MainTex", Resources.Load("Floor/Grass Winter") as Texture);

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer Winter") as Texture);
            }
            if (LocationInt == 9)
            {

                SnowLight1.GetComponent<Light>().color = new Color((184.0f / 255.0f), (231.0f / 255.0f), (1), (1));
                SnowLight2.GetComponent<Light>().color = new Color((223.0f / 255.0f), (1), (1), (1));
                if (SkySnowGO)
                {
                    SkySnowGO.SetActive(true);
                }

                WallMaterial.SetTexture("_MainTex", Resources.Load("Walls/Arab") as Texture);
                WallMaterial.SetTexture("_BumpMap", Resources.Load("Walls/Arab_normal") as Texture);

                FloorMaterial.SetTexture("_MainTex", Resources.Load("Floor/Arab Winter") as Texture);

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer Winter") as Texture);
            }
            if (LocationInt == 10)
            {

                SnowLight1.GetComponent<Light>().color = new Color((184.0f / 255.0f), (231.0f / 255.0f), (1), (1));
                SnowLight2.GetComponent<Light>().color = new Color((223.0f / 255.0f), (1), (1), (1));
                if (SkySnowGO)
                {
                    SkySnowGO.SetActive(true);
                }

                WallMaterial.SetTexture("_MainTex", Resources.Load("Walls/Industrial") as Texture);
                WallMaterial.SetTexture("_BumpMap", Resources.Load("Walls/Industrial_normal") as Texture);

                FloorMaterial.SetTexture("_MainTex", Resources.Load("Floor/Industrial Winter") as Texture);

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer Winter") as Texture);
            }

            // 11 is the last case. Values 4 to 7 and values above 11 leave the materials and skies
            // untouched, so the materials keep whatever textures they last had.
            if (LocationInt == 11)
            {

                SnowLight1.GetComponent<Light>().color = new Color((184.0f / 255.0f), (231.0f / 255.0f), (1), (1));
                SnowLight2.GetComponent<Light>().color = new Color((223.0f / 255.0f), (1), (1), (1));
                if (SkySnowGO)
                {
                    SkySnowGO.SetActive(true);
                }

                WallMaterial.SetTexture("_MainTex", Resources.Load("Walls/Urban") as Texture);
                WallMaterial.SetTexture("_BumpMap", Resources.Load("Walls/Urban_normal") as Texture);

                FloorMaterial.SetTexture("_MainTex", Resources.Load("Floor/Urban Winter") as Texture);

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer Winter") as Texture);
            }






        }
    }
}
