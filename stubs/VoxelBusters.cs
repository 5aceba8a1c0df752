// Stand-in of the VoxelBusters native billing plugin (not the plugin itself): there is no store.
// It answers unpaid: a purchase ends failed and a restore finds nothing, unless a test's own call
// to SetBoughtForTest says that a product was bought.
using System;
using System.Collections.Generic;
using System.Linq;

namespace VoxelBusters.NativePlugins
{
	public enum eBillingTransactionState { PURCHASED, FAILED }
	public enum eBillingTransactionVerificationState { SUCCESS, FAILED }

	public class BillingProduct
	{
		public string ProductIdentifier;
	}

	public class BillingTransaction
	{
		public string ProductIdentifier;
		public eBillingTransactionState TransactionState;
		public eBillingTransactionVerificationState VerificationState;
	}

	public class Billing
	{
		public static event Action<BillingProduct[], string> DidFinishRequestForBillingProductsEvent;
		public static event Action<BillingTransaction> DidFinishProductPurchaseEvent;
		public static event Action<BillingTransaction[], string> DidFinishRestoringPurchasesEvent;

		readonly HashSet<string> bought = new HashSet<string> ();

		// For tests only: nothing in the game, the example or the start calls it.
		public void SetBoughtForTest (string productIdentifier)
		{
			bought.Add (productIdentifier);
		}

		public void RequestForBillingProducts (BillingProduct[] products)
		{
			DidFinishRequestForBillingProductsEvent?.Invoke (products, null);
		}

		public void BuyProduct (BillingProduct product)
		{
			bool paid = bought.Contains (product.ProductIdentifier);
			DidFinishProductPurchaseEvent?.Invoke (new BillingTransaction {
				ProductIdentifier = product.ProductIdentifier,
				TransactionState = paid ? eBillingTransactionState.PURCHASED : eBillingTransactionState.FAILED,
				VerificationState = paid ? eBillingTransactionVerificationState.SUCCESS : eBillingTransactionVerificationState.FAILED
			});
		}

		public void RestorePurchases ()
		{
			DidFinishRestoringPurchasesEvent?.Invoke (bought.Select (id => new BillingTransaction {
				ProductIdentifier = id,
				TransactionState = eBillingTransactionState.PURCHASED,
				VerificationState = eBillingTransactionVerificationState.SUCCESS
			}).ToArray (), null);
		}
	}

	public static class NPBinding
	{
		public static readonly Billing Billing = new Billing ();
	}

	public static class NPSettings
	{
		public class BillingSettings
		{
			// The product list from the plugin's settings.
			public BillingProduct[] Products = {
				new BillingProduct { ProductIdentifier = "remove_ads" },
				new BillingProduct { ProductIdentifier = "product_remove" }
			};
		}

		public static readonly BillingSettings Billing = new BillingSettings ();
	}
}

namespace VoxelBusters.Utility
{
	public static class StringExtensions
	{
		public static string GetPrintableString (this string value)
		{
			return value ?? "NULL";
		}
	}
}
