/*
 * Builds the MainMenu scene in code. Build calls one builder per area, and each builder makes new
 * objects, attaches components and fills their fields. Some builders find objects by name with
 * GameObject.Find, and those objects come from an earlier builder, so the call order in Build
 * matters. The Many and Objects helpers make numbered objects, one per index. Lists filled by them
 * line up by index, so element i of every row list describes the same row. The partial class
 * continues in DailyEventScene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace Host
{
    /// <summary>Build index 1, MainMenu: what the scene holds and the inspector values of its scripts.</summary>
    public static partial class MainMenuScene
    {
        /// <summary>Rows of the card grid: one for each card prefab.</summary>
        const int CardRows = 12;

        /// <summary>
        /// Order matters here. Currencies makes GoldText, GemsText and GeneralGoldAnimation, which
        /// DailyEventAndLeaderboards, Versus and ExtrasScene.MainMenu find by name. Play makes
        /// G_Play_Image, which ExtrasScene.MainMenu finds. Moving a maker after its users would
        /// leave GameObject.Find returning null.
        /// </summary>
        public static void Build()
        {
            Cards();
            Level();
            Currencies();
            Play();
            Pages();
            Settings();
            Versus();
            DailyEventAndLeaderboards();
            ExtrasScene.MainMenu();
            ShopScene.Build();
            CustomisationScene.Build();
        }

        /// <summary>
        /// Calls Player.Put once per index, using the name plus the index. For example,
        /// HighscoreName with count 3 gives HighscoreName0 to HighscoreName2 in that order; a count
        /// of 0 yields an empty list.
        /// </summary>
        static List<T> Many<T>(string name, int count) where T : Component
        {
            List<T> list = new List<T>();
            for (int i = 0; i < count; i++) list.Add(Player.Put<T>(name + i));
            return list;
        }

        /// <summary>
        /// Uses the same components as Many, reduced to their GameObjects for fields typed as
        /// GameObject lists; each T component stays on its object.
        /// </summary>
        static List<GameObject> Objects<T>(string name, int count) where T : Component
        {
            return Many<T>(name, count).ConvertAll(c => c.gameObject);
        }

        /// <summary>
        /// Sets up the card page on a new CardManager object: the level and cost tables, the
        /// first-start helper, and LoadAllCards with its CardRows numbered rows.
        /// </summary>
        static void Cards()
        {
            GameObject manager = new GameObject("CardManager");
            manager.AddComponent<AudioSource>();
            ExperienceScript experience = manager.AddComponent<ExperienceScript>();
            CardLevelCheck check = manager.AddComponent<CardLevelCheck>();
            // Entry [n]: the cards and the gold needed to go from level n to n + 1 (entry 0: a card not owned).
            check.Common_Cards_UnlockLevel = new List<int> { 2, 2, 4, 10, 20, 50 };
            // Each rarity's unlock list and gold list have the same length (common 6, rare 5, epic
            // 4, legendary 3) and are read by the same index. For example, a common card at level
            // 3 needs Common_Cards_UnlockLevel[3] = 10 cards and Common_Cards_Upgrade_Gold_Cost[3]
            // = 50 gold to reach level 4.
            check.Rare_Cards_UnlockLevel = new List<int> { 1, 2, 4, 10, 20 };
            check.Epic_Cards_UnlockLevel = new List<int> { 1, 2, 4, 10 };
            check.Legendary_Cards_UnlockLevel = new List<int> { 1, 2, 4 };
            check.Common_Cards_Upgrade_Gold_Cost = new List<int> { 5, 5, 20, 50, 150, 400 };
            check.Rare_Cards_Upgrade_Gold_Cost = new List<int> { 50, 50, 150, 400, 1000 };
            check.Epic_Cards_Upgrade_Gold_Cost = new List<int> { 400, 400, 1000, 2000 };
            check.Legendary_Cards_Upgrade_Gold_Cost = new List<int> { 5000, 5000, 20000 };
            // Entry [n]: the experience for reaching level n.
            check.CommonCardExperienc = new List<int> { 0, 0, 4, 5, 6, 10, 25 };
            // Each experience list is one entry longer than its rarity's unlock list (for common,
            // 7 against 6), so every level the unlock table leads to has an experience entry. For
            // example, a common card reaching level 4 gives CommonCardExperienc[4] = 6.
            check.RareCardExperience = new List<int> { 0, 0, 6, 10, 25, 50 };
            check.EpicCardExperience = new List<int> { 0, 0, 25, 50, 100 };
            check.LegendaryCardExperience = new List<int> { 0, 0, 250, 500 };
            // Card prices grow tenfold from one rarity to the next: 2, 20, 200 and 2000.
            check.CardCost_Common = 2;
            check.CardCost_Rare = 20;
            check.CardCost_Epic = 200;
            check.CardCost_Legendary = 2000;
            check.audioS = Player.Put<AudioSource>("UpgradeAudio");

            // FirstTimeScript shares the CardManager object with the card scripts, while its chest
            // timer is a separate object.
            FirstTimeScript first = manager.AddComponent<FirstTimeScript>();
            first.PulsingClickGO = Player.Hidden("PulsingClickGO");
            first.chestTimerScript = Player.Put<ChestTimer1>("ChestTimer");

            LoadAllCards cards = manager.AddComponent<LoadAllCards>();
            // check and cards hold references to each other, so the link is set in both directions
            // once both exist on CardManager.
            check.loadAllCard_Script = cards;
            cards.cardlevelcheck_Script = check;
            // These field names of cards are passed to SceneFieldFiller.KeepEmpty instead of being
            // assigned here.
            SceneFieldFiller.KeepEmpty(cards, "Last_CardSelectionBorders", "Current_CardSelectionBorders", "CardSelection",
                "Last_CardSelection", "Last_HighLightingBorder", "Current_Pressed_UpgradeBtnGO", "LastUsedGoldText", "Player_Cards_Text");
            // Seven parallel lists of CardRows entries each; index i in every list belongs to card
            // row i, named with the suffix i.
            cards.PlayerCards = Many<Image>("PlayerCard", CardRows);
            cards.HighlightBorder = Many<Image>("HighlightBorder", CardRows);
            cards.ALL_Bars = Many<Image>("Bar", CardRows);
            cards.ALL_Arrows = Many<Image>("Arrow", CardRows);
            cards.ALL_LevelText = Many<Text>("LevelText", CardRows);
            cards.ALL_Cards_Text = Many<Text>("CardsText", CardRows);
            cards.All_Upgrade_Gold_Text = Many<Text>("UpgradeGoldText", CardRows);
            cards.UpgradeBtns = new List<GameObject>();
            // For each row, a ShowPlayerSelection on the card image points back to cards and gets
            // its own selection, highlight, upgrade, row and text objects. Adding each upgrade
            // object to UpgradeBtns in row order keeps UpgradeBtns[i] as row i's upgrade object.
            for (int i = 0; i < CardRows; i++)
            {
                cards.ALL_Bars[i].rectTransform.sizeDelta = new Vector2(200, 20);
                ShowPlayerSelection select = cards.PlayerCards[i].gameObject.AddComponent<ShowPlayerSelection>();
                select.loadcardsScript = cards;
                select.CardSelectionGO = Player.Put<Image>("CardSelection" + i).gameObject;
                // The selection marker starts inactive; the highlight border made next stays
                // active and gets an Animator.
                select.CardSelectionGO.SetActive(false);
                select.HighLightingBorder = Player.Put<Image>("HighLightingBorder" + i).gameObject;
                select.HighLightingBorder.AddComponent<Animator>();
                select.UpgradeGO = Player.Hidden("UpgradeBtn" + i);
                select.RowGO = new GameObject("Row" + i);
                select.PlayerCardsText = Player.Put<Text>("PlayerCardsText" + i);
                cards.UpgradeBtns.Add(select.UpgradeGO);
            }
            // The specials of a card: up to 13 offensive and 7 defensive.
            cards.SpecialOffensiv_Placeholder = Objects<Image>("SpecialOffensiv", 13);
            // Each text and unlock list matches its placeholder list in count (13 offensive, 7
            // defensive), so index i in each describes the same special.
            cards.Special_Offesniv_Text = Many<Text>("SpecialOffensivText", 13);
            cards.UnlockLevelText_Offensiv = Objects<Text>("UnlockLevelOffensiv", 13);
            cards.SpecialDefensiv_Placeholder = Objects<Image>("SpecialDefensiv", 7);
            cards.Special_Defensiv_Text = Many<Text>("SpecialDefensivText", 7);
            cards.UnlockLevelText_Defensiv = Objects<Text>("UnlockLevelDefensiv", 7);
            cards.SpecialInfoDUmmy = Player.Put<SpecialInfos>("SpecialInfoDummy").gameObject;
            cards.SpecialInfoDUmmy.SetActive(false);
            // The card models, named as the card prefabs, and the balls.
            cards.AllMeshesGO = new List<GameObject>();
            cards.AllMeshes_MainMenu_Char_GO = new List<GameObject>();
            // The loop counts from 1, so the models are C1 to C12. Player.Put is called twice with
            // each name, once for each list, so both lists get CardRows entries in the same order.
            for (int i = 1; i <= CardRows; i++)
            {
                cards.AllMeshesGO.Add(Player.Put<SkinnedMeshRenderer>("C" + i).gameObject);
                cards.AllMeshes_MainMenu_Char_GO.Add(Player.Put<SkinnedMeshRenderer>("C" + i).gameObject);
            }
            cards.BallGO = Player.Put<MeshRenderer>("BallGO").gameObject;
            cards.BallGO_MainGO = Player.Put<MeshRenderer>("BallGO_MainGO").gameObject;
        }

        /// <summary>The gold, gems and money shown at the top, the first-start defaults and the counting-up gold.</summary>
        static void Currencies()
        {
            // The gold text carries GlobalGoldScript; its object is the GoldText that the daily
            // event and the debug tools later find by name.
            GlobalGoldScript gold = Player.Put<Text>("GoldText").gameObject.AddComponent<GlobalGoldScript>();
            // The gold counting up after a reward, shared by the tournaments, the daily event and the shop.
            Player.Put<GoldCoinsAnimation>("GeneralGoldAnimation").GlobalGold = gold;
            Player.Put<Text>("GemsText").gameObject.AddComponent<GlobalGemsScript>();
            globalMoney money = Player.Put<Text>("MoneyText").gameObject.AddComponent<globalMoney>();
            // The first-start script is given the gold and money GameObjects rather than their
            // scripts.
            FirstTimeGameStart first = Player.Put<FirstTimeGameStart>("FirstTimeGameStart");
            first.GlobalGoldGO = gold.gameObject;
            first.GlobalMoneyGO = money.gameObject;
            Player.Put<FirstTimeCustomization>("FirstTimeCustomization").SlidingInGO = Player.Hidden("SlidingInGO");
            // The gold interval object comes from Player.Hidden, and each of its two texts carries
            // its own Animator.
            GetGoldInterval interval = Player.Hidden("GoldInterval").AddComponent<GetGoldInterval>();
            interval.CurrentGoldText = Player.Put<Text>("CurrentGoldText");
            interval.CurrentGoldText.gameObject.AddComponent<Animator>();
            interval.AddingGoldText = Player.Put<Text>("AddingGoldText");
            interval.AddingGoldText.gameObject.AddComponent<Animator>();
            Player.Put<GoldTextAnim>("GoldTextAnim");
            Player.Put<UIHighScore>("HighScores");
            Player.Put<ShowLevelBonus>("LevelBonus");
        }

        /// <summary>The play buttons, the stadium choice and Google Play Games in the menu.</summary>
        static void Play()
        {
            GameObject buttons = new GameObject("LoadLevel");
            buttons.AddComponent<AudioSource>();
            buttons.AddComponent<PlaySingleSound>();
            // The next line fetches the LoadMenuScene added here and gives its loading screen
            // seven numbered arrow objects as an array.
            buttons.AddComponent<LoadMenuScene>().LoadingScreen = Player.Hidden("LoadingScreen");
            buttons.GetComponent<LoadMenuScene>().LoadingScreen.AddComponent<loadingScreen>().Arrows = Objects<Image>("LoadingScreenArrow", 7).ToArray();
            buttons.AddComponent<ShowGameObject>();
            GameModeSelection modes = buttons.AddComponent<GameModeSelection>();
            // Ten locations, Location0 to Location9, held in array order.
            modes.Locations = new GameObject[10];
            for (int i = 0; i < modes.Locations.Length; i++) modes.Locations[i] = Player.Hidden("Location" + i);
            modes.LocationUnlockGO = Player.Hidden("LocationUnlockGO");
            LoadLevel load = buttons.AddComponent<LoadLevel>();
            // LoadLevel's locked object is the same object as GameModeSelection's unlock object,
            // not a second one.
            load.LockedGO = modes.LocationUnlockGO;
            load.PopUpGO = Player.Hidden("PopUpGO");
            load.PleaseConnectGO = Player.Hidden("PleaseConnectGO");
            load.LoadingScreen = Player.Hidden("LoadingScreenGO");
            load.CommercialBool = true;
            load.CommercialGO = Player.Put<CommercialOn>("CommercialGO").gameObject;

            // G_Play_Image is made here and later found by name in ExtrasScene.MainMenu for
            // UrlScript.
            MainGui gui = Player.Put<MainGui>("MainGui");
            gui.LoadLeveGO = buttons;
            gui.G_Play_Image = Player.Put<Image>("G_Play_Image");
            gui.LoginBtnGO = Player.Hidden("LoginBtnGO");
        }

        /// <summary>The menu pages: swiping, the navigation bar, panels shown and hidden, the exit panel.</summary>
        static void Pages()
        {
            GameObject pages = new GameObject("Pages");
            SnapScript snap = pages.AddComponent<SnapScript>();
            snap.UI_Elements = new GameObject[5];
            for (int i = 0; i < snap.UI_Elements.Length; i++) snap.UI_Elements[i] = new GameObject("Page" + i);
            snap.SpeedF = 10;
            TouchScript touch = pages.AddComponent<TouchScript>();
            // snap and touch hold references to each other: touch gets snap here, and snap gets
            // touch two lines later.
            touch.My_ScrollScript = snap;
            touch.ExitGO = Player.Hidden("ExitGO");
            snap.touchScript = touch;
            NavigationBar bar = pages.AddComponent<NavigationBar>();
            bar.snapScript = snap;
            bar.SliderGO = Player.Put<Image>("NavigationSlider").gameObject;
            DeactivateMainSwiping swiping = pages.AddComponent<DeactivateMainSwiping>();
            swiping.scnapScript = snap;
            // The two scroll rects, one for cards and one for the shop, are handed to the swipe
            // deactivator along with snap.
            swiping.scrollrect = new[] { Player.Put<ScrollRect>("CardsScrollRect"), Player.Put<ScrollRect>("ShopScrollRect") };
            ShowAndHide panels = Player.Put<ShowAndHide>("ShowAndHide");
            // ShowAndHide gets one object to show, the customization panel, and one to hide, the
            // object of the menu panel image.
            panels.Show = new[] { Player.Hidden("CustomizationPanel") };
            panels.Hide = new[] { Player.Put<Image>("MenuPanel").gameObject };
            panels.PlayerGO = new GameObject("MenuPlayer");
            panels.scrollRectToDisable = Player.Put<SecondScrollRect>("SecondScrollRect");
            Player.Put<EXITgame>("EXITgame");
        }

        /// <summary>Sound and shadow settings.</summary>
        static void Settings()
        {
            Player.Put<AudioSource>("LoopSound(Clone)");
            Sounds_OFF_ON sounds = Player.Put<Sounds_OFF_ON>("Sounds");
            // Two effect sources, EffectsSource0 and EffectsSource1, go to the sound switch; the
            // LoopSound(Clone) source above is a separate object and is not in this list.
            sounds.AudioSouces = Many<AudioSource>("EffectsSource", 2);
            ShadowOnOff shadows = Player.Put<ShadowOnOff>("Shadows");
            shadows.ShadowOnGO = Player.Hidden("ShadowOnGO");
            shadows.ShadowOffGO = Player.Hidden("ShadowOffGO");
        }

        /// <summary>The versus entries: the entry fee, the tournaments, and the friends to challenge.</summary>
        static void Versus()
        {
            Player.Put<MultiPlayer_Modes>("MultiPlayerModes");
            GameObject tournaments = new GameObject("Tournaments");
            tournaments.AddComponent<Challanges>();
            Tournament tour = tournaments.AddComponent<Tournament>();
            // Entry [n]: tour n (1 Urban, 2 Beach, 3 World); entry 0 stands for no choice yet, shown as tour 1.
            tour.GoldEntryFeeInt = new List<int> { 10, 10, 20, 30 };
            // Prices parallels GoldEntryFeeInt by index, and entry 0 copies entry 1 in both lists.
            // For example, entry 2 (Beach) costs 20 gold to enter and lists 2500.
            tour.Prices = new List<int> { 1000, 1000, 2500, 5000 };
            // Entry [n]: the prize after n + 1 stages won; the last stands for a full run.
            tour.Prices_Progress1 = new List<int> { 0, 100, 200, 400, 600, 1000, 1000 };
            // Progress list n belongs to tour n, and its last entry equals that tour's Prices
            // entry (1000, 2500 and 5000). For example, three stages won on Beach gives
            // Prices_Progress2[2] = 500.
            tour.Prices_Progress2 = new List<int> { 0, 250, 500, 1000, 1500, 2500, 2500 };
            tour.Prices_Progress3 = new List<int> { 0, 500, 1000, 2000, 3000, 5000, 5000 };
            // Three entries in each of the four tour lists, one per tour card.
            tour.TournamentList = Objects<Animator>("TournamentCard", 3);
            tour.TournamentList_2 = Objects<Image>("TournamentCardImage", 3);
            tour.TournamentInfoText = Many<Text>("TournamentInfo", 3);
            tour.UnlockLevelText = Many<Text>("TournamentUnlock", 3);
            // Seven win marks and seven loss marks, as many as the entries in each progress list;
            // the loop below deactivates all fourteen.
            tour.WinningStrike = Objects<Image>("WinningStrike", 7);
            tour.LoosingStrike_X = Objects<Image>("LoosingStrike", 7);
            foreach (GameObject strike in tour.WinningStrike.Concat(tour.LoosingStrike_X)) strike.SetActive(false);
            tour.Play_Tournament_Btn = Player.Hidden("Play_Tournament_Btn");
            // Six progress images, one fewer than the seven marks.
            tour.ProgressBar = Many<Image>("TournamentProgress", 6);
            tour.TournamentBtnGO = Player.Put<Image>("TournamentBtn").gameObject;
            tour.ChallangesBtnGO = Player.Put<Image>("ChallangesBtn").gameObject;
            tour.InfoGO = Player.Hidden("TournamentInfoGO");
            tour.InfoGO.AddComponent<HideAfterSomeTime>();
            tour.EndOfTournamentBorderGO = Player.Hidden("EndOfTournamentBorder");
            tour.GoldGo = GameObject.Find("GeneralGoldAnimation");
            TournamentNewScript tours = Player.Put<TournamentNewScript>("TournamentSelection");
            tours.WorldTourGO = Player.Put<Image>("WorldTour").gameObject;
            tours.BeachTourGO = Player.Put<Image>("BeachTour").gameObject;
            tours.UrbanTourGO = Player.Put<Image>("UrbanTour").gameObject;

            Player.Put<SendOnlineOffline>("SendOnlineOffline").OnlineInt = 1;
            GameObject page = new GameObject("FacebookPage");
            page.AddComponent<AudioSource>();
            page.AddComponent<PlaySingleSound>();
            MyFacebook facebook = page.AddComponent<MyFacebook>();
            facebook.ChallangeFriendGO = Player.Hidden("ChallangeFriend");
            facebook.WaitForFriendToJoin = Player.Hidden("WaitForFriendToJoin");
            facebook.FriendCancledGameGO = Player.Hidden("FriendCancledGame");
            facebook.WeCouldStartAMatchGO = Player.Hidden("WeCouldStartAMatch");
            // A friend of the player's Facebook friend list.
            SendRequest friend = Player.Put<SendRequest>("Friend0");
            friend.my_fbscript = facebook;
            friend.FB_ID = "fb-friend-1";
            friend.FB_Name = "Friend";
        }

        /// <summary>
        /// The player level gets twelve per-level experience costs, rising from 20 to 800, and its
        /// level-up border object.
        /// </summary>
        static void Level()
        {
            Level_Function level = Player.Put<Level_Function>("Level");
            // The experience that each level costs.
            level.LevelEXP = new List<float> { 20, 30, 40, 60, 80, 100, 150, 200, 300, 400, 600, 800 };
            level.ShowLevelUpBorder = Player.Hidden("ShowLevelUpBorder");
        }
    }
}
