/*
 * Wraps Unity IAP for a shop: it registers a fixed catalogue of twelve products, buys them by
 * their internal ID, restores Apple transactions, and turns completed purchases into shop rewards.
 * Start calls InitializePurchasing, which builds the catalogue and hands it to
 * UnityPurchasing.Initialize. The store later calls back OnInitialized, which stores the
 * controller and extension provider in static fields, or OnInitializeFailed. BuyProductID and
 * RestorePurchases need those fields set first. Each purchase result then arrives through
 * ProcessPurchase or OnPurchaseFailed.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class InAppManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so one controller is shared by every InAppManager instance and kept across scene
    /// loads; IsInitialized and Start both test it to skip a second initialization.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    /// <summary>
    /// Set together with m_StoreController in OnInitialized; RestorePurchases takes the Apple
    /// extension from it.
    /// </summary>
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    void Start()
    {
        // XR is switched off before purchasing is set up.
        UnityEngine.XR.XRSettings.enabled = false;
        // If an earlier instance already finished initializing, the shared static controller is
        // non-null and this instance registers nothing.
        if (m_StoreController == null) InitializePurchasing();
    }

    /// <summary>
    /// Unity IAP calls this asynchronously after UnityPurchasing.Initialize succeeds, and only then
    /// does IsInitialized become true. No popup or UI refresh happens here, so shop code must query
    /// this object later rather than wait for a notification.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

    }
    /// <summary>
    /// Builds the product catalogue and starts asynchronous store setup. If purchasing is already
    /// initialized, it shows a notice and returns without touching the store.
    /// </summary>
    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            SceneSingleton<sceneManager>.instance.showPopupNotice("Inapp init fail");
            return;
        }
        
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // One string variable is reassigned before each AddProduct; each IDs entry maps the same
        // store ID to both AppleAppStore and GooglePlay.
        string rProduct = string.Empty;
        // The flag only changes the store-side ID strings. Both branches register the same twelve
        // internal IDs: auto, pass and trycnt are subscriptions, and the other nine are
        // consumables.
        if (GameDef.DEF_GAME_VIP_YN)
        {
            // The first argument to AddProduct (for example "auto") is the internal ID that
            // BuyProductID looks up and ProcessPurchase matches; the string here is the ID the app
            // stores see.
            rProduct = "com.lightinggodvip.auto";
            builder.AddProduct("auto", ProductType.Subscription, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
            });

            rProduct = "com.lightinggodvip.pass";
            builder.AddProduct("pass", ProductType.Subscription, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggodvip.trycnt";
            builder.AddProduct("trycnt", ProductType.Subscription, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggodvip.randruby";
            builder.AddProduct("randruby", ProductType.Consumable, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggodvip.doublemoney";
            builder.AddProduct("doublemoney", ProductType.Consumable, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggodvip.ruby1";
            builder.AddProduct("ruby1", ProductType.Consumable, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggodvip.ruby2";
            builder.AddProduct("ruby2", ProductType.Consumable, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggodvip.ruby3";
            builder.AddProduct("ruby3", ProductType.Consumable, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggodvip.ruby4";
            builder.AddProduct("ruby4", ProductType.Consumable, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggodvip.soul1";
            builder.AddProduct("soul1", ProductType.Consumable, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggodvip.dragon1";
            builder.AddProduct("dragon1", ProductType.Consumable, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
			});

            rProduct = "com.lightinggodvip.magicbook1";
            builder.AddProduct("magicbook1", ProductType.Consumable, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
			});
        }
        else
        {
            // Mirrors the branch above entry for entry, with the other set of store IDs; a product
            // added to one branch must also be added here and in ProcessPurchase.
            rProduct = "com.lightinggod.auto";
            builder.AddProduct("auto", ProductType.Subscription, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggod.pass";
            builder.AddProduct("pass", ProductType.Subscription, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggod.trycnt";
            builder.AddProduct("trycnt", ProductType.Subscription, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggod.randruby";
            builder.AddProduct("randruby", ProductType.Consumable, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggod.doublemoney";
            builder.AddProduct("doublemoney", ProductType.Consumable, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggod.ruby1";
            builder.AddProduct("ruby1", ProductType.Consumable, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggod.ruby2";
            builder.AddProduct("ruby2", ProductType.Consumable, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggod.ruby3";
            builder.AddProduct("ruby3", ProductType.Consumable, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggod.ruby4";
            builder.AddProduct("ruby4", ProductType.Consumable, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggod.soul1";
            builder.AddProduct("soul1", ProductType.Consumable, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
				});

            rProduct = "com.lightinggod.dragon1";
            builder.AddProduct("dragon1", ProductType.Consumable, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
			});

            rProduct = "com.lightinggod.magicbook1";
            builder.AddProduct("magicbook1", ProductType.Consumable, new IDs(){
                { rProduct, "AppleAppStore" },
                { rProduct, "GooglePlay" },
			});
        }
        
        // Returns immediately; the outcome comes later through OnInitialized or
        // OnInitializeFailed, with this object as the listener.
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Both references are assigned together in OnInitialized, so either both are null or both are
    /// set.
    /// </summary>
    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Takes the internal ID (such as "ruby1"), not the store-specific ID. Starting a purchase here
    /// only opens the store flow; the reward is granted later in ProcessPurchase, and a failure is
    /// reported in OnPurchaseFailed.
    /// </summary>
    public void BuyProductID(string productId)
    {
        try
        {
            if (IsInitialized())
            {
                Product product = m_StoreController.products.WithID(productId);
                // WithID gives null for an ID that was never registered, and availableToPurchase
                // is false when the store did not confirm the product; both cases show the same
                // popup.
                if (product != null && product.availableToPurchase)
                {
                    m_StoreController.InitiatePurchase(product);
                }
                else
                {
                    SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, "BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            else
            {
                SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, "BuyProductID FAIL. Not initialized.");
            }
        }
        catch (System.Exception e)
        {
            SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, "BuyProductID: FAIL. Exception during purchase. " + e);
        }
    }

    /// <summary>
    /// Called instead of OnInitialized. The static fields stay null, so later purchase and restore
    /// calls report that purchasing is not initialized.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, "OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Only Apple platforms restore here. Restored transactions are delivered one by one through
    /// ProcessPurchase, so restored subscriptions go through the same setBuyShopItem path as new
    /// purchases.
    /// </summary>
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			// The callback runs once restoration ends, whatever the boolean result is, and always
			// refreshes the shop popup.
			apple.RestoreTransactions((result) => {
				Debug.Log ("RestorePurchases continuing: " + result +
					". If no further messages, no purchases available to restore.");
                SceneSingleton<sceneMenu>.instance.refreshPopupShop();
			});
        }
        else
        {
			Debug.Log ("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    /// <summary>
    /// Maps the purchased product's internal ID to a GameDef.InAppType and hands it to the menu
    /// scene. For example, a finished "ruby2" purchase calls setBuyShopItem with InAppType_Ruby2.
    /// IDs are compared with exact, case-sensitive matching.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (args.purchasedProduct.definition.id.Equals("auto"))
        {
            SceneSingleton<sceneMenu>.instance.setBuyShopItem(GameDef.InAppType.InAppType_Auto);
        }
        else if (args.purchasedProduct.definition.id.Equals("pass"))
        {
            SceneSingleton<sceneMenu>.instance.setBuyShopItem(GameDef.InAppType.InAppType_Pass);
        }
        else if (args.purchasedProduct.definition.id.Equals("trycnt"))
        {
            SceneSingleton<sceneMenu>.instance.setBuyShopItem(GameDef.InAppType.InAppType_TryCnt);
        }
        else if (args.purchasedProduct.definition.id.Equals("randruby"))
        {
            SceneSingleton<sceneMenu>.instance.setBuyShopItem(GameDef.InAppType.InAppType_RandRuby);
        }
        else if (args.purchasedProduct.definition.id.Equals("doublemoney"))
        {
            SceneSingleton<sceneMenu>.instance.setBuyShopItem(GameDef.InAppType.InAppType_DoubleMoeny);
        }
        else if (args.purchasedProduct.definition.id.Equals("soul1"))
        {
            SceneSingleton<sceneMenu>.instance.setBuyShopItem(GameDef.InAppType.InAppType_Soul1);
        }
        else if (args.purchasedProduct.definition.id.Equals("dragon1"))
        {
            SceneSingleton<sceneMenu>.instance.setBuyShopItem(GameDef.InAppType.InAppType_Dragon1);
        }
        else if (args.purchasedProduct.definition.id.Equals("ruby1"))
        {
            SceneSingleton<sceneMenu>.instance.setBuyShopItem(GameDef.InAppType.InAppType_Ruby1);
        }
        else if (args.purchasedProduct.definition.id.Equals("ruby2"))
        {
            SceneSingleton<sceneMenu>.instance.setBuyShopItem(GameDef.InAppType.InAppType_Ruby2);
        }
        else if (args.purchasedProduct.definition.id.Equals("ruby3"))
        {
            SceneSingleton<sceneMenu>.instance.setBuyShopItem(GameDef.InAppType.InAppType_Ruby3);
        }
        else if (args.purchasedProduct.definition.id.Equals("ruby4"))
        {
            SceneSingleton<sceneMenu>.instance.setBuyShopItem(GameDef.InAppType.InAppType_Ruby4);
        }
        else if (args.purchasedProduct.definition.id.Equals("magicbook1"))
        {
            SceneSingleton<sceneMenu>.instance.setBuyShopItem(GameDef.InAppType.InAppType_MagicBook1);
        }
        else
        {
			SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, string.Format("Buy FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }
        
		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
		// saving purchased products to the cloud, and when that save is delayed. 
		return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// The popup shows the store-specific ID, not the internal ID used elsewhere in this class.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", 
            product.definition.storeSpecificId,failureReason));
    }
}
