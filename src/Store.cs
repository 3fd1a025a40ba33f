//! @file Store.cs
//! @brief ストア
//! @date 2013/08/28

namespace Evlelia
{
	using System.Collections.Generic;
	using System.Text;
	using UnityEngine;

	//! ストア
	public class Store : Task
	{
		/// <summary>
		/// Callbacks registered through SetEvent; each receives the request type that was active,
		/// which the success and error paths pass before resetting it to None.
		/// </summary>
		public delegate void ConnectStartedCallback( RequestType requestType );
		public delegate void ConnectEndedCallback( RequestType requestType, List<ItemInfo> itemInfoList );
		public delegate void ConnectErroredCallback( RequestType requestType, ErrorCode errorCode );

		/// <summary>
		/// Invalid until Connect creates the listener, Ready between requests, and Connect while
		/// Update is polling a request; every Request method does nothing unless the status is
		/// Ready.
		/// </summary>
		private enum ConnectStatus
		{
			Invalid,		//!< 無効
			Ready,			//!< 準備完了
			Connect,		//!< 接続中
		}

		public enum RequestType
		{
			None,			//!< なし
			Buy,			//!< 商品購入
			Consume,		//!< 消費
			InventoryGet,	//!< 所持品取得
			PriceGet,		//!< 価格取得
		}

		public enum ErrorCode
		{
			None,			//!< なし
			Failed,			//!< 失敗
			TimeOut,		//!< タイムアウト
			NotSupported,	//!< 非対応
		}

		/// <summary>
		/// One result entry: purchase and consume results fill the ID and receipt fields, price
		/// queries fill the ID and price fields, and the other fields stay null or 0.
		/// </summary>
		public class ItemInfo
		{
			public string productID;		//!< プロダクトID
			public int price;				//!< 価格
			public string formattedPrice;	//!< フォーマット済み価格
			public string purchaseToken;	//!< レシート(トークン)
			public string signature;		//!< レシート(署名)
			public string originalJson;		//!< レシート(生データ)
		}

		private const int PRODUCT_ID_LENGTH = 64;
		private static readonly string TEMP_RECEIPT_DIRECTORY_NAME = File.CACHE_DIRECTORY_NAME + "receipt/";

		private ConnectStatus f_connectStatus;						//!< 接続状態
		private RequestType f_requestType;							//!< リクエスト種類
		private bool f_success;										//!< 成功フラグ
		private ErrorCode f_errorCode;								//!< エラーコード

		/// <summary>
		/// Used only by the Buy flow: 0 while waiting for the purchase result, 1 after a follow-up
		/// consume has been issued.
		/// </summary>
		private int f_step;						//!< ステップ
		private string f_productID;				//!< プロダクトID
		/// <summary>
		/// When true, the Buy flow consumes the product after purchase and reports the consume
		/// result instead of the purchase result.
		/// </summary>
		private bool f_spend = true;			//!< 往復プロダクトを使用するか
		private GoogleIABEventListener f_listener;				//!< イベントリスナー
		/// <summary>
		/// Reused across requests: ResetParams clears it, and the same list instance goes to the
		/// ended callback and out of GetItemInfoList.
		/// </summary>
		private List<ItemInfo> f_itemInfoList = new List<ItemInfo>();	//!< Item情報リスト

		private ConnectStartedCallback f_onConnectStarted;		//!< 接続開始時のコールバック
		private ConnectEndedCallback f_onConnectEnded;			//!< 接続完了時のコールバック
		private ConnectErroredCallback f_onConnectErrored;		//!< 接続失敗時のコールバック

		//! 起動処理
		protected override void Awake()
		{
			SetName("Store");
			SetPauseGroup(PauseGroup.System, false);
			SetDebugLogGroup(DebugLogGroup.Other);
		}

		//! 開始処理
		protected override void Start()
		{
		}

