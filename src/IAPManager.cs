using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;

public class IAPManager : MonoBehaviour, IStoreListener
{
    public static string kProductIDConsumable = "consumable";
    public static string SKU1 = "gems100";
    public static string SKU2 = "gems250";
    public static string SKU3 = "gems750";
    public static string SKU4 = "gems1750";
    public static string SKU5 = "gems5000";
    public static string SKU6 = "gems10000";

    public static string SKU7 = "megapack";
    public static string SKU8 = "ultrapack";
    public static string SKU9 = "giantpack";

    public static string SKU10 = "specialpack1";
    public static string SKU11 = "specialpack2";
    public static string SKU12 = "specialpack3";
    public static string SKU13 = "specialpack4";
    public static string SKU14 = "specialpack5";
    public static string SKU15 = "specialpack6";
    public static string SKU16 = "specialpack7";
    public static string SKU17 = "specialpack8";
    public static string SKU18 = "specialpack9";

    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";

    public GlobalGoldScript GoldGO;

    public GlobalGemsScript GemsGO;

    public Text DebugLogText;

    public GameObject SpecialOfferGO;

    public Text GlobalTextGO;

    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

    private IStoreController m_StoreController;          // The Unity Purchasing system.
    private IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    public Text LocalPricing_Gems100;
    public Text LocalPricing_Gems250;
    public Text LocalPricing_Gems750;
    public Text LocalPricing_Gems1750;
    public Text LocalPricing_Gems5000;
    public Text LocalPriciing_Gems10000;

    public GameObject NotEnoughGemsGO;

    public PlaySingleSound BeepSound;

    public DeactivateMainSwiping swipeActivation;

    public GameObject[] ShowImgBorderGO;

    public GoldCoinsAnimation GeneralGoldAnim;

    public ShopScript shopScript;

    public GameObject[] PackBorderGO;

    public List<GameObject> SpecialOfferList;

    public GameObject SpecialOfferBorderGO, SpecialTextGO;

    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(SKU1, ProductType.Consumable);
        builder.AddProduct(SKU2, ProductType.Consumable);
        builder.AddProduct(SKU3, ProductType.Consumable);
        builder.AddProduct(SKU4, ProductType.Consumable);
        builder.AddProduct(SKU5, ProductType.Consumable);
        builder.AddProduct(SKU6, ProductType.Consumable);

        builder.AddProduct(SKU7, ProductType.Consumable);
        builder.AddProduct(SKU8, ProductType.Consumable);
        builder.AddProduct(SKU9, ProductType.Consumable);

        builder.AddProduct(SKU10, ProductType.Consumable);
        builder.AddProduct(SKU11, ProductType.Consumable);
        builder.AddProduct(SKU12, ProductType.Consumable);
        builder.AddProduct(SKU13, ProductType.Consumable);
        builder.AddProduct(SKU14, ProductType.Consumable);
        builder.AddProduct(SKU15, ProductType.Consumable);
        builder.AddProduct(SKU16, ProductType.Consumable);
        builder.AddProduct(SKU17, ProductType.Consumable);
        builder.AddProduct(SKU18, ProductType.Consumable);

        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    #region Buy Consumable, Non-Consumable and Subscription

    public void BuyConsumable(string SKU_String)
    {
        // Buy the consumable product using its general identifier. Expect a response either
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(SKU_String);
    }

    public void BuyNonConsumable()
    {
    }

    public void BuySubscription()
    {
    }

    private void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");

