/*
 * Exercises the main menu's shop on a fresh save: card packs, the day's three cards, gold and
 * gems, store purchases through AppStore, special offers, boots and the Facebook pay screen. Most
 * tests open the menu with Scenes.Menu, call shop methods directly and read the results back from
 * ObscuredPrefs, ES2 save keys and UI text. MenuWithDailyCards writes the day's slots before the
 * menu starts, so the shop uses them. DrawnAsThePackSays checks any draw against the pack's
 * per-rarity lists, and both the pack tests and the Epic purchase use it.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Facebook.Unity.Example;
using GameServer;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.Scenes;

namespace Game.Tests
{
    /// <summary>
    /// Each test disposes the WebServices returned by Menu at the end of its using block.
    /// </summary>
    public class ShopTests
    {

        /// <summary>
        /// Reads the card's saved copy count from the ES2 key built from the object's name and the
        /// Cards tag.
        /// </summary>
        static int Cards(GameObject card) { return ES2.Load<int>(card.name + ".txt?tag=Cards"); }

        /// <summary>The main menu on a fresh save whose day's cards are already drawn: card and count bought for each slot.</summary>
        static WebServices MenuWithDailyCards(params (string Card, int Bought)[] slots)
        {
            // The prefs are written in Menu's callback, after boot and before MainMenu plays. Only
            // the first three slots are read, so fewer than three throws.
            return Menu(s =>
            {
                ObscuredPrefs.SetInt("NewDayInt", 1);
                for (int i = 0; i < 3; i++)
                {
                    ObscuredPrefs.SetString("ShopCards" + (i + 1), slots[i].Card);
                    ObscuredPrefs.SetInt("Purchased_Cards" + (i + 1), slots[i].Bought);
                }
            });
        }

        /// <summary>A pack's draw as its rarity says: distinct cards, commons and rares within their budget of copies, each epic and legendary with its copies.</summary>
        static void DrawnAsThePackSays(ChrestRewards rewards, int pack)
        {
            // All_Cards_ToUnlock and AllCardsAmountList run in parallel: the copies of card i are
            // at index i.
            var drawn = rewards.All_Cards_ToUnlock.Select((c, i) => (Info: c.GetComponent<PlayerInfo>(), Copies: rewards.AllCardsAmountList[i])).ToList();
            Assert.Equal(drawn.Count, drawn.Select(d => d.Info.name).Distinct().Count());
            // The copies of all commons, and separately of all rares, must total within min(1,
            // budget)..budget: a budget of 0 allows none, a budget of 5 allows 1 to 5.
            foreach (var (budget, rare) in new[] { (rewards.Min_Cards_List_Common[pack], false), (rewards.Min_Cards_List_Rare[pack], true) })
                Assert.InRange(drawn.Where(d => rare ? d.Info.RareBool : d.Info.CommonBool).Sum(d => d.Copies), System.Math.Min(1, budget), budget);
            // Each epic or legendary drawn comes with exactly the pack's copies, and there must be
            // fewer of them than max(1, copies): with 0 copies none may be drawn, with 3 at most
            // 2.
            foreach (var (copies, top) in new[] { (rewards.Min_Cards_List_Epic[pack], false), (rewards.Min_Cards_List_Legendary[pack], true) })
            {
                var each = drawn.Where(d => top ? d.Info.LegendaryBool : d.Info.EpicBool).ToList();
                Assert.All(each, d => Assert.Equal(copies, d.Copies));
                Assert.True(each.Count < System.Math.Max(1, copies));
            }
        }

        [Fact]
        public void APackCreditsItsCardsShowsThemTapByTapThenPaysItsGoldAndCloses()
        {
            using (Menu())
            {
                ChrestRewards rewards = Find<ShopScript>().chestrewardScript;
                // The rares at level 4, 20 cards from the next: the pack's last card, a rare, leaves its bar part full.
                foreach (string rare in new[] { "C3", "C7", "C8" })
                {
                    ES2.Save("CardExist", rare + ".txt?tag=CardExist");
                    ES2.Save(4, rare + ".txt?tag=CurrentLevel");
                    ES2.Save(0, rare + ".txt?tag=Cards");
                }
                // The panel is activated by hand, and CalcAmountOfCards(1) credits the cards at
                // once, before any tap, as the loop below checks.
                rewards.gameObject.SetActive(true);
                rewards.CalcAmountOfCards(1);
                int count = rewards.All_Cards_ToUnlock.Count;
                Assert.Contains(rewards.All_Cards_ToUnlock, c => c.GetComponent<PlayerInfo>().RareBool);
                // Saved count = count before + copies drawn + 1 if the card did not exist yet; for
                // example 0 before, 3 drawn and a new card give 4.
                for (int i = 0; i < count; i++)
                    Assert.Equal(rewards.CardAmountBeforeUnlock[i] + rewards.AllCardsAmountList[i] + (rewards.CardAllreadyExist[i] == 0 ? 1 : 0), Cards(rewards.All_Cards_ToUnlock[i]));
                GameObject last = rewards.All_Cards_ToUnlock.Last();
                // The last card's numbers are kept to check the text left on screen after the last
                // tap.
                int lastBefore = rewards.CardAmountBeforeUnlock.Last(), lastAdded = rewards.AllCardsAmountList.Last(), lastNeeded = rewards.CurrentCard_ToUnlock_Level.Last();

                CardOpening opening = Find<CardOpening>();
                // One tap per card: the animation object is hidden first, so each tap has to show
                // it again within 0.6 seconds.
                for (int i = 0; i < count; i++)
                {
                    opening.CardAnimationGO.SetActive(false);
                    rewards.Click_On_BagOpening();
                    Engine.Run(0.6f);
                    Assert.True(opening.CardAnimationGO.activeSelf);
                }
                Assert.Equal(last.GetComponent<PlayerInfo>().Name, rewards.Name_Text.text);
                Assert.Equal("X" + lastAdded, rewards.Card_Amount_Text.text);
                // Reads the new total over the level's need; for example 5 before, 2 added and 20
                // needed show 7/20.
                Assert.Equal((lastBefore + lastAdded) + "/" + lastNeeded, rewards.CardAmountText.text);
                var played = rewards.GetComponent<AudioSource>().Played.Select(c => c?.name).ToList();
                Assert.Contains("RareSound", played);
                Assert.Contains("NewCardSound", played);

                // The tap after the last card pays 50 gold and shows it; the next tap closes the
                // panel and brings back the nav bar without paying again.
                int gold = Pref("Gold");
                rewards.Click_On_BagOpening();
                Assert.Equal(gold + 50, Pref("Gold"));
                Assert.Equal((gold + 50).ToString(), rewards.GlobalGoldText.text);
                rewards.Click_On_BagOpening();
                Assert.False(rewards.gameObject.activeSelf);
                Assert.True(rewards.NaviBarGO.activeSelf);
                Assert.Equal(gold + 50, Pref("Gold"));

                Find<ShopScript>().BuyCardPack("Rare");
                Engine.Run(0.6f);
                // The cast keeps the fraction, since integer division would give 0 for 5/20. The
                // bar is 200 wide when full, so 5 of 20 gives 50 and 30 of 20 is capped at 200.
                float filled = (float)(rewards.CardAmountBeforeUnlock[0] + rewards.AllCardsAmountList[0]) / rewards.CurrentCard_ToUnlock_Level[0];
                Assert.Equal(200 * System.Math.Min(1, filled), rewards.CardBarImage.rectTransform.sizeDelta.x, 3);
            }
        }

        [Fact]
        public void APacksDrawFollowsItsRarity()
        {
            using (Menu())
            {
                ChrestRewards rewards = Find<ShopScript>().chestrewardScript;
                rewards.gameObject.SetActive(true);
                // 80 draws in all: the seed is set just before each one so it can be repeated, and
                // once is cleared so every call starts with it false.
                for (int seed = 0; seed < 20; seed++)
                    for (int pack = 0; pack < 4; pack++)
                    {
                        Random.InitState(seed);
                        rewards.once = false;
                        rewards.CalcAmountOfCards(pack);
                        DrawnAsThePackSays(rewards, pack);
                    }
                // ShopTests has no output helper, so exceptions are checked with Assert.Empty
                // directly.
                Assert.Empty(Engine.Exceptions);
            }
        }

        [Fact]
        public void TheDaysCardsSellForTheirPriceAndNeedTheGold()
        {
            using (Menu())
            {
                ShopCards shop = Find<ShopCards>();
                string[] offered = { shop.Card1_InStore.name, shop.Card2_InStore.name, shop.Card3_InStore.name };
                // On a fresh save the three offered cards are different and each slot's purchased
                // count starts at 1.
                Assert.Equal(3, offered.Distinct().Count());
                Assert.Equal(new[] { 1, 1, 1 }, new[] { Pref("Purchased_Cards1"), Pref("Purchased_Cards2"), Pref("Purchased_Cards3") });

                shop.ShowCardInStore(2);
                PlayerInfo card = shop.Card2_InStore.GetComponent<PlayerInfo>();
                // Price by rarity at count 1: common 2, rare 20, epic 1000, anything else 40000.
                int price = card.CommonBool ? 2 : card.RareBool ? 20 : card.EpicBool ? 1000 : 40000;
                Assert.Equal(price.ToString(), shop.ShowUp_Card_InStore_Price_Text.text);
                ObscuredPrefs.SetInt("Gold", 100000);
                // A card with no saved count reads as 0, so after the purchase it holds max(1, 0 +
                // 1) = 1.
                int cards = ES2.Exists(card.name + ".txt?tag=Cards") ? Cards(card.gameObject) : 0;
                // CalcCards buys the card last shown: with 100000 gold it takes the price, adds a
                // copy and raises the slot's count to 2, which doubles the price shown.
                shop.shopbtnScript.CalcCards();
                Assert.Equal(100000 - price, Pref("Gold"));
                Assert.Equal(System.Math.Max(1, cards + 1), Cards(card.gameObject));
                Assert.Equal(2, Pref("Purchased_Cards2"));
                Assert.Equal((2 * price).ToString(), shop.Card2_InStore_Price_Text.text);

                // With 1 gold, buying slot 1 changes nothing and shows the not-enough-gold panel.
                ObscuredPrefs.SetInt("Gold", 1);
                shop.ShowCardInStore(1);
                shop.shopbtnScript.CalcCards();
                Assert.Equal(1, Pref("Gold"));
                Assert.Equal(1, Pref("Purchased_Cards1"));
                Assert.True(shop.NotEnouhgGoldGO.activeSelf);
            }
        }

        [Fact]
        public void TheDaysRollNeverOffersACardAtItsTopLevel()
        {
            // The slots seeded as C1, C3 and C4 are only the starting state; the roll below
            // replaces them.
            using (MenuWithDailyCards(("C1", 1), ("C3", 1), ("C4", 1)))
            {
                ShopCards shop = Find<ShopCards>();
                string[] top = { "C5", "C11", "C12" };
                foreach (string name in top)
                {
                    // C5, C11 and C12 are saved at level 3 with one copy each, the level this test
                    // treats as the top.
                    ES2.Save("CardExist", name + ".txt?tag=CardExist");
                    ES2.Save(3, name + ".txt?tag=CurrentLevel");
                    ES2.Save(1, name + ".txt?tag=Cards");
                }
                // NewDayInt 0 makes RecalcStart roll a new day, and seed 12 makes the roll
                // repeatable; afterwards NewDayInt is 1 again.
                ObscuredPrefs.SetInt("NewDayInt", 0);
                Random.InitState(12);
                shop.RecalcStart();
                Assert.Empty(shop.AllLegendary);
                string[] offered = new[] { 1, 2, 3 }.Select(i => ObscuredPrefs.GetString("ShopCards" + i)).ToArray();
                // Except already yields distinct items, so a count of 3 means three different
                // cards, none of them one of the top-level ones.
                Assert.Equal(3, offered.Except(top).Distinct().Count());
                Assert.Equal(1, Pref("NewDayInt"));
            }
        }

        [Fact]
        public void ASlotSellsOutAtItsRaritysCap()
        {
            // With 99, 10 and 3 bought, slot 1 is still open while slots 2 and 3 show sold out,
            // and slot 3's button is disabled. Slot 1's price reads 198.
            using (MenuWithDailyCards(("C1", 99), ("C4", 10), ("C11", 3)))
            {
                ShopCards shop = Find<ShopCards>();
                Assert.False(shop.SoldOut1GO.activeSelf);
                Assert.True(shop.SoldOut2GO.activeSelf);
                Assert.True(shop.SoldOut3GO.activeSelf);
                Assert.False(shop.PlaceHolder3GO.GetComponent<Button>().interactable);
                Assert.Equal("198", shop.Card1_InStore_Price_Text.text);

                // One more purchase takes slot 1 to 100: it turns sold out and its image is
                // disabled.
                shop.ShowCardInStore(1);
                shop.shopbtnScript.CalcCards();
                Assert.Equal(100, Pref("Purchased_Cards1"));
                Assert.True(shop.SoldOut1GO.activeSelf);
                Assert.False(shop.PlaceHolder1GO.GetComponent<Image>().enabled);
            }
        }

        [Fact]
        public void GoldAndGemsAddUpGemsBuyGoldAndAPackBoughtOpens()
        {
            using (Menu())
            {
                ShopScript shop = Find<ShopScript>();
                IAPManager store = Find<IAPManager>();
                // A fresh save starts with 550 gold and 50 gems, so adding 100 and 50 gives 650
                // and 100.
                shop.AddGold(100);
                shop.AddGems(50);
                Assert.Equal(650, Pref("Gold"));
                Assert.Equal("650", shop.GoldText.text);
                Assert.Equal(100, Pref("Gems"));

                // 75 gems buy 1000 gold: gems go from 100 to 25 and gold from 650 to 1650. The
                // gold text shows 1.650 only after a second has run.
                store.BuyGoldForGems(75);
                Assert.Equal(25, Pref("Gems"));
                Assert.Equal(1650, Pref("Gold"));
                Assert.False(store.ShowImgBorderGO[0].activeSelf);
                Engine.Run(1);
                Assert.Equal("1.650", shop.GoldText.text);

                // 500 gems are more than the 25 left, so nothing changes and the not-enough-gems
                // panel shows.
                store.BuyGoldForGems(500);
                Assert.Equal(25, Pref("Gems"));
                Assert.Equal(1650, Pref("Gold"));
                Assert.True(store.NotEnoughGemsGO.activeSelf);

                // The Epic pack is package 2; buying it shows the reward panel, hides the nav bar
                // and names its first card.
                shop.BuyCardPack("Epic");
                ChrestRewards rewards = shop.chestrewardScript;
                Assert.True(shop.RewardPanelGO.activeSelf);
                Assert.False(shop.NaviBarGO.activeSelf);
                Assert.Equal(2, rewards.PackageInt);
                Assert.Equal(rewards.All_Cards_ToUnlock[0].GetComponent<PlayerInfo>().Name, rewards.Name_Text.text);
                DrawnAsThePackSays(rewards, 2);
            }
        }

        [Fact]
        public void StorePurchasesAreUnpaidUnlessApprovedAndAnApprovedOneGrantsItsProductAlsoAfterTheMenuLoadsAgain()
        {
            using (Menu())
            {
                IAPManager store = Find<IAPManager>();
                Assert.Equal("1.99 €", store.LocalPricing_Gems100.text);
                Assert.Equal("11.99 €", store.LocalPriciing_Gems10000.text);
                // Without approval the purchase is listed in AppStore.Purchases but grants
                // nothing, so gems stay at 50.
                store.BuyConsumable("gems100");
                Assert.Equal(50, Pref("Gems"));
                Assert.Equal(new[] { "gems100" }, AppStore.Purchases);

                // ApproveNextPurchase lets one purchase through: gems100 takes gems from 50 to
                // 150, and the gems text follows.
                AppStore.ApproveNextPurchase();
                store.BuyConsumable("gems100");
                Assert.Equal(150, Pref("Gems"));
                Assert.Equal("150", GameObject.Find("GemsText").GetComponent<Text>().text);

                AppStore.ApproveNextPurchase();
                // specialpack2 adds 12000 gold to the 550, marks special offer 1 bought, sets
                // NoCommercial, hides that offer and shows its border.
                store.BuyConsumable("specialpack2");
                Assert.Equal(550 + 12000, Pref("Gold"));
                Assert.Equal(1, Pref("Purchased_SpecialOffer1"));
                Assert.Equal(1, Pref("NoCommercial"));
                Assert.False(store.SpecialOfferList[1].activeSelf);
                Assert.True(store.SpecialOfferBorderGO.activeSelf);

                AppStore.ApproveNextPurchase();
                // megapack opens the reward panel with package 1.
                store.BuyConsumable("megapack");
                Assert.True(store.shopScript.RewardPanelGO.activeSelf);
                Assert.Equal(1, store.shopScript.chestrewardScript.PackageInt);

                // An unapproved gems5000 followed by a restore leaves gems at 150.
                store.BuyConsumable("gems5000");
                store.RestorePurchases();
                Assert.Equal(150, Pref("Gems"));

                // After MainMenu reloads, two steps pass before the new IAPManager is looked up;
                // its prices still show, and an approved gems100 brings the text to 250.
                Application.LoadLevel("MainMenu");
                Engine.Step(2);
                store = Find<IAPManager>();
                Assert.Equal("1.99 €", store.LocalPricing_Gems100.text);
                AppStore.ApproveNextPurchase();
                store.BuyConsumable("gems100");
                Assert.Equal("250", GameObject.Find("GemsText").GetComponent<Text>().text);
            }
        }

        [Fact]
        public void SpecialOffersTurnDailyShowAsSoldOutOnceBoughtAndThePopupPages()
        {
            using (Menu())
            {
                SpecialOffers offers = Find<SpecialOffers>();
                // On a fresh save the day's special offer is 1, and the popup opens on border 0.
                Assert.Equal(1, Pref("SpecialOffer"));
                Assert.True(offers.SpecialOfferList[1].activeSelf);
                SpecialOfferPopup popup = Find<SpecialOfferPopup>();
                popup.StartSpecial();
                Assert.True(popup.ALlSpecialOfferGOBorder.activeSelf);
                Assert.True(popup.SpecialOfferBorders[0].activeSelf);

                // With offer 0 bought, ReShowIt moves to border 1 and saves 1 as
                // SpecialOfferBorder. SwapLeft from there lands on 8, the last of the nine, and
                // SwapRight returns to 1.
                ObscuredPrefs.SetInt("Purchased_SpecialOffer0", 1);
                popup.ReShowIt();
                Assert.False(popup.SpecialOfferBorders[0].activeSelf);
                Assert.True(popup.SpecialOfferBorders[1].activeSelf);
                Assert.Equal(1, Pref("SpecialOfferBorder"));
                popup.SwapLeft();
                Assert.True(popup.SpecialOfferBorders[8].activeSelf);
                Assert.False(popup.SpecialOfferBorders[1].activeSelf);
                popup.SwapRight();
                Assert.True(popup.SpecialOfferBorders[1].activeSelf);
                // Broadcasting OnApplicationQuit resets the saved border to 0.
                Engine.Broadcast("OnApplicationQuit");
                Assert.Equal(0, Pref("SpecialOfferBorder"));

                // After offer 1 is bought and the menu reloads, offer 1 is still the day's offer
                // but shows as sold out.
                ObscuredPrefs.SetInt("Purchased_SpecialOffer1", 1);
                Application.LoadLevel("MainMenu");
                Engine.Step(2);
                offers = Find<SpecialOffers>();
                Assert.Equal(1, Pref("SpecialOffer"));
                Assert.True(offers.SoldOutGO.activeSelf);
                Assert.False(offers.SpecialOfferList[1].activeSelf);

                // With all nine bought, StartSpecial hides the popup.
                for (int i = 0; i < 9; i++) ObscuredPrefs.SetInt("Purchased_SpecialOffer" + i, 1);
                popup = Find<SpecialOfferPopup>();
                popup.StartSpecial();
                Assert.False(popup.gameObject.activeSelf);
            }
        }

        [Fact]
        public void BootsBoughtWithGoldOrMoneyAreKeptAndLeaveTheirCarousel()
        {
            using (Menu())
            {
                BuyBoots boots = Find<BuyBoots>();
                // A fresh save offers 30 normal boots and the special Boots8 and Boots9.
                Assert.Equal(30, boots.AvaibleBoots_NORMAL.Count);
                Assert.Equal(new[] { "Boots8", "Boots9" }, boots.AvaibleBoots_SPECIAL.Select(b => b.name));
                Assert.Equal("Curve: 8 %", boots.Ball_Accuracy_Text[1].text);
                Assert.Equal("Power: 8 %", boots.Ball_Power_Text[1].text);

                // SwipeR(0) moves the normal carousel to Boots10 at 350 gold. Buying it leaves 550
                // - 350 = 200 gold and 29 boots, and the carousel moves on to Boots11.
                boots.SwipeR(0);
                Assert.Equal("Boots10", boots.ChangeBootsMaterial[0].mainTexture.name);
                Assert.Equal("350", boots.Gold_Price_Text[0].text);
                Assert.Equal("Power: 5 %", boots.Ball_Power_Text[0].text);
                boots.BuySuperBall(0);
                Assert.Equal(1, Pref("Boots10Store"));
                Assert.Equal(550 - 350, Pref("Gold"));
                Assert.Equal(29, boots.AvaibleBoots_NORMAL.Count);
                Assert.Equal("Boots11", boots.ChangeBootsMaterial[0].mainTexture.name);
                Assert.True(boots.Money_Price_Text[0].gameObject.activeSelf);

                // Boots8 costs 20 of the 25 money a fresh save holds, leaving 5, and Boots becomes
                // 2. A second special purchase with 5 money does not get Boots9, and one special
                // boot is left.
                boots.BuySuperBall(1);
                Assert.Equal(1, Pref("Boots8Store"));
                Assert.Equal(25 - 20, Pref("Money"));
                Assert.Equal(2, Pref("Boots"));
                Assert.Equal("BONUS POINTS, EXTRA TIME", boots.Special_Ball_Text[1].text);
                boots.BuySuperBall(1);
                Assert.Equal(0, Pref("Boots9Store"));
                Assert.Single(boots.AvaibleBoots_SPECIAL);
            }
        }

        [Fact]
        public void TheBootsShopOpensWithEveryNormalBootOwned()
        {
            // The first 32 BootsPrefab resources are marked owned before the menu starts; the shop
            // must still open, with an empty normal list and no exceptions.
            using (Menu(s => { foreach (Object boot in Resources.LoadAll("BootsPrefab").Take(32)) ObscuredPrefs.SetInt(boot.name + "Store", 1); }))
            {
                Assert.Empty(Find<BuyBoots>().AvaibleBoots_NORMAL);
                Assert.Empty(Engine.Exceptions);
            }
        }

        [Fact]
        public void FacebooksPaymentScreenSendsTheProductTypedAndShowsItUnpaid()
        {
            using (Menu())
            {
                MenuBase pay = GameObject.Find("Pay").GetComponent<MenuBase>();
                // Types the product and presses the pay button through GUILayout input; a frame
                // later the response reports the product as unpaid.
                GUILayout.Type("gems100");
                GUILayout.Press("Call Pay");
                Engine.Step();
                Assert.Equal("Error: Not paid: 1 x gems100", pay.LastResponse);
            }
        }
    }
}
