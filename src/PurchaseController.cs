using UnityEngine;
using VoxelBusters.NativePlugins;
using VoxelBusters.Utility;

/// <summary>
/// Scene-persistent singleton for in-app billing that unlocks ad removal on a purchase or a
/// restore.
/// </summary>
public class PurchaseController : MonoBehaviour 
{
	private static PurchaseController _instance;

	public string[] PurchaseId;

	private PurchaseController ()
	{
	}
	public static PurchaseController Instance
	{
		get
		{
			if(_instance == null) 
			{
				_instance = FindObjectOfType<PurchaseController>();
				if(_instance)
				{
					if(_instance.gameObject) DontDestroyOnLoad(_instance.gameObject);
				}
			}
			return _instance;
		}
	}
	private void Awake()
	{
		Debug.Log ("Awake called !" + this.name);
		if (_instance == null) 
		{ 
			_instance = this;
			DontDestroyOnLoad(this.gameObject);
		} 
		else if (_instance != this) 
		{
			Destroy(this.gameObject);
		} 
	}
	// Use this for initialization
	void Start () 
	{
		RequestBillingProducts ();
	}

	//Add this funtion into any gameobject with button
	public void BuyProduct(int num)
	{
		// num indexes the product list in the plugin settings and must be in range.
		NPBinding.Billing.BuyProduct(NPSettings.Billing.Products[num]);
	}
	public void RestoreProduct()
	{
		NPBinding.Billing.RestorePurchases();
	}
	public void RequestBillingProducts()
	{
		NPBinding.Billing.RequestForBillingProducts (NPSettings.Billing.Products);
	}

	/// <summary>
	/// Subscribed in OnEnable and removed in OnDisable, so no duplicate handlers build up while
	/// this object stays the singleton.
	/// </summary>
	private void OnEnable()
	{
		//Billing callbacks triggered when a product request is completed.
		Billing.DidFinishRequestForBillingProductsEvent += OnDidFinishProductsRequest;
		//Billing callbacks triggered when an product transaction is finished.
		Billing.DidFinishProductPurchaseEvent			+= OnDidFinishTransaction;
		//Triggered when the restore transaction details are available.
		Billing.DidFinishRestoringPurchasesEvent 		+= OnDidFinishRestoringPurchases;
	}

	private void OnDisable()
	{
		//Remove all listeners.
		Billing.DidFinishRequestForBillingProductsEvent -= OnDidFinishProductsRequest;
		Billing.DidFinishProductPurchaseEvent			-= OnDidFinishTransaction;
		Billing.DidFinishRestoringPurchasesEvent 		-= OnDidFinishRestoringPurchases;
	}

	private void OnDidFinishRestoringPurchases (BillingTransaction[] _transactions, string _error)
	{
		// GetPrintableString is used so a null error still logs.
		Debug.Log (string.Format("Received restore purchases response. Error = {0}.", _error.GetPrintableString()));

		if (_transactions != null) 
		{
			Debug.Log(string.Format("Count of transaction information received = {0}.", _transactions.Length));

			foreach (BillingTransaction _currTransaction in _transactions)
			{
				Debug.Log ("Product Identifier = " + _currTransaction.ProductIdentifier);
				// PurchaseId[0] is the ad-removal product; PurchaseId needs at least two entries
				// or this throws.
				if (_currTransaction.ProductIdentifier == PurchaseId [0]) {
					AdsManager.Instance.HideAdmobBanner ();

					// Restore applies the same effect as a fresh purchase: the banner goes and
					// ConsoliAds stops showing ads.
					ConsoliAds.Instance.hideAds = true;
					PlayerPrefsX.SetBool ("REMOVEADS_LOCKED", false);
				} else if (_currTransaction.ProductIdentifier == PurchaseId [1]) {
					//For product_remove IAP
				}
			}
		}
	}

	private void OnDidFinishTransaction (BillingTransaction _transaction)
	{
		{
			// Only purchased and verified transactions unlock anything; failed or unverified ones
			// are ignored.
			if (_transaction != null && _transaction.TransactionState == eBillingTransactionState.PURCHASED	// Call only if transaction is successful or purchase and get the purchase verification status.
				&& _transaction.VerificationState == eBillingTransactionVerificationState.SUCCESS	// Call only if transaction is successful or purchase and get the purchase verification status.
			) {
			
				if (_transaction.ProductIdentifier == PurchaseId [0]) {
					AdsManager.Instance.HideAdmobBanner ();

					ConsoliAds.Instance.hideAds = true;
					PlayerPrefsX.SetBool ("REMOVEADS_LOCKED", false);
				} else if (_transaction.ProductIdentifier == PurchaseId [1]) {
					//For product_remove IAP
				}
			} 
		}
	}

	//Callback to retrieve list of billing information for all the requested products.
	private void OnDidFinishProductsRequest (BillingProduct[] _regProductsList, string _error)
	{
		if (_error != null) {
		}
	}
}
