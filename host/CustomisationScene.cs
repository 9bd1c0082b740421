using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    /// <summary>MainMenu's customisation page: the male and female avatars with their outfit, skin, hair and
    /// glasses, the gender switch, the turn, the locks that experience lifts, and the player's stats.</summary>
    public static class CustomisationScene
    {
        public static void Build()
        {
            GameObject male = Player.Hidden("MalePlayer"), female = Player.Hidden("FemalePlayer");
            GameObject maleMesh = Mesh("MaleMesh", male), femaleMesh = Mesh("FemaleMesh", female);

            ClothesTattosCustom outfit = Player.Put<ClothesTattosCustom>("ClothesTattosCustom");
            outfit.PlayerMesh = maleMesh;
            outfit.PlayerMeshFemale = femaleMesh;
            BodySkinCustom skin = Player.Put<BodySkinCustom>("BodySkinCustom");
            skin.PlayerMesh = maleMesh;
            skin.PlayerMeshFemale = femaleMesh;
            skin.PlayerGO = male;
            skin.FemalePlayerGO = female;

            HairCustom hair = Player.Put<HairCustom>("HairCustom");
            // The hairs of both avatars: 1 to 19 for him, 20 to 29 for her (entry 0 is never listed).
            hair.HairsList = new GameObject[30];
            for (int i = 0; i < hair.HairsList.Length; i++)
            {
                hair.HairsList[i] = Mesh("Hair" + i, i < 20 ? male : female);
                hair.HairsList[i].SetActive(false);
                hair.HairsList[i].AddComponent<HairScript>().BoyBool = i < 20;
            }
            GlassesCustom glasses = Player.Put<GlassesCustom>("GlassesCustom");
            glasses.GlasseMesh = Mesh("Glasses", male);
            glasses.GlasseMesh_Female = Mesh("GlassesFemale", female);

            // The locks on the hairs and glasses that experience lifts.
            UnlockHairs hairLocks = Player.Put<UnlockHairs>("UnlockHairs");
            hairLocks.AllHairsLocked = new List<GameObject> { new GameObject("HairLock0"), new GameObject("HairLock1") };
            hairLocks.neededEXP = new List<int> { 50, 500 };
            UnlockGlasses glassesLocks = Player.Put<UnlockGlasses>("UnlockGlasses");
            glassesLocks.AllGlassesUnlocked = new List<GameObject> { new GameObject("GlassesLock0"), new GameObject("GlassesLock1") };
            glassesLocks.neededEXP = new List<int> { 100, 1000 };

            GenderSwitchScript gender = Player.Put<GenderSwitchScript>("GenderSwitch");
            gender.MaleGO = male;
            gender.FemaleGO = female;
            TurnPlayerCustom turn = Player.Put<TurnPlayerCustom>("TurnPlayerCustom");
            turn.PlayerGO = male;
            turn.PlayerGO_Female = female;

            // The figures the player can be (the second a special player), and his and her stats.
            PlayerSelection figures = Player.Put<PlayerSelection>("PlayerSelection");
            figures.AllAvaibleChars.Add(new GameObject("Figure0"));
            SpecialPlayers special = Player.Put<SpecialPlayers>("Figure1");
            special.PowerInt = 5;
            special.AccuracyInt = 3;
            figures.AllAvaibleChars.Add(special.gameObject);
            Player.Put<SelectionBall>("SelectionBall");
            Player.Put<TotalStatsWindow>("TotalStats");
            Player.Put<TotalStatsWindow>("TotalStatsFemale").FemaleBool = true;
        }

        /// <summary>A part of an avatar: its renderer holds the four material slots the outfit code uses.</summary>
        static GameObject Mesh(string name, GameObject avatar)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = avatar.transform;
            go.AddComponent<SkinnedMeshRenderer>().materials = new[] { new Material(), new Material(), new Material(), new Material() };
            return go;
        }
    }
}