            InitializePurchasing();
        }
    }


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;

        foreach (Product item in controller.products.all)
        {
            if (item.metadata.localizedTitle == "100 Gems!")
            {
                LocalPricing_Gems100.text = item.metadata.localizedPriceString;
            }
            if (item.metadata.localizedTitle == "250 Gems!")
            {
                LocalPricing_Gems250.text = item.metadata.localizedPriceString;
            }
            if (item.metadata.localizedTitle == "750 Gems!")
            {
                LocalPricing_Gems750.text = item.metadata.localizedPriceString;
            }
            if (item.metadata.localizedTitle == "1.750 Gems!")
            {
                LocalPricing_Gems1750.text = item.metadata.localizedPriceString;
            }
            if (item.metadata.localizedTitle == "5.000 Gems!")
            {
                LocalPricing_Gems5000.text = item.metadata.localizedPriceString;
            }
            if (item.metadata.localizedTitle == "10.000 Gems!")
            {
                LocalPriciing_Gems10000.text = item.metadata.localizedPriceString;
            }
        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    #region CustomVoidsforLogic

    public void BuyGoldForGems(int Gems)
    {
        int PlayerGems = ObscuredPrefs.GetInt("Gems");

        int PlayerGold = ObscuredPrefs.GetInt("Gold");

        if (PlayerGems >= Gems)
        {
            if (Gems == 75)
            {

                PlayerGems -= Gems;

                ObscuredPrefs.SetInt("Gems", PlayerGems);

                PlayerGold += 1000;

                ObscuredPrefs.SetInt("Gold", PlayerGold);

                GemsGO.CalcGems(0);

                GeneralGoldAnim.StartAddingGold(1000);

                swipeActivation.ActivateScrolling();

                ShowImgBorderGO[0].SetActive(false);
            }

            if (Gems == 500)
            {
                PlayerGems -= Gems;

                ObscuredPrefs.SetInt("Gems", PlayerGems);

                PlayerGold += 10000;

                ObscuredPrefs.SetInt("Gold", PlayerGold);

                GemsGO.CalcGems(0);

                GeneralGoldAnim.StartAddingGold(10000);

                swipeActivation.ActivateScrolling();

                ShowImgBorderGO[1].SetActive(false);
            }

            if (Gems == 4500)
            {
                PlayerGems -= Gems;

                ObscuredPrefs.SetInt("Gems", PlayerGems);

                PlayerGold += 100000;

                ObscuredPrefs.SetInt("Gold", PlayerGold);

                GemsGO.CalcGems(0);

                GeneralGoldAnim.StartAddingGold(100000);

                swipeActivation.ActivateScrolling();

                ShowImgBorderGO[2].SetActive(false);
            }
        }
        else
        {
            NotEnoughGemsGO.SetActive(true);
            NotEnoughGemsGO.GetComponent<Animator>().Play("FloatingText");
            BeepSound.PlaySound();
        }
    }

    private void HideSpecialOffers()
    {
        for (int i = 0; i < SpecialOfferList.Count; i++)
        {
            SpecialOfferList[i].SetActive(false);
        }

        SpecialTextGO.SetActive(false);

        SpecialOfferBorderGO.SetActive(true);
    }

    #endregion CustomVoisforLogic

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        int PlayerGems = ObscuredPrefs.GetInt("Gems");

        if (String.Equals(args.purchasedProduct.definition.id, SKU1, StringComparison.Ordinal))
        {
            PlayerGems += 100;

            ObscuredPrefs.SetInt("Gems", PlayerGems);
        }
        if (String.Equals(args.purchasedProduct.definition.id, SKU2, StringComparison.Ordinal))
        {
            PlayerGems += 250;

            ObscuredPrefs.SetInt("Gems", PlayerGems);
        }
        if (String.Equals(args.purchasedProduct.definition.id, SKU3, StringComparison.Ordinal))
        {
            PlayerGems += 750;

            ObscuredPrefs.SetInt("Gems", PlayerGems);
        }
        if (String.Equals(args.purchasedProduct.definition.id, SKU4, StringComparison.Ordinal))
        {
            PlayerGems += 1750;

            ObscuredPrefs.SetInt("Gems", PlayerGems);
        }
        if (String.Equals(args.purchasedProduct.definition.id, SKU5, StringComparison.Ordinal))
        {
            PlayerGems += 5000;

            ObscuredPrefs.SetInt("Gems", PlayerGems);
        }
        if (String.Equals(args.purchasedProduct.definition.id, SKU6, StringComparison.Ordinal))
        {
            PlayerGems += 10000;

            ObscuredPrefs.SetInt("Gems", PlayerGems);
        }
        if (String.Equals(args.purchasedProduct.definition.id, SKU7, StringComparison.Ordinal))
        {
            PackBorderGO[0].SetActive(false);
            shopScript.BuyCardPack("Rare");
        }
        if (String.Equals(args.purchasedProduct.definition.id, SKU8, StringComparison.Ordinal))
        {
            PackBorderGO[1].SetActive(false);
            shopScript.BuyCardPack("Epic");
        }
        if (String.Equals(args.purchasedProduct.definition.id, SKU9, StringComparison.Ordinal))
        {
            PackBorderGO[2].SetActive(false);
            shopScript.BuyCardPack("Legendary");
        }
        if (String.Equals(args.purchasedProduct.definition.id, SKU10, StringComparison.Ordinal))
        {
            PackBorderGO[0].SetActive(false);

            shopScript.BuyCardPack("Rare");

            ObscuredPrefs.SetInt("Purchased_SpecialOffer0", 1);

            ObscuredPrefs.SetInt("NoCommercial", 1);

            HideSpecialOffers();
        }

        int PlayerGold = ObscuredPrefs.GetInt("Gold");

        if (String.Equals(args.purchasedProduct.definition.id, SKU11, StringComparison.Ordinal))
        {
            PlayerGold += 12000;

            ObscuredPrefs.SetInt("Gold", PlayerGold);

            ObscuredPrefs.SetInt("NoCommercial", 1);

            GeneralGoldAnim.StartAddingGold(12000);

            ObscuredPrefs.SetInt("Purchased_SpecialOffer1", 1);

            HideSpecialOffers();
        }

        if (String.Equals(args.purchasedProduct.definition.id, SKU12, StringComparison.Ordinal))
        {
            PlayerGems += 900;

            ObscuredPrefs.SetInt("Gems", PlayerGems);

            ObscuredPrefs.SetInt("NoCommercial", 1);

            ObscuredPrefs.SetInt("Purchased_SpecialOffer2", 1);

            HideSpecialOffers();
        }

        if (String.Equals(args.purchasedProduct.definition.id, SKU13, StringComparison.Ordinal))
        {

            PlayerGold += 20000;

            ObscuredPrefs.SetInt("Gold", PlayerGold);

            ObscuredPrefs.SetInt("NoCommercial", 1);

            GeneralGoldAnim.StartAddingGold(20000);

            ObscuredPrefs.SetInt("Purchased_SpecialOffer3", 1);

            HideSpecialOffers();
        }

        if (String.Equals(args.purchasedProduct.definition.id, SKU14, StringComparison.Ordinal))
        {
            PlayerGems += 1500;

            ObscuredPrefs.SetInt("Gems", PlayerGems);

            ObscuredPrefs.SetInt("NoCommercial", 1);

            ObscuredPrefs.SetInt("Purchased_SpecialOffer4", 1);

            HideSpecialOffers();
        }

        if (String.Equals(args.purchasedProduct.definition.id, SKU15, StringComparison.Ordinal))
        {

            PlayerGold += 90000;

            ObscuredPrefs.SetInt("Gold", PlayerGold);

            ObscuredPrefs.SetInt("NoCommercial", 1);

            GeneralGoldAnim.StartAddingGold(90000);

            ObscuredPrefs.SetInt("Purchased_SpecialOffer5", 1);

            HideSpecialOffers();
        }

        if (String.Equals(args.purchasedProduct.definition.id, SKU16, StringComparison.Ordinal))
        {

            PlayerGems += 4000;

            ObscuredPrefs.SetInt("Gems", PlayerGems);

            ObscuredPrefs.SetInt("NoCommercial", 1);

            ObscuredPrefs.SetInt("Purchased_SpecialOffer6", 1);

            HideSpecialOffers();
        }

        if (String.Equals(args.purchasedProduct.definition.id, SKU17, StringComparison.Ordinal))
        {

            PackBorderGO[0].SetActive(false);

            shopScript.BuyCardPack("Rare");

            ObscuredPrefs.SetInt("NoCommercial", 1);

            ObscuredPrefs.SetInt("Purchased_SpecialOffer7", 1);

            HideSpecialOffers();
        }


        GemsGO.CalcGems(0);

        if (String.Equals(args.purchasedProduct.definition.id, SKU18, StringComparison.Ordinal))
        {
            ObscuredPrefs.SetInt("NoCommercial", 1);

            PackBorderGO[1].SetActive(false);

            shopScript.BuyCardPack("Epic");

            ObscuredPrefs.SetInt("Purchased_SpecialOffer8", 1);

            HideSpecialOffers();
        }

        // Or ... an unknown product has been purchased by this user. Fill in additional products here....
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }
        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Is useful when saving purchased products to the cloud, 
        // and when that save is delayed.
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    #endregion
}
