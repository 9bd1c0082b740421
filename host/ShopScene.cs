/*
 * Builds MainMenu's shop at run time by fetching its objects and wiring references between them.
 * Build looks up the gold text once and hands it to the pack, daily-card and boots sections, so
 * all three show gold on the same Text. The helpers Many and Hidden fetch numbered sets of objects
 * named by a name plus an index, and Blank makes empty sprites. Within each section, an object is
 * made before any field that points at it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace Host
{
    /// <summary>MainMenu's shop: the card packs and their opening, the day's cards, gold and gems, the in-app
    /// store with its special offers, the boots shop, and Facebook's payment screen.</summary>
    public static class ShopScene
    {
        public static void Build()
        {
            // GameObject.Find returns only active objects, so an active GoldText carrying a Text
            // must be in the scene when Build runs, or GetComponent on the null result throws
            // before any section is built.
            Text gold = GameObject.Find("GoldText").GetComponent<Text>();
            Packs(gold);
            DailyCards(gold);
            Store();
            Boots(gold);
            new GameObject("Pay").AddComponent(System.Type.GetType("Facebook.Unity.Example.Pay, Game"));
        }

        /// <summary>
        /// Player.Put is asked for objects named by the index as a suffix, so
        /// Many&lt;Image&gt;("BagOpening", 4) yields BagOpening0 to BagOpening3, with index i
        /// matching suffix i.
        /// </summary>
        static T[] Many<T>(string name, int count) where T : Component
        {
            T[] items = new T[count];
            for (int i = 0; i < count; i++) items[i] = Player.Put<T>(name + i);
            return items;
        }

        /// <summary>
        /// Uses the same numbering as Many, but gathers the GameObjects from Player.Hidden into a
        /// List.
        /// </summary>
        static List<GameObject> Hidden(string name, int count)
        {
            List<GameObject> list = new List<GameObject>();
            for (int i = 0; i < count; i++) list.Add(Player.Hidden(name + i));
            return list;
        }

        /// <summary>
        /// Each call makes a new 4 by 4 texture and a sprite that covers all of it, with its pivot
        /// at the lower-left corner, so no two callers share one.
        /// </summary>
        static Sprite Blank() { return Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero); }

        /// <summary>The reward panel that opens a pack card by card, and the shop's pack buttons.</summary>
        static void Packs(Text gold)
        {
            // Entry [pack]: the gold a pack pays after its cards.
            GameObject.Find("CardManager").GetComponent<CardLevelCheck>().Gold_Amount = new List<int> { 20, 50, 150, 500 };
            // The AudioSource goes on before PackRewardSounds, because that component plays every
            // clip through GetComponent<AudioSource>() on its own object.
            GameObject panel = Player.Hidden("RewardPanel");
            panel.AddComponent<AudioSource>();
            panel.AddComponent<PackRewardSounds>();
            ChrestRewards rewards = panel.AddComponent<ChrestRewards>();
            // Entry [pack] (0 bronze to 3 platinum): the copies of its commons, of its rares, of each epic and of each legendary.
            rewards.Min_Cards_List_Common = new List<int> { 4, 5, 6, 6 };
            // Reading one column across these lists and Gold_Amount: a gold pack, index 2, gives 6
            // copies of its commons, 10 of its rares, 2 of each epic, no legendary, then 150 gold.
            rewards.Min_Cards_List_Rare = new List<int> { 0, 5, 10, 10 };
            rewards.Min_Cards_List_Epic = new List<int> { 0, 0, 2, 3 };
            rewards.Min_Cards_List_Legendary = new List<int> { 0, 0, 0, 2 };
            rewards.GlobalGoldText = gold;
            // The single CardOpening made here is handed to every bag's trigger in the loop below,
            // so it must exist first.
            CardOpening opening = Player.Put<CardOpening>("CardOpening");
            rewards.BagOpeningImage = Many<Image>("BagOpening", 4);
            foreach (Image bag in rewards.BagOpeningImage)
            {
                bag.gameObject.SetActive(false);
                // The bag's clip turns the card over as it opens.
                bag.gameObject.AddComponent<Animator>().AddEvent("Start", 0.3f, "StartOpeningCard");
                bag.gameObject.AddComponent<CardOpeningTrigger>().cardOpeningscript = opening;
            }
            rewards.ParticlesGo = Hidden("PackParticles", 5);
            rewards.TypeOfCard_Text = Hidden("TypeOfCard", 4).ToArray();
            rewards.CardBarImage = Player.Put<Image>("PackCardBar");
            rewards.CardBarImage.rectTransform.sizeDelta = new Vector2(200, 20);
            rewards.CardAmountText = Player.Put<Text>("PackCardAmountText");
            // The pulse is given the same Image and Text as the reward panel, so both drive one
            // bar, and BarGO is the object that carries the pulse.
            pulsingAnimation pulse = Player.Put<pulsingAnimation>("PackCardBarGO");
            pulse.BarImage = rewards.CardBarImage;
            pulse.CardsText = rewards.CardAmountText;
            rewards.BarGO = pulse.gameObject;
            rewards.CardAnimatedGO = Player.Put<MeshRenderer>("CardAnimatedGO").gameObject;
            rewards.CardAnimatedGO_GOLD = Player.Put<MeshRenderer>("CardAnimatedGO_GOLD").gameObject;
            rewards.CardAnimatedGO_GOLD.AddComponent<Animator>();
            rewards.GoldSprite = Blank();
            // This bare object is also assigned to ShopScript below, so the reward panel and the
            // shop share one NaviBar.
            rewards.NaviBarGO = new GameObject("NaviBar");

            CardsThatYouCollect collect = Player.Put<CardsThatYouCollect>("CardsThatYouCollect");
            collect.Cards = Hidden("CollectedCard", 3);
            // Each of the three collected-card objects gets an Image, and the three sprites below
            // keep both lists the same length.
            collect.Cards.ForEach(c => c.AddComponent<Image>());
            collect.CardSprites = new List<Sprite> { Blank(), Blank(), Blank() };

            ShopScript shop = Player.Put<ShopScript>("Shop");
            shop.GoldText = gold;
            shop.GemsText = GameObject.Find("GemsText").GetComponent<Text>();
            shop.RewardPanelGO = panel;
            shop.NaviBarGO = rewards.NaviBarGO;
        }

        /// <summary>The day's three cards for gold.</summary>
        static void DailyCards(Text gold)
        {
            ShopCards cards = Player.Put<ShopCards>("ShopCards");
            cards.AllCommons = new List<GameObject>();
            cards.AllRares = new List<GameObject>();
            cards.AllEpics = new List<GameObject>();
            cards.AllLegendary = new List<GameObject>();
            // Every asset under a Resources folder named PlayerPrefabs is cast to GameObject and
            // must carry a PlayerInfo.
            foreach (Object o in Resources.LoadAll("PlayerPrefabs"))
            {
                // The flags are tested as Common, then Rare, then Epic, so a card with two flags
                // lands in the first one set, and a card with none lands among the legendaries.
                PlayerInfo card = ((GameObject)o).GetComponent<PlayerInfo>();
                (card.CommonBool ? cards.AllCommons : card.RareBool ? cards.AllRares : card.EpicBool ? cards.AllEpics : cards.AllLegendary).Add(card.gameObject);
            }
            // Entry [level - 1]: the weight of each rarity in the day's roll.
            cards.PercentageChanceCommon = new List<float>();
            cards.PercentageChanceRare = new List<float>();
            cards.PercentageChanceEpic = new List<float>();
            cards.PercentageChanceLegendary = new List<float>();
            // Builds thirteen levels. At each level Common loses 4 while Rare gains 2, Epic 1 and
            // Legendary 1, so every level sums to 100: level 0 gives 70, 20, 8, 2 and level 12
            // gives 22, 44, 20, 14.
            for (int level = 0; level < 13; level++)
            {
                cards.PercentageChanceCommon.Add(70 - 4 * level);
                cards.PercentageChanceRare.Add(20 + 2 * level);
                cards.PercentageChanceEpic.Add(8 + level);
                cards.PercentageChanceLegendary.Add(2 + level);
            }
            Image[] slots = Many<Image>("ShopCardSlot", 3);
            // Slot i, for i from 0 to 2, becomes PlaceHolder(i+1)GO below.
            foreach (Image slot in slots) slot.gameObject.AddComponent<Button>();
            cards.PlaceHolder1GO = slots[0].gameObject;
            cards.PlaceHolder2GO = slots[1].gameObject;
            cards.PlaceHolder3GO = slots[2].gameObject;
            cards.SoldOut1GO = Player.Hidden("SoldOut1GO");
            cards.SoldOut2GO = Player.Hidden("SoldOut2GO");
            cards.SoldOut3GO = Player.Hidden("SoldOut3GO");
            cards.Card1_Bar = Player.Put<Image>("ShopCardBar1");
            cards.Card1_Bar.rectTransform.sizeDelta = new Vector2(200, 20);
            cards.NotEnouhgGoldGO = Player.Hidden("NotEnoughGoldGO");
            cards.GoldText = gold;
            cards.shopbtnScript = Player.Put<ShopBtn>("ShopCardBuy");
            cards.shopbtnScript.shopcardScript = cards;
        }

        /// <summary>The in-app store, gold for gems, and the special offers.</summary>
        static void Store()
        {
            // The store's listing of the game's products, as its console holds them.
            string[] gems = { "100", "250", "750", "1.750", "5.000", "10.000" };
            // The dot is dropped only from the key: i = 3 gives key "gems1750", title "1.750
            // Gems!" and price 7.99 €, so the prices run from 1.99 € to 11.99 € in steps of 2.
            for (int i = 0; i < gems.Length; i++) AppStore.Listing["gems" + gems[i].Replace(".", "")] = (gems[i] + " Gems!", (1 + 2 * i) + ".99 €");
            foreach (string pack in new[] { "megapack", "ultrapack", "giantpack" }) AppStore.Listing[pack] = (pack, "4.99 €");
            for (int i = 1; i <= 9; i++) AppStore.Listing["specialpack" + i] = ("Special offer " + i, "2.99 €");

            SpecialOffers offers = Player.Put<SpecialOffers>("SpecialOffers");
            // The IAPManager below gets this same list object, so changes made through either
            // component are seen by both.
            offers.SpecialOfferList = Hidden("SpecialOffer", 9);
            offers.SpecialOfferBoder = new[] { new GameObject("SpecialOfferBorder") };
            offers.SoldOutGO = Player.Hidden("SpecialOfferSoldOut");

            SpecialOfferPopup popup = Player.Put<SpecialOfferPopup>("SpecialOfferPopup");
            // Adds to a list the component already holds; the purchase keys are numbered from 0,
            // Purchased_SpecialOffer0 to Purchased_SpecialOffer8.
            for (int i = 0; i < 9; i++) popup.SpecialOffersObscuredPrefs.Add("Purchased_SpecialOffer" + i);
            popup.SpecialOfferBorders = Hidden("SpecialOfferPopupBorder", 9);
            popup.ALlSpecialOfferGOBorder = Player.Hidden("AllSpecialOffersBorder");

            IAPManager store = Player.Put<IAPManager>("IAPManager");
            store.ShowImgBorderGO = new[] { new GameObject("GoldForGems0"), new GameObject("GoldForGems1"), new GameObject("GoldForGems2") };
            store.PackBorderGO = new[] { new GameObject("PackBorder0"), new GameObject("PackBorder1"), new GameObject("PackBorder2") };
            store.NotEnoughGemsGO = Player.Hidden("NotEnoughGemsGO");
            store.NotEnoughGemsGO.AddComponent<Animator>();
            store.SpecialOfferList = offers.SpecialOfferList;
            store.SpecialOfferBorderGO = Player.Hidden("SpecialOffersBoughtBorder");
        }

        /// <summary>The boots shop's two carousels: normal boots and special boots.</summary>
        static void Boots(Text gold)
        {
            GameObject shop = new GameObject("BootsShop");
            // PlaySingleSound sets and plays the clip of GetComponent<AudioSource>(), so the
            // source is added first.
            shop.AddComponent<AudioSource>();
            shop.AddComponent<PlaySingleSound>();
            BuyBoots boots = shop.AddComponent<BuyBoots>();
            // Every array here has two entries, one per carousel, so index i of each refers to the
            // same boots; Boots_Int starts as two zeros.
            boots.Boots_Int = new int[2];
            boots.ChangeBootsMaterial = new[] { new Material(), new Material() };
            boots.Gold_Price_Text = Many<Text>("BootsGoldPrice", 2);
            boots.Money_Price_Text = Many<Text>("BootsMoneyPrice", 2);
            boots.CLothGO = new[] { new GameObject("BootsCarousel0"), new GameObject("BootsCarousel1") };
            boots.Special_Ball_Text = Many<Text>("BootsSpecialText", 2);
            boots.Ball_Accuracy_Text = Many<Text>("BootsCurveText", 2);
            boots.Ball_Power_Text = Many<Text>("BootsPowerText", 2);
            boots.Global_Gold_GO = gold.gameObject;
            // Unlike gold, the money text is looked up by name, and GameObject.Find gives null
            // when no active MoneyText exists.
            boots.Global_Money_GO = GameObject.Find("MoneyText");
        }
    }
}
