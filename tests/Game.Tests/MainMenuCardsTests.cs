/*
 * Checks the player-card collection in the main menu: first-launch grants, the order of owned and
 * locked cards, selection, upgrades and the experience level bar. Card state is kept in ES2
 * entries keyed by the card name plus .txt and a tag such as CardExist, Cards, CurrentLevel or
 * Power. Currencies, the chosen card and experience are kept in ObscuredPrefs. Most tests start
 * from Menu, set a card count through CardLevelCheck.Upgrade_Just_CardInt, select the card through
 * ShowPlayerSelection or LoadAllCards.ShowPlayer, and then call UpgradeCurrentSelectedPlayer. Card
 * loads the prefab of that name from the PlayerPrefabs resources.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GameServer;
using Host;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static Game.Tests.Scenes;

namespace Game.Tests
{
    public class MainMenuCardsTests
    {
        static GameObject Card(string name) { return Resources.Load("PlayerPrefabs/" + name) as GameObject; }

        [Fact]
        public void FirstLaunchSavesTheStartingCardsAndCurrenciesOnce()
        {
            using (Menu())
            {
                // Only C1 and C2 exist after the first launch; the CurrentLevel key with an empty
                // name checks that nothing was saved for a card without a name.
                Assert.True(ES2.Exists("C1.txt?tag=CardExist"));
                Assert.True(ES2.Exists("C2.txt?tag=CardExist"));
                Assert.False(ES2.Exists("C3.txt?tag=CardExist"));
                Assert.False(ES2.Exists(".txt?tag=CurrentLevel"));
                Assert.Equal("C1", ObscuredPrefs.GetString("CurrentPlayer"));
                // Gold reads 500 plus 50 and gems 50, with three Pack1 and ten FirstEasyPacks, and
                // the first chest is ready to claim.
                Assert.Equal(500 + 50, ObscuredPrefs.GetInt("Gold"));
                Assert.Equal(50, ObscuredPrefs.GetInt("Gems"));
                Assert.Equal(3, ObscuredPrefs.GetInt("Pack1"));
                Assert.Equal(10, ObscuredPrefs.GetInt("FirstEasyPacks"));
                Assert.Equal("CLAIM", Find<ChestTimer1>().TimerText.text);
                FirstTimeScript first = Find<FirstTimeScript>();
                Assert.True(first.PulsingClickGO.activeSelf);
                // HidePulsing is expected to be remembered, so the pulsing hint stays off after
                // the reload below.
                first.HidePulsing();

                // Gold is set to 120 before reloading and still reads 120 afterwards, so the
                // starting grant is not paid a second time.
                ObscuredPrefs.SetInt("Gold", 120);
                Application.LoadLevel("MainMenu");
                Engine.Step(2);
                Assert.Equal(120, ObscuredPrefs.GetInt("Gold"));
                Assert.False(Find<FirstTimeScript>().PulsingClickGO.activeSelf);
            }
        }

        [Fact]
        public void CollectionSortsOwnedCardsFirstAndSelectingShowsACard()
        {
            using (Menu())
            {
                LoadAllCards cards = Find<LoadAllCards>();
                // Owned cards come first. Locked names sort as plain strings, so C10 to C12 come
                // before C3.
                Assert.Equal(new[] { "C1", "C2" }, cards.AvaiblePlayers.Select(p => p.name));
                Assert.Equal(new[] { "C10", "C11", "C12", "C3", "C4", "C5", "C6", "C7", "C8", "C9" }, cards.LockedPlayers.Select(p => p.name));
                Assert.Equal(2, ObscuredPrefs.GetInt("CardsCollected"));

                // Selecting the second card makes C2 the current player and shows its name, power
                // 48, one of the two cards needed and an upgrade cost of 5.
                ShowPlayerSelection second = cards.PlayerCards[1].GetComponent<ShowPlayerSelection>();
                second.SelectPlayer();
                Assert.Equal("Leo", cards.NameText.text);
                Assert.Equal("48", cards.PowerText.text);
                Assert.Equal("1/2", second.PlayerCardsText.text);
                Assert.Equal("5", second.Upgrade_Gold_Text.text);
                Assert.Equal("C2", ObscuredPrefs.GetString("CurrentPlayer"));

                // A locked card shows - for its cards, leaves C2 as the current player and plays
                // the beep.
                ShowPlayerSelection locked = cards.PlayerCards[4].GetComponent<ShowPlayerSelection>();
                locked.SelectPlayer();
                Assert.Equal("-", locked.PlayerCardsText.text);
                Assert.Equal("C2", ObscuredPrefs.GetString("CurrentPlayer"));
                Assert.Equal(cards.BeepBeepSound, cards.GetComponent<AudioSource>().Played.Last());

                // After a reload the saved choice is highlighted again, and the gold text of card
                // 1 is remembered as the last one used.
                Application.LoadLevel("MainMenu");
                Engine.Step(2);
                cards = Find<LoadAllCards>();
                Assert.True(cards.PlayerCards[1].GetComponent<ShowPlayerSelection>().CardSelectionGO.activeSelf);
                Assert.False(cards.PlayerCards[4].GetComponent<ShowPlayerSelection>().CardSelectionGO.activeSelf);
                Assert.Same(cards.All_Upgrade_Gold_Text[1], cards.LastUsedGoldText);
            }
        }

        [Fact]
        public void UpgradeSpendsGoldAndCardsRaisesTheLevelAndAddsExperience()
        {
            using (Menu())
            {
                LoadAllCards cards = Find<LoadAllCards>();
                CardLevelCheck check = Find<CardLevelCheck>();
                // C1 is given enough cards to upgrade. The upgrade costs 5 gold, takes it from 3
                // cards to 1, raises it to level 2 with power 70, and adds 4 experience.
                check.Upgrade_Just_CardInt(Card("C1"), 2);
                cards.PlayerCards[0].GetComponent<ShowPlayerSelection>().SelectPlayer();
                int gold = ObscuredPrefs.GetInt("Gold");
                cards.UpgradeCurrentSelectedPlayer();

                Assert.Equal(gold - 5, ObscuredPrefs.GetInt("Gold"));
                Assert.Equal(1, ES2.Load<int>("C1.txt?tag=Cards"));
                Assert.Equal(2, ES2.Load<int>("C1.txt?tag=CurrentLevel"));
                Assert.Equal(70f, ES2.Load<float>("C1.txt?tag=Power"));
                Assert.Equal(4, ObscuredPrefs.GetInt("Experience"));
                Assert.Equal("70", cards.PowerText.text);
            }
        }

        [Fact]
        public void UpgradeWithTooLittleGoldOrTooFewCardsChangesNothing()
        {
            using (Menu())
            {
                CardLevelCheck check = Find<CardLevelCheck>();
                check.Upgrade_Just_CardInt(Card("C1"), 2);
                // A gold total of 4 is one short of the cost of 5, so nothing is saved and the
                // not-enough-gold sound plays.
                ObscuredPrefs.SetInt("Gold", 4);
                Find<LoadAllCards>().PlayerCards[0].GetComponent<ShowPlayerSelection>().SelectPlayer();
                Find<LoadAllCards>().UpgradeCurrentSelectedPlayer();

                Assert.Equal(4, ObscuredPrefs.GetInt("Gold"));
                Assert.Equal(3, ES2.Load<int>("C1.txt?tag=Cards"));
                Assert.Equal(1, ES2.Load<int>("C1.txt?tag=CurrentLevel"));
                Assert.Equal(0, ObscuredPrefs.GetInt("Experience"));
                Assert.Equal(check.NotEnougGoldSound, check.audioS.Played.Last());

                // Even with 10000 gold, cards C2 to C5 with 0 cards are refused: gold stays at
                // 10000, each card stays at level 1, and the upgrade sound never plays.
                ObscuredPrefs.SetInt("Gold", 10000);
                foreach (string name in new[] { "C2", "C3", "C4", "C5" })
                {
                    check.Upgrade_Just_CardInt(Card(name), 0);
                    Find<LoadAllCards>().ShowPlayer(Card(name), null);
                    Find<LoadAllCards>().UpgradeCurrentSelectedPlayer();
                    Assert.Equal(10000, ObscuredPrefs.GetInt("Gold"));
                    Assert.Equal(1, ES2.Load<int>(name + ".txt?tag=CurrentLevel"));
                }
                Assert.DoesNotContain(check.UpgradeSound, check.audioS.Played);
            }
        }

        [Fact]
        public void ACardsFirstSaveAndItsRarityDecideTheCardsNeeded()
        {
            using (Menu())
            {
                CardLevelCheck check = Find<CardLevelCheck>();
                // LoadAllCardInfos on the never-saved C4 reports CardExistInt 0 and writes its
                // first save at level 1 with power 80. The cards it needs come from index 1 of the
                // epic table, while the card-only loads for C3 and C5 use index 0 of the rare and
                // legendary tables.
                check.LoadAllCardInfos(Card("C4"));
                Assert.Equal(0, check.CardExistInt);
                Assert.Equal(1, ES2.Load<int>("C4.txt?tag=CurrentLevel"));
                Assert.Equal(80f, ES2.Load<float>("C4.txt?tag=Power"));
                Assert.Equal(check.Epic_Cards_UnlockLevel[1], check.CurrentCardsToUpgradeInt);

                check.LoadAllCardJustCardInfos(Card("C3"));
                Assert.Equal(check.Rare_Cards_UnlockLevel[0], check.CurrentCardsToUpgradeInt);
                check.LoadAllCardJustCardInfos(Card("C5"));
                Assert.Equal(check.Legendary_Cards_UnlockLevel[0], check.CurrentCardsToUpgradeInt);
            }
        }

        [Fact]
        public void LevelFollowsExperienceAndTheLevelUpShowsOnce()
        {
            using (Player.Boot())
            {
                // 60 experience should give level 2 with 10 of 40 on the bar. Because the last
                // level seen was 1, the level-up border shows and LastTime_MyLevel rises to 2, so
                // the next menu load hides the border.
                ObscuredPrefs.SetInt("Experience", 60);
                ObscuredPrefs.SetInt("LastTime_MyLevel", 1);
                Player.Play("MainMenu");
                Engine.Step();
                Level_Function level = Find<Level_Function>();
                Assert.Equal(2, ObscuredPrefs.GetInt("MyLevel"));
                Assert.Equal("2", level.Level_Text.text);
                Assert.Equal("10/40", level.EXPERIENCEBARTEXT.text);
                Assert.True(level.ShowLevelUpBorder.activeSelf);
                Assert.Equal(2, ObscuredPrefs.GetInt("LastTime_MyLevel"));

                Application.LoadLevel("MainMenu");
                Engine.Step(2);
                Assert.False(Find<Level_Function>().ShowLevelUpBorder.activeSelf);
            }
        }
    }
}
