using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;


// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
public class Purchaser : MonoBehaviour, IStoreListener {

    /// <summary>
    /// This list is shared across instances and filled by PackageTemplate.AddMannequinPurchaseIDs
    /// before initialization. Duplicates are not filtered.
    /// </summary>
    public static List<string> mannequinFullID = new List<string>();


    // Unity IAP objects 
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;


    public static string subscriptionID;
    public static string downloadPassID;
    public static string noAdsID;

    //OLD WAY TO DELETE          
    public static string IN_APP_PURCHASE_FULL_VERSION;
    public static string IN_APP_PURCHASE_FULL_VERSION_ST;

    //Edits
    private bool purchasePassed;


    public void InitializePurchaseProductIDs() {

        // Calling this again after a successful initialization does nothing.
        if (m_StoreController == null)
            InitializePurchasing();
    }

    //Mannequin Purchase IDs
    public static void AddFullVersionID(string str) {
        mannequinFullID.Add(str);       
    }
    public void ExportPurchaseIDs() {
    }



    public void InitializePurchasing() {
        // If we have already connected to Purchasing ...
        if (IsInitialized()) {
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());



        //#########################
        //IMPORT MANNEQUIN LIST
        //#########################
        if (AppData.appData.appContainsIAP_MannequinFull) {
            Debug.Log("Building Products MannequinFull: " + mannequinFullID.Count);
            for (int i = 0; i < mannequinFullID.Count; i++) {
                // All mannequin IDs are non-consumable, so the store keeps their receipts for
                // restoring.
                builder.AddProduct(mannequinFullID[i], ProductType.NonConsumable);
            }
        }
        //#########################
        //OLD WAY TO DELETE
        //#########################               
        if (AppData.appData.appContainsIAP_OldFullVersion) {
            IN_APP_PURCHASE_FULL_VERSION = AppData.appData.appIAPComID_OldFullVersion;
            // Both the plain ID and the "_st" ID are registered, and ProcessPurchase grants the
            // same old full version for either.
            IN_APP_PURCHASE_FULL_VERSION_ST = AppData.appData.appIAPComID_OldFullVersion + "_st";
            Debug.Log("Building Products OldFullVersion: " + IN_APP_PURCHASE_FULL_VERSION);
            Debug.Log("Building Products OldFullVersion: " + IN_APP_PURCHASE_FULL_VERSION_ST);
            builder.AddProduct(IN_APP_PURCHASE_FULL_VERSION, ProductType.NonConsumable);
            builder.AddProduct(IN_APP_PURCHASE_FULL_VERSION_ST, ProductType.NonConsumable);
        }

        //#########################
        //IAP DOWNLOAD ID
        //#########################
        if (AppData.appData.appContainsIAP_DownloadPass) {
            downloadPassID = AppData.appData.appIAPComID_DownloadPass;
            Debug.Log("Building Product DownloadPass: " + downloadPassID);
            builder.AddProduct(downloadPassID, ProductType.NonConsumable);
        }


        //NO ADS
        if (AppData.appData.appContainsIAP_NoAds) {
            noAdsID = AppData.appData.appIAPComID_NoAds;
            Debug.Log("Building Product NoAds: " + noAdsID);
            builder.AddProduct(noAdsID, ProductType.NonConsumable);
        }

        //#########################
        //SUBSCRIPTION ID
        //#########################
        if (AppData.appData.appContainsIAP_Subscription) {
            subscriptionID = AppData.appData.appIAPComID_Subscription;
            Debug.Log("Building Product Subscription: " + subscriptionID);
            // Only the subscription is registered as ProductType.Subscription, which is what lets
            // IsSubscriptionActive read its receipt.
            builder.AddProduct(subscriptionID, ProductType.Subscription);
        }
       


        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized() {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyProductByID(string str) {
        BuyProductID( str );        
    }

    private void BuyProductID(string productId) {
        // If Purchasing has been initialized ...
        if (IsInitialized()) {

            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);


            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase) {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));                
                m_StoreController.InitiatePurchase(product);
            }
            else {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP.
    public void RestorePurchases() {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized()) {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer) {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result.ToString() + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }




    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;

        // Receipts become readable only once the controller exists, so the subscription state is
        // refreshed here.
        IsSubscriptionActive();


    }

    public void IsSubscriptionActive() {

        //Check if Subscription is Active
        if (IsInitialized()) {
            if (AppData.appData.appContainsIAP_Subscription) {
                Product product = m_StoreController.products.WithID( subscriptionID );



                // The subscription is active only if the product has a receipt. No receipt, or no
                // matching product, reports inactive.
                if (product != null && product.hasReceipt)
                {
                    Debug.Log("Has Reciept");
                    AppData.appData.UpdateSubscriptionStatus(true);
                } else {
                    Debug.Log("No Reciept");
                    AppData.appData.UpdateSubscriptionStatus(false);
                }

            }
        }
    }


    public void OnInitializeFailed(InitializationFailureReason error) {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
        purchasePassed = false;

        //#########################
        //IMPORT MANNEQUIN LIST
        //#########################

        //FULL VERSION
        if (args.purchasedProduct.definition.id.Contains("_full")) {
            for (int i = 0; i < mannequinFullID.Count; i++) {
                if (String.Equals(args.purchasedProduct.definition.id, mannequinFullID[i], StringComparison.Ordinal)) {
                    Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                    AppData.appData.UserPurchased_MannequinIDFull(mannequinFullID[i]);
                    purchasePassed = true;
                }
            }
        }

        //#########################
        // IAPs                 
        //#########################

        //Download Pass
        if (String.Equals(args.purchasedProduct.definition.id, downloadPassID, StringComparison.Ordinal)) {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            AppData.appData.UserPurchased_DownloadPass();
            purchasePassed = true;
        }

        //No Ads
        if (String.Equals(args.purchasedProduct.definition.id, noAdsID, StringComparison.Ordinal)) {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            AppData.appData.UserPurchased_NoAds();
            purchasePassed = true;
        }

        //Subscription
        if (String.Equals(args.purchasedProduct.definition.id, subscriptionID, StringComparison.Ordinal)) {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            AppData.appData.UserPurchased_Subscription();
            purchasePassed = true;
        }



        //#########################
        //OLD WAY TO DELETE
        //#########################        
        if (AppData.appData.appContainsIAP_OldFullVersion) {
            if (String.Equals(args.purchasedProduct.definition.id, IN_APP_PURCHASE_FULL_VERSION, StringComparison.Ordinal)) {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                AppData.appData.UserPurchased_OldFullVersion();
                purchasePassed = true;
            }
            else if (String.Equals(args.purchasedProduct.definition.id, IN_APP_PURCHASE_FULL_VERSION_ST, StringComparison.Ordinal)) {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                AppData.appData.UserPurchased_OldFullVersion();
                purchasePassed = true;
            }
        }

        //#########################
        //NO CONFIRMATION
        //#########################         
        if (!purchasePassed) {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }


        // Always reports Complete, so the store treats even an unrecognized product as finished
        // and will not deliver it again.
        return PurchaseProcessingResult.Complete;
    }



    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

    }
}