		//! 更新処理
		protected override void Update()
		{
			// Polls the listener once per frame for the active request; results reach callers only
			// through this polling, not directly from billing events.
			if (f_connectStatus == ConnectStatus.Connect)
			{
				switch (f_requestType)
				{
					case RequestType.Buy:
						_ProcessBuy();
					break;

					case RequestType.Consume:
						_ProcessConsume();
					break;

					case RequestType.InventoryGet:
						_ProcessInventoryGet();
					break;

					case RequestType.PriceGet:
						_ProcessPriceGet();
					break;

					default:
					break;
				}
			}
		}

		public override void OnDestroy()
		{
			// Destroying the listener component also detaches its event handlers through its
			// OnDisable.
			Disconnect();
		}

		//! 商品購入
		private void _ProcessBuy()
		{
			// Step 0 waits for the purchase; on success with f_spend set, the listener is reset, a
			// consume of the same product is issued, and step 1 then waits for that consume.
			if (f_step == 0)
			{
				if (f_listener.IsSuccess())
				{
					if (f_spend)
					{
						f_listener.Init();
						GoogleIAB.consumeProduct( f_productID );
						f_step++;
					}
					else
					{
						// Without spending, the purchase list filled by purchaseSucceededEvent
						// becomes the result.
						GooglePurchaseToItemList(f_listener.GetGooglePurchases());
						SetSuccessParams();
					}
				}
				else if (f_listener.IsError())
				{
					// 使用不能
					if (f_spend && f_listener.GetResponseCode() == 7/*IBM_BILLING_RESPONSE_RESULT_ITEM_ALREADY_OWNED*/)
					{
						// 失敗扱いだが、尻尾のプロダクトを使って消費する
						f_listener.Init();
						// Init before consuming clears the purchase's error flag so step 1 does
						// not end at once as a failure.
						GoogleIAB.consumeProduct( f_productID );
						f_step++;
					}
					else
					{
						// 失敗
						SetErrorParams(ErrorCode.Failed);
					}
				}
				else if (f_listener.IsNotSupported())
				{
					// サポートされていない
					SetErrorParams(ErrorCode.NotSupported);
				}
				else if (f_listener.IsTimeOut())
				{
					// タイムアウト
					SetErrorParams(ErrorCode.TimeOut);
				}
			}
			else
			{
				// Step 1 reports the consume result; the listener list now holds only the purchase
				// appended by consumePurchaseSucceededEvent, because Init dropped the earlier
				// list.
				if (f_listener.IsSuccess())
				{
					GooglePurchaseToItemList(f_listener.GetGooglePurchases());
					SetSuccessParams();
				}
				else if (f_listener.IsError())
				{
					// 失敗
					SetErrorParams(ErrorCode.Failed);
				}
				else if (f_listener.IsNotSupported())
				{
					// サポートされていない
					SetErrorParams(ErrorCode.NotSupported);
				}
				else if (f_listener.IsTimeOut())
				{
					// タイムアウト
					SetErrorParams(ErrorCode.TimeOut);
				}
			}
		}

		//! 消費
		private void _ProcessConsume()
		{
			// Success, error, not-supported and timeout are checked in that order, so a success
			// seen on the same frame as a timeout still counts as success.
			if (f_listener.IsSuccess())
			{
				GooglePurchaseToItemList(f_listener.GetGooglePurchases());
				SetSuccessParams();
			}
			else if (f_listener.IsError())
			{
				// 失敗
				SetErrorParams(ErrorCode.Failed);
			}
			else if (f_listener.IsNotSupported())
			{
				// サポートされていない
				SetErrorParams(ErrorCode.NotSupported);
			}
			else if (f_listener.IsTimeOut())
			{
				// タイムアウト
				SetErrorParams(ErrorCode.TimeOut);
			}
		}

		//! 所持品取得
		private void _ProcessInventoryGet()
		{
			if (f_listener.IsSuccess())
			{
				GooglePurchaseToItemList(f_listener.GetGooglePurchases());
				SetSuccessParams();
			}
			else if (f_listener.IsError())
			{
				// 失敗
				SetErrorParams(ErrorCode.Failed);
			}
			else if (f_listener.IsNotSupported())
			{
				// サポートされていない
				SetErrorParams(ErrorCode.NotSupported);
			}
			else if (f_listener.IsTimeOut())
			{
				// タイムアウト
				SetErrorParams(ErrorCode.TimeOut);
			}
		}

