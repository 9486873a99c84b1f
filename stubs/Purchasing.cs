// Stand-in for Unity IAP (UnityEngine.Purchasing), the store's billing. Initialisation succeeds;
// every purchase is declined (unpaid) unless a test's own call to
// StandardPurchasingModule.TestPayNextPurchase made the stand-in pay for the next one.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum PurchaseFailureReason { PurchasingUnavailable, PaymentDeclined, ProductUnavailable, UserCancelled, Unknown }

	public class ProductDefinition
	{
		public string id;
		public ProductType type;
	}

	public class Product
	{
		public ProductDefinition definition;
		public bool availableToPurchase = true;
	}

	public class ProductCollection
	{
		internal List<Product> arrProduct = new List<Product>();
		public Product WithID(string strId) => arrProduct.Find(p => p.definition.id == strId);
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public interface IExtensionProvider { }

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public class StandardPurchasingModule
	{
		internal static bool bPayNext;
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }

		/// <summary>For tests only: the next purchase is paid.</summary>
		public static void TestPayNextPurchase() { bPayNext = true; }
	}

	public class ConfigurationBuilder
	{
		internal ProductCollection Products = new ProductCollection();
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string strId, ProductType type)
		{
			Products.arrProduct.Add(new Product { definition = new ProductDefinition { id = strId, type = type } });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			listener.OnInitialized(new StoreController { Listener = listener, products = builder.Products }, new ExtensionProvider());
		}

		class ExtensionProvider : IExtensionProvider { }

		class StoreController : IStoreController
		{
			internal IStoreListener Listener;
			public ProductCollection products { get; set; }

			public void InitiatePurchase(Product product)
			{
				bool bPaid = StandardPurchasingModule.bPayNext;
				StandardPurchasingModule.bPayNext = false;
				Engine.RunLater(() =>
				{
					if (bPaid) Listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
					else Listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				});
			}
		}
	}
}
