/*
 * Collects the results of GoogleIABManager billing events into flags and lists that a caller polls
 * each frame instead of handling the events itself. OnEnable and OnDisable attach and detach the
 * nine handlers, and the handlers only set success, error or not-supported flags, store a response
 * code, or store or append purchase and SKU data. Init clears everything before a request, Connect
 * starts a frame counter that Update advances toward a timeout, and the getters expose the
 * results. Nothing is cleared when it is read, so a caller must call Init before each new request
 * or it may see an earlier result.
 */
using UnityEngine;
using System.Collections.Generic;
using Evlelia;

public class GoogleIABEventListener : MonoBehaviour
{
	// ----------------------------------------
	// 変数定義
	// ----------------------------------------
	private List<GooglePurchase> f_googlePurchaseList     = null;
	private List<GoogleSkuInfo>  f_googleSkuInfoList      = null;
	private GooglePurchase       f_googlePurchase         = null;
	private bool                 f_success                = false;
	private bool                 f_error                  = false;
	private bool                 f_timeOut                = false;
	private bool                 f_notSupported           = false;
	/// <summary>
	/// -1 means no purchase failure has reported a code yet; only purchaseFailedEvent sets it.
	/// </summary>
	private int                  f_responseCode           = -1;
	/// <summary>
	/// Counts Update calls since Connect, not seconds, so the real timeout length depends on the
	/// frame rate.
	/// </summary>
	private int                  f_connectTime            = 0;
	/// <summary>
	/// True from Connect until the timeout fires or Init runs; Update only counts while it is set.
	/// </summary>
	private bool                 f_connected              = false;

	// ----------------------------------------
	// 初期化
	// ----------------------------------------
	public void Init()
	{
		// Drops the list references rather than clearing the lists, so a list handed out earlier
		// keeps its contents.
		f_googlePurchaseList     = null;
		f_googlePurchase         = null;
		f_googleSkuInfoList      = null;
		f_success                = false;
		f_error                  = false;
		f_timeOut                = false;
		f_connected              = false;
		f_notSupported           = false;
		f_responseCode           = -1;
		f_connectTime            = 0;
	}

	// ----------------------------------------
	// 更新
	// ----------------------------------------
	public void Update()
	{
		if (f_connected)
		{
			f_connectTime++;

			// The timeout fires on the 1801st Update after Connect and sets only f_timeOut, so a
			// late success or error event can still set its own flag afterwards.
			if (f_connectTime > 1800)
			{
				f_connected = false;
				f_timeOut = true;
			}
		}
	}

	// ----------------------------------------
	// ネットワーク通信開始
	// ----------------------------------------
	public void Connect()
	{
		// Resets only the timeout state; success, error and result fields from an earlier request
		// stay unless Init ran first.
		f_timeOut = false;
		f_connected = true;
		f_connectTime = 0;
	}

	// ----------------------------------------
	// リスト取得
	// ----------------------------------------
	public List<GooglePurchase> GetGooglePurchases()
	{
		return f_googlePurchaseList;
	}

	// ----------------------------------------
	// リスト取得
	// ----------------------------------------
	public List<GoogleSkuInfo> GetGoogleSkuInfos()
	{
		return f_googleSkuInfoList;
	}

	// ----------------------------------------
	// 通信状態取得
	// ----------------------------------------
	public bool IsSuccess()
    {
		return f_success;
	}

	// ----------------------------------------
	// 通信状態取得
	// ----------------------------------------
	public bool IsError()
	{
		return f_error;
	}

	// ----------------------------------------
	// 通信状態取得
	// ----------------------------------------
	public bool IsTimeOut()
	{
		return f_timeOut;
	}

	// ----------------------------------------
	// 通信状態取得
	// ----------------------------------------
	public bool IsNotSupported()
    {
        return f_notSupported;
    }

	// ----------------------------------------
	// 通信状態取得
	// ----------------------------------------
	public int GetResponseCode()
	{
		return f_responseCode;
	}

	// ----------------------------------------
	// Subscribe events
	// ----------------------------------------
	public void OnEnable()
	{
		// Handlers are attached only while the component is enabled, so events raised while it is
		// disabled or destroyed are not recorded.
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

	// ----------------------------------------
	// Remove event listeners that were added in OnEnable
	// ----------------------------------------
	public void OnDisable()
	{
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	// ----------------------------------------
	// Signals that in-app billing is available so you can query for purchases and call billingSupported
	// ----------------------------------------
	public void billingSupportedEvent()
	{
	}

	/// <summary>
	/// The error text is discarded; only the flag is kept.
	/// </summary>
	public void billingNotSupportedEvent( string error )
	{
		f_notSupported = true;
	}

	/// <summary>
	/// Replaces both lists with the event's lists, overwriting any purchases appended earlier.
	/// </summary>
	public void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		f_success = true;
        f_googlePurchaseList = purchases;
        f_googleSkuInfoList = skus;
    }

	public void queryInventoryFailedEvent( string error)
	{
		f_error = true;
	}

	public void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
	}

	/// <summary>
	/// Appends instead of replacing so several success events in one request collect in one list,
	/// which is created by the first such event after Init.
	/// </summary>
	public void purchaseSucceededEvent( GooglePurchase purchase )
	{
		f_success = true;
		if (f_googlePurchaseList == null)
		{
			f_googlePurchaseList = new List<GooglePurchase>();
		}
		f_googlePurchaseList.Add(purchase);
	}

	/// <summary>
	/// Keeps the billing response code so the caller can react to specific codes, as Store does for
	/// code 7.
	/// </summary>
	public void purchaseFailedEvent( string error, int response )
	{
		f_error = true;
		f_responseCode = response;
	}

	public void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		f_success = true;
		if (f_googlePurchaseList == null)
		{
			f_googlePurchaseList = new List<GooglePurchase>();
		}
		f_googlePurchaseList.Add(purchase);
	}

	public void consumePurchaseFailedEvent( string error )
	{
		f_error = true;
	}
}