		//! 価格取得
		private void _ProcessPriceGet()
		{
			if (f_listener.IsSuccess())
			{
				// The SKU list comes from queryInventorySucceededEvent; purchases returned by the
				// same query are ignored here.
				List<GoogleSkuInfo> skuList = f_listener.GetGoogleSkuInfos();
			    foreach( GoogleSkuInfo sku in skuList )
			    {
			        ItemInfo itemInfo = new ItemInfo();
			        itemInfo.productID = sku.productId;
			        // The numeric price is derived from the display string, and the unchanged
			        // string is kept in formattedPrice.
			        itemInfo.price = FormattedPriceToPrice( sku.price );
			        itemInfo.formattedPrice = sku.price;
			        f_itemInfoList.Add( itemInfo );
			    }
			    
				SetSuccessParams();
			}
			else if (f_listener.IsError())
			{
				// 失敗
				SetErrorParams(ErrorCode.Failed);
			}
			else if (f_listener.IsNotSupported())
			{
				// サポートされていない
				SetErrorParams(ErrorCode.NotSupported);
			}
			else if (f_listener.IsTimeOut())
			{
				// タイムアウト
				SetErrorParams(ErrorCode.TimeOut);
			}
		}

		//! 接続
		public void Connect(string publicKey = null)
		{
			// Disconnecting first leaves a single listener component after repeated Connect calls;
			// the listener must exist before any request because ResetParams uses it.
			Disconnect();
			f_listener = gameObject.AddComponent("GoogleIABEventListener") as GoogleIABEventListener;
            GoogleIAB.init(publicKey);
            GoogleIAB.enableLogging(false);
		    GoogleIAB.setAutoVerifySignatures(true);
			f_connectStatus = ConnectStatus.Ready;
		}

		//! 接続解除
		public void Disconnect()
		{
			// Does nothing when already disconnected or never connected.
			if (f_connectStatus != ConnectStatus.Invalid)
			{
				GameObject.Destroy(gameObject.GetComponent("GoogleIABEventListener"));
				f_listener = null;
				f_connectStatus = ConnectStatus.Invalid;
			}
		}

		//! 購入リクエスト
		public void Request_Buy(string productID, bool spend = true)
		{
			if (f_connectStatus == ConnectStatus.Ready)
			{
				// Stored for the follow-up consume issued in _ProcessBuy.
				f_productID = productID;
				f_spend = spend;
				// ResetParams runs before the billing call so flags from an earlier request cannot
				// be taken as this one's result.
				ResetParams();
			    GoogleIAB.purchaseProduct( f_productID );
				StartRequest(RequestType.Buy);
			}
		}

		//! 消費リクエスト
		public void Request_Consume(string productID)
		{
			if (f_connectStatus == ConnectStatus.Ready)
			{
				ResetParams();
			    GoogleIAB.consumeProduct( productID );
				StartRequest(RequestType.Consume);
			}
		}

		//! 消費リクエスト
		public void Request_Consume(string[] productIDs)
		{
			if (f_connectStatus == ConnectStatus.Ready)
			{
				ResetParams();
			    // Each consume success appends to the listener list, and success is reported on
			    // the first frame after any one of them arrives.
			    GoogleIAB.consumeProducts( productIDs );
				StartRequest(RequestType.Consume);
			}
		}

		//! 価格取得リクエスト
		public void Request_PriceGet(string[] productIDs)
		{
			if (f_connectStatus == ConnectStatus.Ready)
			{
				ResetParams();
				GoogleIAB.queryInventory( productIDs );
				StartRequest(RequestType.PriceGet);
			}
		}

		//! 所持品取得リクエスト
		public void Request_InventoryGet(string[] productIDs = null)
		{
			if (f_connectStatus == ConnectStatus.Ready)
			{
				ResetParams();
				GoogleIAB.queryInventory( productIDs );
				StartRequest(RequestType.InventoryGet);
			}
		}

		//! パラメータリセット
		private void ResetParams()
		{
			f_success = false;
			f_errorCode = ErrorCode.None;
			f_step = 0;
			f_itemInfoList.Clear();
			f_listener.Init();
		}

