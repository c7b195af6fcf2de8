// Stand-in for the Android Native plug-in: the billing inventory and its records (AndroidInventory, BillingResult,
// GooglePurchaseTemplate, GoogleProductTemplate).
using System.Collections.Generic;

public class AndroidInventory
{
	// Product details from the store (with price); the store stand-in has none.
	public List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();
	public List<GooglePurchaseTemplate> purchases = new List<GooglePurchaseTemplate>();

	public GoogleProductTemplate GetProductDetails(string sku)
	{
		return products.Find(p => p.SKU == sku);
	}

	public bool IsProductPurchased(string sku)
	{
		return purchases.Exists(p => p.SKU == sku);
	}
}

public class GoogleProductTemplate
{
	public string SKU;
	public string price;
}

public class GooglePurchaseTemplate
{
	public string SKU;

	public GooglePurchaseTemplate(string sku)
	{
		SKU = sku;
	}
}

public class BillingResult
{
	// Google Play billing response codes.
	public const int OK = 0;
	public const int BILLING_UNAVAILABLE = 3;
	public const int ERROR = 6;
	public const int ITEM_NOT_OWNED = 8;

	public int response;
	public string message;
	public GooglePurchaseTemplate purchase;

	public BillingResult(int response, string message) : this(response, message, null) {}

	public BillingResult(int response, string message, GooglePurchaseTemplate purchase)
	{
		this.response = response;
		this.message = message;
		this.purchase = purchase;
	}

	public bool isSuccess {
		get { return response == OK; }
	}
}
