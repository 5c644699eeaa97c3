/*
 * Sets up Unity IAP with five products, all registered as consumables, and serves as its store
 * listener through one private instance. Init builds the configuration and starts initialization.
 * OnInitialized stores the controller and extensions, which IsConnected, PurchaseProduct and
 * GetProductPrice all depend on, and then fills in the store panel prices. Init must run before
 * any other static member, since they all use the instance.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class PaymentManager : IStoreListener
{
	public const string IAP_NoAds = "com.dorvetro.taptapcars.noads";
	public const string IAP_DrivingCourse1 = "com.dorvetro.taptapcars.drivingcourse.1";
	public const string IAP_DrivingCourse2 = "com.dorvetro.taptapcars.drivingcourse.2";
	public const string IAP_SkipLevel1 = "com.dorvetro.taptapcars.skiplevel.1";
	public const string IAP_SkipLevel2 = "com.dorvetro.taptapcars.skiplevel.2";

	const string androidKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

	/// <summary>
	/// Holds one callback at a time; a purchase started before the previous one finishes replaces
	/// it.
	/// </summary>
	UnityAction<bool, string> purchaseResultCallback;
	static PaymentManager instance;

	IStoreController storeController;
	IExtensionProvider storeExtensionProvider;

	/// <summary>
	/// Private, so the only instance is the one Init creates.
	/// </summary>
	PaymentManager() { }

	public static void Init()
	{
		instance = new PaymentManager();

		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		builder.AddProducts(new ProductDefinition[]
		{
		new ProductDefinition(IAP_NoAds, ProductType.Consumable),
		new ProductDefinition(IAP_DrivingCourse1, ProductType.Consumable),
		new ProductDefinition(IAP_DrivingCourse2, ProductType.Consumable),
		new ProductDefinition(IAP_SkipLevel1, ProductType.Consumable),
		new ProductDefinition(IAP_SkipLevel2, ProductType.Consumable)
		});

		builder.Configure<IGooglePlayConfiguration>().SetPublicKey(androidKey);

		UnityPurchasing.Initialize(instance, builder);
	}

	public static bool IsConnected()
	{
		// Becomes true once OnInitialized has run and stays false if initialization failed.
		return instance.storeController != null;
	}

	public static void PurchaseProduct(string productID, UnityAction<bool, string> callback)
	{
		instance.purchaseResultCallback = callback;
		// While not connected, the callback is told false with an empty id at once.
		if (instance.storeController == null || instance.storeExtensionProvider == null)
		{
			callback(false, string.Empty);
			return;
		}

		Product product = instance.storeController.products.WithID(productID);
		// For an unknown or unpurchasable id, no purchase starts and the callback is not called.
		if (product != null && product.availableToPurchase)
		{
			instance.storeController.InitiatePurchase(product);
		}
	}

	public static string GetProductPrice(string productID)
	{
		if (instance.storeController == null || instance.storeExtensionProvider == null)
		{
			return string.Empty;
		}

		Product product = instance.storeController.products.WithID(productID);
		return product.metadata.localizedPriceString;
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		storeController = controller;
		storeExtensionProvider = extensions;
		// Prices are only available after initialization, so the store panel is filled here.
		CanvasUI.GetPanel<PanelStore>().SetPrices();
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("Could not connect to the Store: " + error);
	}

	public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
	{
		Debug.Log("Failed to make a purchase: " + p);
		purchaseResultCallback(false, string.Empty);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		// Returning Complete tells Unity IAP the purchase is finished; the callback gets the
		// product id and decides what to grant.
		purchaseResultCallback(true, e.purchasedProduct.definition.id);
		return PurchaseProcessingResult.Complete;
	}
}