		//! リクエスト開始
		private void StartRequest(RequestType requestType)
		{
			// Starts the listener's frame counter so a request that gets no billing event ends
			// with TimeOut.
			f_listener.Connect();
			f_connectStatus = ConnectStatus.Connect;
			f_requestType = requestType;
			if (f_onConnectStarted != null)
			{
				f_onConnectStarted( requestType );
			}
		}

		//! 結果受信
		private void SetSuccessParams()
		{
			// The callback runs before the state changes, so inside it IsConnect still returns
			// true, IsSuccess false, and GetProcessType the finished request.
			if (f_onConnectEnded != null)
			{
				f_onConnectEnded( f_requestType, f_itemInfoList );
			}
			f_success = true;
			f_requestType = RequestType.None;
			f_connectStatus = ConnectStatus.Ready;
		}

		//! エラー
		private void SetErrorParams(ErrorCode errorCode)
		{
		    // The billing service is unbound on every error before the callback runs; inside the
		    // callback GetErrorCode still returns None.
		    GoogleIAB.unbindService();
			if (f_onConnectErrored != null)
			{
				f_onConnectErrored( f_requestType, errorCode );
			}
			f_success = false;
			f_errorCode = errorCode;
			f_requestType = RequestType.None;
			f_connectStatus = ConnectStatus.Ready;
		}

		//! フォーマット済み価格を価格に変換する
		private int FormattedPriceToPrice(string formattedPrice)
		{
		    // Keeps only digit characters, so "¥1,200" gives 1200 and "$0.99" gives "099", that is
		    // 99; a string with no digits makes int.Parse throw FormatException.
		    StringBuilder buf = new StringBuilder();
		    for( int i=0; i<formattedPrice.Length; i++ )
		    {
		        if( char.IsNumber( formattedPrice[i] ) )
		        {
		            buf.Append( formattedPrice[i] );
		        }
		    }
		    
		    return int.Parse( buf.ToString() );
		}

		//! 受信情報リスト変換
		private void GooglePurchaseToItemList(List<GooglePurchase> googlePurchaseList)
		{
			// A null list, as after Init with no success event, adds nothing and the request still
			// reports success.
			if (googlePurchaseList != null)
			{
				foreach (GooglePurchase googlePurchase in googlePurchaseList)
				{
					// Only purchases in the Purchased state are reported; other states are
					// skipped.
					if (googlePurchase.purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
					{
						ItemInfo itemInfo = new ItemInfo();
						itemInfo.productID = googlePurchase.productId;
						itemInfo.purchaseToken = googlePurchase.purchaseToken;
						itemInfo.signature = googlePurchase.signature;
						itemInfo.originalJson = googlePurchase.originalJson;
						f_itemInfoList.Add(itemInfo);
					}
				}
			}
		}

		//! リクエスト種類取得
		public RequestType GetProcessType()
		{
			return f_requestType;
		}

		//! 接続中か
		public bool IsConnect()
		{
			return f_connectStatus == ConnectStatus.Connect ? true : false;
		}

		// ! 成功したか
		public bool IsSuccess()
		{
			return f_success;
		}

		//! エラーコード取得
		public ErrorCode GetErrorCode()
		{
			return f_errorCode;
		}

		//! 課金アイテム情報リスト取得
		public List<ItemInfo> GetItemInfoList()
		{
			return f_itemInfoList;
		}

		//! コールバック登録
		public void SetEvent(ConnectStartedCallback onConnectStarted, ConnectEndedCallback onConnectFinished, ConnectErroredCallback onConnectErrored)
		{
			// Replaces all three callbacks at once; passing null for one turns that callback off.
			f_onConnectStarted	= onConnectStarted;
			f_onConnectEnded	= onConnectFinished;
			f_onConnectErrored	= onConnectErrored;
		}

		//! 受信データ保存
		private static void SaveReceiptData(ItemInfo itemInfo)
		{
		}

		//! 受信情報読込
		public static List<ItemInfo> LoadReceiptData()
		{
			return null;
		}

		//! コンテンツ削除
		public static void DeleteReceiptData(string transactionID)
		{
		}
	}
}
