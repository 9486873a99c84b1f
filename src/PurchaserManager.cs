using UnityEngine;
using UnityEngine.Purchasing;


/// <summary>
/// Real-money store through Unity IAP. The store is set up with the product the store canvas asks
/// for, and a completed coin purchase pays 100,000 coins.
/// </summary>
public class PurchaserManager : MonoBehaviour, IStoreListener
{
    public GameDataManager     GameDataMgr;
    public CommonCanvasManager CommonCanvasMgr;

    private IStoreController StoreController;
    private string strPendingProductID = string.Empty;

    public void BuyProductID(string strProductID)
    {
        // The first purchase sets the store up with its product, and buys once that is done.
        if (StoreController == null)
        {
            strPendingProductID = strProductID;
            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            builder.AddProduct(strProductID, ProductType.Consumable);
            UnityPurchasing.Initialize(this, builder);
            return;
        }

        Product product = StoreController.products.WithID(strProductID);
        if (product != null && product.availableToPurchase)
        {
            StoreController.InitiatePurchase(product);
        }
        else
        {
            Debug.Log("BuyProductID: product not available " + strProductID);
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        StoreController = controller;

        if (strPendingProductID != string.Empty)
        {
            string strProductID = strPendingProductID;
            strPendingProductID = string.Empty;
            BuyProductID(strProductID);
        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        strPendingProductID = string.Empty;
        Debug.Log("OnInitializeFailed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        GameDataMgr.AddCoin(100000);
        CommonCanvasMgr.UpdateCoinHUD();

        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("OnPurchaseFailed: " + product.definition.id + ", " + failureReason);
    }
}
