/*
 * Tests of the main menu's avatar customisation. Each test opens the menu with Menu, sometimes
 * seeding ObscuredPrefs first, gets the customisation components with Find and calls their public
 * swap methods as the scene's buttons would. The assertions check what the swaps change: the
 * texture names on the player meshes' material slots, the stat texts and hair objects shown, and
 * the values saved under each key as read by Pref. Flipping FemaleSelected between calls shows
 * that the same methods act on either the female mesh and keys or the male ones, and that each
 * side keeps its own values. Loading MainMenu again and stepping the engine twice then checks that
 * the rebuilt components show the saved choices.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static Game.Tests.Scenes;

namespace Game.Tests
{
    public class CustomisationTests
    {

        /// <summary>
        /// Gives the name of the main texture on material slot slot of the mesh's Renderer, or null
        /// when that material has no texture; the assertions use slot 0 for the male's boots, 1 for
        /// shorts, 3 for cloth, and slot 2 for the female's boots.
        /// </summary>
        static string Texture(GameObject mesh, int slot) { return mesh.GetComponent<Renderer>().materials[slot].mainTexture?.name; }

        /// <summary>
        /// Writes the gender flag straight to the save; the swap calls that follow act on the
        /// gender it names without a scene reload.
        /// </summary>
        static void Female(bool female) { ObscuredPrefs.SetInt("FemaleSelected", female ? 1 : 0); }

        [Fact]
        public void OnlyOwnedOutfitItemsCycleAndEachGenderKeepsItsOwn()
        {
            // With no setup, the default save starts on Boots1 with a curve of 3%.
            using (Menu())
            {
                ClothesTattosCustom outfit = Find<ClothesTattosCustom>();
                BodySkinCustom skin = Find<BodySkinCustom>();
                GameObject him = outfit.PlayerMesh, her = outfit.PlayerMeshFemale;
                Assert.Equal("Boots1", Texture(him, 0));
                Assert.Equal("3%", outfit.CurveText.text);
                // One step right moves to the next owned boot, Boots2, and the stat texts follow
                // the boot: curve goes from 3% to 4%.
                outfit.BootSwap_R();
                Assert.Equal("Boots2", Texture(him, 0));
                Assert.Equal(2, Pref("Boot"));
                Assert.Equal("4%", outfit.CurveText.text);
                Assert.Equal("5%", outfit.PowerText.text);
                // A second step right wraps back to Boots1, so only two boots take part in the
                // cycle on this save.
                outfit.BootSwap_R();
                Assert.Equal("Boots1", Texture(him, 0));
                outfit.ClothSwapLeft();
                Assert.Equal("Cloth2", Texture(him, 3));
                outfit.ShortsSwap();
                Assert.Equal("Short7", Texture(him, 1));
                // Skin is kept by BodySkinCustom, a separate component, but it saves under the
                // same gender rule.
                skin.SkinSwapLeft();
                Assert.Equal(3, Pref("Skins"));

                // From here the same swap calls change the female mesh and the Female-suffixed
                // keys.
                Female(true);
                outfit.TattosSwapLeft();
                Assert.Equal(8, Pref("TattoosFemale"));
                outfit.ClothSwapRight();
                Assert.Equal("Cloth1", Texture(her, 3));
                Assert.Equal(1, Pref("ClothFemale"));
                // A left step from the female's boot lands on Boots2 in her slot 2 and sets her
                // own FemaleBootsCurve to 4; BootsCurve stays at 3, as checked below.
                outfit.BootSwap_L();
                Assert.Equal("Boots2", Texture(her, 2));
                Assert.Equal(4, Pref("FemaleBootsCurve"));
                skin.SkinSwapRight();
                Assert.Equal(2, Pref("SkinsFemale"));

                Female(false);
                // Two steps right take Tattoos to 8 and then back to 0.
                outfit.TattosSwapRight();
                Assert.Equal(8, Pref("Tattoos"));
                outfit.TattosSwapRight();
                Assert.Equal(0, Pref("Tattoos"));
                outfit.TattosSwapLeft();
                // The female changes left every male key as it was before the switch.
                Assert.Equal(new[] { 2, 7, 1, 3, 3 }, new[] { Pref("Cloth"), Pref("Short"), Pref("Boot"), Pref("Skins"), Pref("BootsCurve") });

                // Reloading rebuilds the components, so Find has to be called again before
                // anything is checked.
                Application.LoadLevel("MainMenu");
                Engine.Step(2);
                outfit = Find<ClothesTattosCustom>();
                Assert.Equal("Cloth2", Texture(outfit.PlayerMesh, 3));
                Assert.Equal("Cloth1", Texture(outfit.PlayerMeshFemale, 3));
                Assert.Equal("Boots2", Texture(outfit.PlayerMeshFemale, 2));
                Assert.Equal(4, Pref("FemaleBootsCurve"));
                // A step right from the tattoo chosen before the reload gives 0 again, just as it
                // did before the reload.
                outfit.TattosSwapRight();
                Assert.Equal(0, Pref("Tattoos"));
            }
        }

        /// <summary>
        /// A save that owns no boots or tattoos must still open the outfit screen, and every swap
        /// there must leave the saved values alone.
        /// </summary>
        [Fact]
        public void WithNoBootsOrTattoosOwnedTheOutfitScreenOpensAndItsSwapsDoNothing()
        {
            // Only these two keys are seeded, so the boots list starts empty, as the next
            // assertion checks.
            using (Menu(s => { ObscuredPrefs.SetInt("FirstTimeInt1", 1); ObscuredPrefs.SetInt("Hair28", 1); }))
            {
                ClothesTattosCustom outfit = Find<ClothesTattosCustom>();
                Assert.Empty(outfit.Avaible_Boots);
                outfit.BootSwap_L();
                outfit.BootSwap_R();
                outfit.TattosSwapRight();
                outfit.TattosSwapLeft();
                Assert.Equal(0, Pref("TattoosCustomization"));

                // With one tattoo owned, the reload must run without the engine recording any
                // exception.
                ObscuredPrefs.SetInt("Tattoo 8", 1);
                Application.LoadLevel("MainMenu");
                Engine.Step(2);
                Assert.Empty(Engine.Exceptions);
            }
        }

        /// <summary>
        /// Hair style and hair colour are separate keys for each gender, and a style is shown by
        /// switching one object of HairsList on.
        /// </summary>
        [Fact]
        public void OnlyUnlockedHairsCycleAndEachGenderKeepsItsStyleAndColour()
        {
            using (Menu())
            {
                HairCustom hair = Find<HairCustom>();
                GameObject[] hairs = hair.HairsList;
                // The default save starts with hairs[28] shown.
                Assert.True(hairs[28].activeSelf);
                Female(true);
                // The female's colour goes to 7; the male's colour is checked later to show that
                // this step did not touch it.
                hair.HairColorSwapRight();
                Assert.Equal(7, Pref("HairColorFemale"));
                // The female style moves to 1, which hides hairs[28] and shows hairs[29].
                hair.HairSwapLeft();
                Assert.True(hairs[29].activeSelf);
                Assert.False(hairs[28].activeSelf);
                Assert.Equal(1, Pref("HairStyleFemale"));

                Female(false);
                // On the male side, style 1 shows hairs[4], and HairColor reads 6 while the
                // female's stays at 7.
                hair.HairSwapRight();
                Assert.True(hairs[4].activeSelf);
                Assert.Equal(1, Pref("HairStyle"));
                Assert.Equal(6, Pref("HairColor"));
                hair.HairColorSwapLeft();
                Assert.Equal(5, Pref("HairColor"));
                Assert.Equal(7, Pref("HairColorFemale"));
                // A step left from style 1 gives style 0, which hides hairs[4].
                hair.HairSwapLeft();
                Assert.False(hairs[4].activeSelf);
                Assert.Equal(0, Pref("HairStyle"));
                // At style 0 a colour step right leaves HairColor at 5.
                hair.HairColorSwapRight();
                Assert.Equal(5, Pref("HairColor"));
                // A step left from style 0 reaches style 2 with hairs[11] shown, so left steps do
                // not simply count down the style index.
                hair.HairSwapLeft();
                Assert.True(hairs[11].activeSelf);
                Assert.Equal(2, Pref("HairStyle"));
                // A female colour step followed by a male style step must not move the male colour
                // off 5.
                Female(true);
                hair.HairColorSwapRight();
                Female(false);
                hair.HairSwapLeft();
                Assert.Equal(5, Pref("HairColor"));
            }
        }

        /// <summary>
        /// The glasses cycle runs from no glasses to pair 3, then pair 7, then back to no glasses;
        /// the mesh is hidden whenever no pair is worn.
        /// </summary>
        [Fact]
        public void OwnedGlassesCycleAfterNoGlassesAndEachGenderKeepsItsPair()
        {
            // Seeding Glasses 3 adds pair 3 to the owned pairs.
            using (Menu(s => ObscuredPrefs.SetInt("Glasses 3", 1)))
            {
                GlassesCustom glasses = Find<GlassesCustom>();
                Assert.False(glasses.GlasseMesh.activeSelf);
                // A step right from no glasses switches the mesh on with pair 3.
                glasses.SkinSwapRight();
                Assert.True(glasses.GlasseMesh.activeSelf);
                Assert.Equal("Glasses3", Texture(glasses.GlasseMesh, 0));
                Assert.Equal(3, Pref("Glass"));
                glasses.SkinSwapRight();
                Assert.Equal(7, Pref("Glass"));
                // Past the last owned pair, the mesh is hidden and Glass returns to 0.
                glasses.SkinSwapRight();
                Assert.False(glasses.GlasseMesh.activeSelf);
                Assert.Equal(0, Pref("Glass"));

                Female(true);
                // A step left from the female's no glasses wraps to the last owned pair, 7;
                // GlassFemaleCustomization becomes 2 while the male's GlassCustomization stays at
                // 0.
                glasses.SkinSwapLeft();
                Assert.Equal("Glasses7", Texture(glasses.GlasseMesh_Female, 0));
                Assert.Equal(7, Pref("GlassFemale"));
                Assert.Equal(2, Pref("GlassFemaleCustomization"));
                Assert.Equal(0, Pref("GlassCustomization"));

                // A pair that becomes owned before the reload must not change the female's saved
                // pair 7.
                ObscuredPrefs.SetInt("Glasses 1", 1);
                Application.LoadLevel("MainMenu");
                Engine.Step(2);
                Assert.Equal("Glasses7", Texture(Find<GlassesCustom>().GlasseMesh_Female, 0));
            }
        }

        /// <summary>
        /// Each unlock list holds two objects, as the two-element comparisons require, and which of
        /// them are active depends on the saved Experience.
        /// </summary>
        [Fact]
        public void HairsAndGlassesUnlockWithExperience()
        {
            using (Menu(s => ObscuredPrefs.SetInt("Experience", 100)))
            {
                UnlockHairs hairs = Find<UnlockHairs>();
                UnlockGlasses glasses = Find<UnlockGlasses>();
                // At 100 experience the first object of each list is off and the second is on.
                Assert.Equal(new[] { false, true }, hairs.AllHairsLocked.ConvertAll(l => l.activeSelf));
                Assert.Equal(new[] { false, true }, glasses.AllGlassesUnlocked.ConvertAll(l => l.activeSelf));
                // At 99 the first glasses object is on after the reload, so its threshold lies
                // between 99 and 100; the first hairs object stays off at both values.
                ObscuredPrefs.SetInt("Experience", 99);
                Application.LoadLevel("MainMenu");
                Engine.Step(2);
                Assert.True(Find<UnlockGlasses>().AllGlassesUnlocked[0].activeSelf);
                Assert.False(Find<UnlockHairs>().AllHairsLocked[0].activeSelf);
            }
        }

        /// <summary>
        /// Only one avatar is shown at a time, and TurnPlayerCustom turns whichever one is active.
        /// </summary>
        [Fact]
        public void TheGenderSwitchSwapsTheAvatarAndEachTurnsOnItsOwn()
        {
            using (Menu())
            {
                GenderSwitchScript gender = Find<GenderSwitchScript>();
                TurnPlayerCustom turn = Find<TurnPlayerCustom>();
                Assert.True(gender.MaleGO.activeSelf);
                // Rotation sets the active avatar's y angle: 0.25 gives 270 here and 0.125 gives
                // 225 below, both equal to 180 + 360 × value; angles are compared to three decimal
                // places.
                turn.Rotation(0.25f);
                Assert.Equal(270f, gender.MaleGO.transform.eulerAngles.y, 3);
                // Switching to the female saves FemaleSelected = 1, hides the male and puts him
                // back to 0 degrees.
                gender.ShowFemaleGO();
                Assert.Equal(1, Pref("FemaleSelected"));
                Assert.True(gender.FemaleGO.activeSelf);
                Assert.False(gender.MaleGO.activeSelf);
                Assert.Equal(0f, gender.MaleGO.transform.eulerAngles.y, 3);
                // Only the female turns now; the hidden male keeps 0.
                turn.Rotation(0.125f);
                Assert.Equal(225f, gender.FemaleGO.transform.eulerAngles.y, 3);
                Assert.Equal(0f, gender.MaleGO.transform.eulerAngles.y, 3);
                // Showing the male again also sets the turn slider to 1.
                gender.ShowMaleGO();
                Assert.Equal(0, Pref("FemaleSelected"));
                Assert.True(gender.MaleGO.activeSelf);
                Assert.Equal(1f, gender.slider.value);
            }
        }

        /// <summary>
        /// There is one stats window per gender, found by object name, and CalcIt writes both the
        /// texts and the Total keys.
        /// </summary>
        [Fact]
        public void StatsSumTheFiguresTheBallsAndTheBootsAndABallWritesItsData()
        {
            using (Menu(s => ObscuredPrefs.SetInt("YourPlayer", 1)))
            {
                TotalStatsWindow stats = GameObject.Find("TotalStats").GetComponent<TotalStatsWindow>();
                TotalStatsWindow herStats = GameObject.Find("TotalStatsFemale").GetComponent<TotalStatsWindow>();
                // For the male the sums are 7 power, 5 lob and 3 curve; AccuracyText is the text
                // showing CURVE, TotalACCURACY holds the lob figure 5 and TotalCRUVE holds the
                // curve 3.
                stats.CalcIt();
                Assert.Equal("POWER: 7%", stats.PowerText.text);
                Assert.Equal("LOB: 5%", stats.LobText.text);
                Assert.Equal("CURVE: 3%", stats.AccuracyText.text);
                Assert.Equal(new[] { 7, 5, 3 }, new[] { Pref("TotalPOWER"), Pref("TotalACCURACY"), Pref("TotalCRUVE") });

                Female(true);
                // The female's next boot raises her curve to 4%, while recalculating the male
                // afterwards still saves 3, so a female boot change does not reach the male total.
                Find<ClothesTattosCustom>().BootSwap_R();
                herStats.CalcIt();
                Assert.Equal("CURVE: 4%", herStats.AccuracyText.text);
                stats.CalcIt();
                Assert.Equal(3, Pref("TotalCRUVE"));

                // CreateBall is called on the component of the prefab loaded from Resources,
                // without making an instance, and each call writes that ball's name and figures to
                // the save.
                Resources.Load<GameObject>("SuperBalls/Ball1").GetComponent<SuperBall>().CreateBall();
                Assert.Equal("Fire ball", ObscuredPrefs.GetString("BallName"));
                Assert.Equal(new[] { 6, 30, 1, 0 }, new[] { Pref("BallPrezission"), Pref("BallSpeed"), Pref("DoubleGold"), Pref("WindBreaker") });
                // A second ball overwrites the flags, DoubleGold back to 0 and WindBreaker to 1,
                // so flags from different balls are not combined.
                Resources.Load<GameObject>("SuperBalls/Ball2").GetComponent<SuperBall>().CreateBall();
                Assert.Equal(new[] { 0, 1 }, new[] { Pref("DoubleGold"), Pref("WindBreaker") });
            }
        }
    }
}
