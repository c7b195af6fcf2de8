// Stand-in for the Android Native plug-in: AndroidInAppPurchaseManager, Google Play billing. Answers on a later frame;
// the store has no product details and never takes a payment.
using System.Collections.Generic;
using UnityEngine;
using UnionAssets.FLE;

public class AndroidInAppPurchaseManager : EventDispatcher
{
	private static AndroidInAppPurchaseManager _instance;

	// The store's side: the products owned by this account. Only a test's own MarkPurchased adds one.
	private static HashSet<string> owned = new HashSet<string>();

	private List<string> products = new List<string>();
	public AndroidInventory inventory = new AndroidInventory();
	public bool IsConnectd;
	public bool IsInventoryLoaded;

	static AndroidInAppPurchaseManager()
	{
		Host.Resetting += () => {
			_instance = null;
			owned.Clear();
		};
	}

	public static AndroidInAppPurchaseManager instance {
		get {
			if(_instance == null) {
				_instance = new AndroidInAppPurchaseManager();
			}
			return _instance;
		}
	}

	// For tests: the store lists this product as purchased from the next inventory load on.
	public static void MarkPurchased(string sku)
	{
		owned.Add(sku);
	}

	public void addProduct(string sku)
	{
		if(!products.Contains(sku)) {
			products.Add(sku);
		}
	}

	public void loadStore()
	{
		Host.NextFrame(() => {
			IsConnectd = true;
			dispatch("on_billing_setup_finished", new BillingResult(BillingResult.OK, "Setup successful."));
		});
	}

	// Re-reads the store's purchases each time it is called.
	public void retrieveProducDetails()
	{
		Host.NextFrame(() => {
			if(!IsConnectd) {
				dispatch("on_retrieve_produc_finished", new BillingResult(BillingResult.BILLING_UNAVAILABLE, "Billing service is not connected."));
				return;
			}
			AndroidInventory loaded = new AndroidInventory();
			foreach(string sku in owned) {
				loaded.purchases.Add(new GooglePurchaseTemplate(sku));
			}
			inventory = loaded;
			IsInventoryLoaded = true;
			dispatch("on_retrieve_produc_finished", new BillingResult(BillingResult.OK, "Inventory loaded."));
		});
	}

	public void purchase(string sku)
	{
		Host.NextFrame(() => {
			Host.Print("[store] purchase " + sku + ": unpaid");
			dispatch("on_product_purchased", new BillingResult(BillingResult.ERROR, "Payment not completed.", new GooglePurchaseTemplate(sku)));
		});
	}

	public void consume(string sku)
	{
		Host.NextFrame(() => {
			if(inventory.IsProductPurchased(sku)) {
				inventory.purchases.RemoveAll(p => p.SKU == sku);
				owned.Remove(sku);
				dispatch("on_product_consumed", new BillingResult(BillingResult.OK, "Consumed.", new GooglePurchaseTemplate(sku)));
			} else {
				dispatch("on_product_consumed", new BillingResult(BillingResult.ITEM_NOT_OWNED, "Item not owned.", new GooglePurchaseTemplate(sku)));
			}
		});
	}
}
