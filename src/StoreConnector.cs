/*
 * Queues store requests (purchases, consumes, inventory and price queries) and runs them one at a
 * time against a Store child task, driven by a phase loop in OnUpdate. Public Connect overloads
 * register the caller's callbacks and append a RequestInfo to the queue. _Idle peeks at the queue
 * head, and Connect(RequestInfo) fires the start callback and issues the store call. The Store
 * callbacks then write the status and response straight into f_connectingRequestInfo. _Connect
 * waits for Success, Error or a frame-count timeout; it applies results through ReflectResponse to
 * shop data and the cached item lists, fires the finish or error callback, and only then removes
 * the request.
 */
using UnityEngine;
using System.Collections.Generic;


namespace Evlelia
{
	public class StoreConnector : Task
	{
		/// <summary>
		/// Passed to Store.Connect when the task awakes and whenever StoreConnect is called.
		/// </summary>
		const string STORE_PUBLIC_KEY = "YOUR_STORE_PUBLIC_KEY";
		
		/// <summary>
		/// Phase values read by OnUpdate: idle polls the queue, connect waits for the store result,
		/// and error reports a failure and returns to idle.
		/// </summary>
		const int PHASE_IDLE = 0;
		const int PHASE_CONNECT = 1;
		const int PHASE_ERROR = 2;
		
		/// <summary>
		/// Selects which registered callback PlayConnectEvent invokes.
		/// </summary>
		public enum CallBackType
		{
			Start,
			Finish,
			Error,
		}
		/// <summary>
		/// Used both for each request's progress and for the connector-wide last result in
		/// f_status; TimeOut is set by _Connect when its update counter runs out.
		/// </summary>
		public enum Status
		{
			Idle,
			Connecting,
			Success,
			Error,
			TimeOut,
		}
		/// <summary>
		/// InventoryGet, ConsumeItemGet and InventoryGetAll issue the same store call and differ
		/// only in which cached list ReflectResponse fills; RestoreAll issues no store call.
		/// </summary>
		public enum RequestType
		{
			None,
			Buy,
			Consume,
			InventoryGet,
			PriceGet,
			ConsumeItemGet,
			InventoryGetAll,
			RestoreAll,
		}
		
		public delegate void ConnectStartedCallback(RequestInfo requestInfo);
		public delegate void ConnectEndedCallback(ResponseInfo responseInfo);
		public delegate void ConnectErroredCallback(ResponseInfo responseInfo);
		
		/// <summary>
		/// One queued request; response and status are written by the Store callbacks while it is
		/// the request in progress. productID and transactionID are kept in CryptString wrappers
		/// and exposed as plain strings.
		/// </summary>
		public class RequestInfo
		{
			CryptString f_productID = new CryptString("");
			CryptString f_transactionID = new CryptString("");
			
			public RequestType requestType;
			public ResponseInfo response;
			public Status status;
			
			public string productID {
				get { return f_productID.value;	}
				set { f_productID.value = value; }
			}
			public string transactionID {
				get { return f_transactionID.value;	}
				set { f_transactionID.value = value; }
			}
		}
		/// <summary>
		/// errorCode is set only on the error path; productID is filled in by ReflectResponse for
		/// Buy and Consume.
		/// </summary>
		public class ResponseInfo
		{
			CryptString f_productID = new CryptString("");
			CryptString f_transactionID = new CryptString("");
			
			public RequestType requestType;
			public Store.ErrorCode errorCode;
			public List<Store.ItemInfo> itemInfos = new List<Store.ItemInfo>();
			
			public string productID {
				get { return f_productID.value;	}
				set { f_productID.value = value; }
			}
			public string transactionID {
				get { return f_transactionID.value;	}
				set { f_transactionID.value = value; }
			}

			/// <summary>
			/// Copies each field into a new ItemInfo so the response holds its own objects rather
			/// than the caller's; null entries are skipped.
			/// </summary>
			public void AddItemInfo(Store.ItemInfo itemInfo)
			{
				if(itemInfo != null) {
					Store.ItemInfo newItemInfo = new Store.ItemInfo();
					newItemInfo.productID = itemInfo.productID;
					newItemInfo.price = itemInfo.price;
					newItemInfo.formattedPrice = itemInfo.formattedPrice;
					newItemInfo.purchaseToken = itemInfo.purchaseToken;
					newItemInfo.signature = itemInfo.signature;
					newItemInfo.originalJson = itemInfo.originalJson;
					itemInfos.Add(newItemInfo);
				}
			}
		}
		
		Store f_store;
		Status f_status;
		/// <summary>
		/// The queue head currently being served; OnSotreConnectEnded and OnStoreConnectErrored
		/// write its status and response.
		/// </summary>
		RequestInfo f_connectingRequestInfo;
		/// <summary>
		/// A single set of callbacks shared by all queued requests; each public Connect call
		/// replaces them.
		/// </summary>
		ConnectStartedCallback f_onConnectStarted;
		ConnectEndedCallback f_onConnectEnded;
		ConnectErroredCallback f_onConnectErrored;
		/// <summary>
		/// Set by SetEvent when a callback is registered and cleared by PlayConnectEvent just
		/// before invoking one, so a handler that queues a follow-up request keeps its new
		/// callbacks.
		/// </summary>
		bool f_errorEventSetting = false;
		bool f_finishEventSetting = false;
		/// <summary>
		/// Updates spent in the connect phase for the current request; reset by every
		/// Connect(RequestInfo).
		/// </summary>
		int f_connectTime = 0;
		/// <summary>
		/// FIFO of pending requests; the one in progress stays at index 0 until it finishes or
		/// errors, which IsConnecting relies on.
		/// </summary>
		List<RequestInfo> f_requestInfos = new List<RequestInfo>();
		/// <summary>
		/// Caches rebuilt by ReflectResponse: restore holds non-consumable items from InventoryGet,
		/// consume holds consumable items from ConsumeItemGet, and inventory holds every item from
		/// InventoryGetAll.
		/// </summary>
		List<Store.ItemInfo> f_restoreItemInfoList = new List<Store.ItemInfo>();

		List<Store.ItemInfo> f_consumeItemInfoList = new List<Store.ItemInfo>();
		List<Store.ItemInfo> f_inventoryItemInfoList = new List<Store.ItemInfo>();

		/// <summary>
		/// Language recorded at the last successful store response; CheckNeedUpdated compares it
		/// with the current device language.
		/// </summary>
		SystemLanguage f_systemLanguage = SystemLanguage.Japanese;
		public StoreConnector()
		{
		}
		/// <summary>
		/// Creates the Store child task, routes its three callbacks into this connector and
		/// connects at once.
		/// </summary>
		public override void OnAwake()
		{
			SetName("StoreConnector");
			f_store = AddTask(typeof(Store)) as Store;
			f_store.SetEvent(new Store.ConnectStartedCallback(OnStoreConnectStarted), 
			                 new Store.ConnectEndedCallback(OnSotreConnectEnded),
			                 new Store.ConnectErroredCallback(OnStoreConnectErrored));
			StoreConnect();
		}
		public void StoreConnect()
		{
			f_store.Connect(StoreConnector.STORE_PUBLIC_KEY);
		}
		
		public override void OnUpdate()
		{
			base.OnUpdate();
					
			int phase = GetPhase();
			switch(phase)
			{
				case PHASE_IDLE:
					_Idle();
					break;
				case PHASE_CONNECT:
					_Connect();
					break;
				case PHASE_ERROR:
					_Error();
					break;
			}
		}
						
		/// <summary>
		/// Returns while GetPhaseTime() reports 0; otherwise starts the queue head without removing
		/// it, since removal happens only in _Connect or _Error.
		/// </summary>
		void _Idle()
		{
			if(GetPhaseTime() == 0) {
				return;
			}
			
			int idx = f_requestInfos.Count;
			if(idx > 0) {
				f_connectingRequestInfo = PeekRequestInfo();
				Connect(f_connectingRequestInfo);
				return;
			}
		}
		void _Connect()
		{
			int nextPhase = PHASE_IDLE;
			if(f_connectingRequestInfo.status == Status.Success)
			{
				// Results are applied and callbacks fired before removal, so IsConnecting still
				// reports true inside the finish callback.
				ReflectResponse(f_connectingRequestInfo);
				
				RemoveRequestInfo(f_connectingRequestInfo);
				nextPhase = PHASE_IDLE;
				SetPhase(nextPhase);
				return;				
			}
			else if(f_connectingRequestInfo.status == Status.Error || 
			        f_connectingRequestInfo.status == Status.TimeOut)
			{
				nextPhase = PHASE_ERROR;
				SetPhase(nextPhase);
				return;
			}
			
			//タイムアウト処理
			f_connectTime++;
			// Counts updates, not seconds: 2700 updates match the 45 sec note at 60 updates per
			// second. The TimeOut status is seen on the next update and routed to the error phase.
			if(f_connectTime > 2700) { //45sec
				f_connectTime = 0;
				f_connectingRequestInfo.status = Status.TimeOut;
			}
		}
		void _Error()
		{
			// Fires the error callback with the response field as it stands on the request, then
			// drops the request so the queue moves on.
			PlayConnectEvent(CallBackType.Error, null, f_connectingRequestInfo.response);
			RemoveRequestInfo(f_connectingRequestInfo);
			SetPhase(PHASE_IDLE);
		}
		
		/// <summary>
		/// Builds a one-entry list holding only the in-progress product ID, used to report a
		/// Consume as done without a store call.
		/// </summary>
		List<Store.ItemInfo> CreateDummyStoreItemInfoList()
		{
			List<Store.ItemInfo> list = new List<Store.ItemInfo>();
			Store.ItemInfo itemInfo = new Store.ItemInfo();
			itemInfo.productID = f_connectingRequestInfo.productID;
			list.Add(itemInfo);
			return list;
		}
		
		/// <summary>
		/// Marks the request Connecting, fires the start callback and issues the store call that
		/// matches its type; the phase moves to connect afterwards in every case.
		/// </summary>
		void Connect(RequestInfo requestInfo)
		{
			this.DebugPrint("Connect[" + requestInfo.requestType + "]");
			f_connectTime = 0;
			f_status = Status.Connecting;
			if(requestInfo != null) {
				requestInfo.status = Status.Connecting;
				
				PlayConnectEvent(CallBackType.Start, requestInfo);
				
				switch (requestInfo.requestType) {
				case RequestType.Buy:
					f_store.Request_Buy(requestInfo.productID, false);
					break;
				case RequestType.Consume:
				{
					List<ShopItemInfo> shopItemInfoList = Data.GetShopItemInfoList();
					ShopItemInfo shopItemInfo = shopItemInfoList.Find(
						c => c.productID.Equals(requestInfo.productID));
					// Only consumable shop items (salesNum <= 0) are consumed at the store. Any
					// other product, or one missing from the shop data, gets a dummy success at
					// once through OnSotreConnectEnded, so _Connect sees Success on its next
					// update.
					if(shopItemInfo != null && 
					   shopItemInfo.salesNum <= 0) {
						f_store.Request_Consume(requestInfo.productID);
					}
					else {
						List<Store.ItemInfo> itemInfoList = CreateDummyStoreItemInfoList();
						OnSotreConnectEnded(Store.RequestType.Consume, itemInfoList);
					}
					break;
				}
				case RequestType.InventoryGet:
					f_store.Request_InventoryGet();
					break;
				case RequestType.PriceGet:
				{
					string[] productIDs;
					List<ShopItemInfo>  shopItemInfoList = Data.GetShopItemInfoList();
					// Shop entry 0 is left out: with 5 entries, listSize is 4 and productIDs gets
					// the IDs of entries 1 to 4.
					int listSize = shopItemInfoList.Count - 1;
					productIDs = new string[listSize];
					for(int idx = 0; idx < listSize; idx++) {
						//今は課金しないアイテムは概価格取得の対象から外す
						productIDs[idx] = shopItemInfoList[idx+1].productID;
					}
					f_store.Request_PriceGet(productIDs);
					break;
				}
				case RequestType.ConsumeItemGet:
					f_store.Request_InventoryGet();
					break;
				case RequestType.InventoryGetAll:
					f_store.Request_InventoryGet();
					break;
				case RequestType.RestoreAll:
					// No store call is made, so the request stays Connecting until the update
					// counter turns it into a timeout error.
					break;
				}
			}
			SetPhase(PHASE_CONNECT, false);
		}
		/// <summary>
		/// Applies a successful response to shop data or the cached lists by request type, then
		/// fires the finish callback, so the callback already sees the updated state.
		/// </summary>
		void ReflectResponse(RequestInfo requestInfo)
		{
			ResponseInfo responseInfo = requestInfo.response;
			switch (requestInfo.requestType) {
			case RequestType.PriceGet:
			{List<ShopItemInfo>  shopItemInfoList = Data.GetShopItemInfoList();
				{int last = responseInfo.itemInfos.Count;
				for(int idx = 0; idx < last; idx++) {
						// Prices are matched to shop items by product ID; returned IDs that match
						// no shop item are ignored.
						ShopItemInfo item = shopItemInfoList.Find(c => c.productID.Equals(responseInfo.itemInfos[idx].productID));
						if(item != null) {
							item.price = responseInfo.itemInfos[idx].price;
							item.formattedPrice = responseInfo.itemInfos[idx].formattedPrice;
							if(!string.IsNullOrEmpty(item.formattedPrice)) {
								//独自のマッピング処理
								if(item.formattedPrice.IndexOf("￥") >= 0 ||
								   item.formattedPrice.IndexOf("¥") >= 0) {
									item.formattedPrice = item.formattedPrice.Replace("￥","¥");
									if(item.formattedPrice.IndexOf(",") >= 0) {
										item.formattedPrice = item.formattedPrice.Replace(",","");
									}
								}
							}
						}
					}
				}

				PlayConnectEvent(CallBackType.Finish, null, responseInfo);
				break;
			}
			case RequestType.Buy:
				// The product ID is set only when a finish callback is registered: the first
				// returned item's ID if there is one, otherwise the requested ID.
				if(f_onConnectEnded != null) {
					if(responseInfo.itemInfos != null && 
					   responseInfo.itemInfos.Count > 0) {
						responseInfo.productID = responseInfo.itemInfos[0].productID;
					}
					else {//Androidプライムの購入でダミーレスポンスを返すので、その対策
						responseInfo.productID = requestInfo.productID;
					}
				}
				PlayConnectEvent(CallBackType.Finish, null, responseInfo);
				break;
			case RequestType.Consume:
				// With no returned items, no finish callback fires. The consumed product is
				// dropped from the cached consume list; if it is not there, foundIdx stays -1 and
				// RemoveConsumeItemInfo ignores it.
				if(responseInfo.itemInfos.Count > 0) {
					responseInfo.productID = responseInfo.itemInfos[0].productID;
					int foundIdx = -1;
					for(int inventoryIdx = 0; inventoryIdx < f_consumeItemInfoList.Count; inventoryIdx++) {
						if(f_consumeItemInfoList[inventoryIdx].productID.Equals(responseInfo.itemInfos[0].productID)) {
							foundIdx = inventoryIdx;
							break;
						}
					}
					RemoveConsumeItemInfo(foundIdx);
					PlayConnectEvent(CallBackType.Finish, null, responseInfo);
				}
				break;
			case RequestType.InventoryGet:
				// Each list is cleared before refilling, so it reflects only the latest response;
				// the Add methods decide which items are kept by consumability.
				f_restoreItemInfoList.Clear();
				foreach(Store.ItemInfo itemInfo in responseInfo.itemInfos) {
					AddRestoreItemInfo(itemInfo);
				}
				PlayConnectEvent(CallBackType.Finish, null, responseInfo);
				break;
			case RequestType.ConsumeItemGet:
				f_consumeItemInfoList.Clear();
				foreach(Store.ItemInfo itemInfo in responseInfo.itemInfos) {
					AddConsumeItemInfo(itemInfo);
				}
				PlayConnectEvent(CallBackType.Finish, null, responseInfo);
				break;
			case RequestType.InventoryGetAll:
				f_inventoryItemInfoList.Clear();
				foreach(Store.ItemInfo itemInfo in responseInfo.itemInfos) {
					AddInventoryItemInfo(itemInfo);
				}
				PlayConnectEvent(CallBackType.Finish, null, responseInfo);
				break;
			}
		}
		
		
		
		/// <summary>
		/// An index of -1 appends to the end of the queue; any other value inserts at that
		/// position.
		/// </summary>
		void AddRequest(RequestType requestType, string productID, string transactionID = null, int index = -1)
		{
			RequestInfo requestInfo = new RequestInfo();
			requestInfo.requestType = requestType;
			requestInfo.productID = productID;
			requestInfo.transactionID = transactionID;
			if(index == -1) {
				PushRequestInfo(requestInfo);
			}
			else {
				InsertRequestInfo(requestInfo, index);
			}
		}
		/// <summary>
		/// True when any queued request, including the one in progress, has this type.
		/// </summary>
		bool ExistsRequestInfo(RequestType requestType)
		{
			return f_requestInfos.Find(c => c.requestType == requestType) != null ? true : false;
		}
		bool PushRequestInfo(RequestInfo requestInfo)
		{
			if(requestInfo != null)
			{
				// Null entries are purged on each queue change, keeping index 0 a real request
				// whenever Count > 0.
				f_requestInfos.RemoveAll(e => e == null);
				f_requestInfos.Add(requestInfo);
				return true;
			}
			return false;
		}
		bool InsertRequestInfo(RequestInfo requestInfo, int index)
		{
			if(requestInfo != null)
			{
				f_requestInfos.Insert(index, requestInfo);
				f_requestInfos.RemoveAll(e => e == null);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Removes and returns the head, or null on an empty queue; unlike PeekRequestInfo it
		/// changes the queue.
		/// </summary>
		RequestInfo PopRequestInfo()
		{
			if(f_requestInfos.Count > 0)
			{
				RequestInfo requestInfo = f_requestInfos[0];
				f_requestInfos.Remove(requestInfo);
				f_requestInfos.RemoveAll(e => e == null);
				return requestInfo;
			}
			return null;
		}
		RequestInfo PeekRequestInfo()
		{
			if(f_requestInfos.Count > 0)
			{
				RequestInfo requestInfo = f_requestInfos[0];
				return requestInfo;
			}
			return null;
		}
		void RemoveRequestInfo(RequestInfo requestInfo)
		{
			if(f_requestInfos.Count > 0)
			{
				// Removes by reference, so only that exact RequestInfo leaves the queue.
				f_requestInfos.Remove(requestInfo);
				f_requestInfos.RemoveAll(e => e == null);
			}
		}
		void OnStoreConnectStarted(Store.RequestType requestType)
		{
			
		}
		/// <summary>
		/// Called by the Store on success and directly by Connect for dummy Consume results; it
		/// always writes to the in-progress request whatever requestType says, replacing any
		/// earlier response.
		/// </summary>
		void OnSotreConnectEnded(Store.RequestType requestType, List<Store.ItemInfo> itemInfoList)
		{
			f_status = Status.Success;
			f_connectingRequestInfo.response = new ResponseInfo();
			f_connectingRequestInfo.status = Status.Success;
			f_connectingRequestInfo.response.requestType = f_connectingRequestInfo.requestType;
			this.DebugPrint("OnSotreConnectEnded[" + f_connectingRequestInfo.requestType + "]");
			if(itemInfoList != null)
			{					
				foreach(Store.ItemInfo itemInfo in itemInfoList)
				{
					f_connectingRequestInfo.response.AddItemInfo(itemInfo);
				}
			}
			
			// Stored so CheckNeedUpdated can detect a language change since the last successful
			// response.
			f_systemLanguage = Device.GetSystemLanguage();
		}
		/// <summary>
		/// Marks the in-progress request as Error with the store's code; _Connect moves to the
		/// error phase on its next update.
		/// </summary>
		void OnStoreConnectErrored(Store.RequestType requestType, Store.ErrorCode errorCode)
		{
			f_status = Status.Error;
			f_connectingRequestInfo.response = new ResponseInfo();
			f_connectingRequestInfo.status = Status.Error;
			f_connectingRequestInfo.response.errorCode = errorCode;
			f_connectingRequestInfo.response.requestType = f_connectingRequestInfo.requestType;
			this.DebugPrint("OnStoreConnectErrored[" + f_connectingRequestInfo.requestType + "]");
		}
		
		/// <summary>
		/// Start callbacks fire once and are then cleared. For Finish and Error the flags are reset
		/// before the call; if the handler calls a public Connect with the matching callback,
		/// SetEvent sets its flag again and the new callbacks survive, otherwise both end and error
		/// callbacks are cleared.
		/// </summary>
		void PlayConnectEvent(CallBackType callBackType, RequestInfo requestInfo, ResponseInfo responseInfo = null)
		{
			switch(callBackType) {
			case CallBackType.Start:
				if(f_onConnectStarted != null) {
					f_onConnectStarted(requestInfo);
					f_onConnectStarted = null;
				}
				break;
			case CallBackType.Finish:
				if(f_onConnectEnded != null) {
					f_finishEventSetting = false;
					f_errorEventSetting = false;
					f_onConnectEnded(responseInfo); 
					if(!f_finishEventSetting) {
						f_onConnectEnded = null;
						f_onConnectErrored = null;
					}
				}
				break;
			case CallBackType.Error:
				if(f_onConnectErrored != null) {
					f_finishEventSetting = false;
					f_errorEventSetting = false;
					f_onConnectErrored(responseInfo); 
					if(!f_errorEventSetting) {
						f_onConnectEnded = null;
						f_onConnectErrored = null;
					}
				}
				break;
			}
		}
		
		/// <summary>
		/// Replaces all three callbacks, even with null, so a Connect call without callbacks
		/// removes those registered for an earlier pending request.
		/// </summary>
		void SetEvent(ConnectStartedCallback onConnectStarted, ConnectEndedCallback onConnectEnded, ConnectErroredCallback onConnectErrored)
		{
			f_onConnectStarted = onConnectStarted;
			f_onConnectEnded = onConnectEnded;
			f_onConnectErrored = onConnectErrored;
			if(f_onConnectEnded != null) {
				f_finishEventSetting = true;
			}
			if(f_onConnectErrored != null) {
				f_errorEventSetting = true;
			}
		}

		/// <summary>
		/// Queues a request with an empty product ID, for types that need no product.
		/// </summary>
		public void Connect(RequestType requestType, 
		                    ConnectStartedCallback onConnectStarted = null,
		                    ConnectEndedCallback onConnectEnded = null,
		                    ConnectErroredCallback onConnectErrored = null)
		{
			SetEvent(onConnectStarted, onConnectEnded, onConnectErrored);
			AddRequest(requestType, "");
		}
		public void Connect(RequestType requestType, string productID,
		                    ConnectStartedCallback onConnectStarted = null,
		                    ConnectEndedCallback onConnectEnded = null,
		                    ConnectErroredCallback onConnectErrored = null)
		{
			SetEvent(onConnectStarted, onConnectEnded, onConnectErrored);
			AddRequest(requestType, productID);
		}
		/// <summary>
		/// Looks up the product ID in the shop data; if storeItemType is unknown, nothing is queued
		/// and the callbacks stay as they were.
		/// </summary>
		public void Connect(RequestType requestType, int storeItemType, 
		                    ConnectStartedCallback onConnectStarted = null,
		                    ConnectEndedCallback onConnectEnded = null,
		                    ConnectErroredCallback onConnectErrored = null)
		{
			ShopItemInfo shopItemInfo = Data.GetShopItemInfo(storeItemType);
			if(shopItemInfo != null) {
				Connect(requestType, shopItemInfo.productID, onConnectStarted, onConnectEnded, onConnectErrored);
			}
		}
		/// <summary>
		/// Copies the product and transaction IDs from an earlier response; a null response queues
		/// nothing.
		/// </summary>
		public void Connect(RequestType requestType, ResponseInfo responseInfo, 
		                    ConnectStartedCallback onConnectStarted = null,
		                    ConnectEndedCallback onConnectEnded = null,
		                    ConnectErroredCallback onConnectErrored = null)
		{
			if(responseInfo != null) {
				SetEvent(onConnectStarted, onConnectEnded, onConnectErrored);
				AddRequest(requestType, responseInfo.productID, responseInfo.transactionID);
			}
		}
		/// <summary>
		/// Uses the item's product ID with an empty transaction ID.
		/// </summary>
		public void Connect(RequestType requestType, Store.ItemInfo itemInfo, 
		                    ConnectStartedCallback onConnectStarted = null,
		                    ConnectEndedCallback onConnectEnded = null,
		                    ConnectErroredCallback onConnectErrored = null)
		{
			if(itemInfo != null) {
				SetEvent(onConnectStarted, onConnectEnded, onConnectErrored);
				string productID = itemInfo.productID;
				string transactionID = "";
				AddRequest(requestType, productID, transactionID);
			}
		}
		/// <summary>
		/// Disconnects the store and resets status and phase; the queue is left as is, so _Idle
		/// starts its head again later.
		/// </summary>
		public void Cancel()
		{
			f_store.Disconnect();
			f_status = Status.Idle;
			this.SetPhase(PHASE_IDLE);
		}
		/// <summary>
		/// True while any request is queued or in progress.
		/// </summary>
		public bool IsConnecting()
		{
			return f_requestInfos.Count > 0 ? true : false;
		}
		public Status GetStatus()
		{
			return f_status;
		}
		public bool IsSuccess()
		{
			return (f_status == Status.Success) ? true : false;
		}
		public bool IsError()
		{
			return (f_status == Status.Error) ? true : false;
		}
		public bool IsTimeOut()
		{
			return (f_status == Status.TimeOut) ? true : false;
		}
		
		
		
		
		//------消費アイテム------
		public List<Store.ItemInfo> GetConsumeItemInfoList()
		{
			return f_consumeItemInfoList;
		}
		/// <summary>
		/// Keeps only consumable items (salesNum &lt;= 0 in shop data), copied field by field.
		/// </summary>
		public void AddConsumeItemInfo(Store.ItemInfo itemInfo)
		{
			if(!IsConsumeItem(itemInfo.productID)) {
				return;
			}
			Store.ItemInfo newItemInfo = new Store.ItemInfo();
			newItemInfo.productID = itemInfo.productID;
			newItemInfo.price = itemInfo.price;
			newItemInfo.formattedPrice = itemInfo.formattedPrice;
			newItemInfo.purchaseToken = itemInfo.purchaseToken;
			newItemInfo.signature = itemInfo.signature;
			newItemInfo.originalJson = itemInfo.originalJson;
			f_consumeItemInfoList.Add(newItemInfo);
		}
		/// <summary>
		/// Out-of-range indexes, including -1, are ignored; the default of 0 drops the oldest
		/// cached item.
		/// </summary>
		public void RemoveConsumeItemInfo(int index = 0)
		{
			if(index >= 0 && index < f_consumeItemInfoList.Count) {
				Store.ItemInfo item = f_consumeItemInfoList[index];
				f_consumeItemInfoList.Remove(item);
				f_consumeItemInfoList.RemoveAll(e => e == null);
			}
		}
		//------リストア------
		public List<Store.ItemInfo> GetRestoreItemInfoList()
		{
			return f_restoreItemInfoList;
		}
		public void AddRestoreItemInfo(Store.ItemInfo itemInfo)
		{
			// The inverse filter of AddConsumeItemInfo: consumable items are skipped, and products
			// missing from the shop data count as non-consumable and are kept.
			if(IsConsumeItem(itemInfo.productID)) {
				return;
			}
			Store.ItemInfo newItemInfo = new Store.ItemInfo();
			newItemInfo.productID = itemInfo.productID;
			newItemInfo.price = itemInfo.price;
			newItemInfo.formattedPrice = itemInfo.formattedPrice;
			newItemInfo.purchaseToken = itemInfo.purchaseToken;
			newItemInfo.signature = itemInfo.signature;
			newItemInfo.originalJson = itemInfo.originalJson;
			f_restoreItemInfoList.Add(newItemInfo);
		}
		//------消費アイテムだろうと２回以上買えないアイテムだろうと全てのアイテム情報が必要な時------
		public List<Store.ItemInfo> GetInventoryItemInfoList()
		{
			return f_inventoryItemInfoList;
		}
		public void AddInventoryItemInfo(Store.ItemInfo itemInfo)
		{
			// Adds every item whatever its consumability.
			Store.ItemInfo newItemInfo = new Store.ItemInfo();
			newItemInfo.productID = itemInfo.productID;
			newItemInfo.price = itemInfo.price;
			newItemInfo.formattedPrice = itemInfo.formattedPrice;
			newItemInfo.purchaseToken = itemInfo.purchaseToken;
			newItemInfo.signature = itemInfo.signature;
			newItemInfo.originalJson = itemInfo.originalJson;
			f_inventoryItemInfoList.Add(newItemInfo);
		}
		/// <summary>
		/// Consumable means the shop entry's salesNum is 0 or less; an unknown product ID returns
		/// false.
		/// </summary>
		public bool IsConsumeItem(string productID)
		{
			List<ShopItemInfo>  shopItemInfoList = Data.GetShopItemInfoList();
			ShopItemInfo shopItemInfo = shopItemInfoList.Find(
					c => c.productID.Equals(productID));
			if(shopItemInfo != null) {
				return shopItemInfo.salesNum <= 0 ? true : false;
			}
			return false;
		}
		/// <summary>
		/// Returns true when any shop item other than product ID "0" still lacks a formatted price,
		/// or when the device language differs from the one recorded at the last success.
		/// </summary>
		public bool CheckNeedUpdated()
		{
			List<ShopItemInfo>  shopItemInfoList = Data.GetShopItemInfoList();
			foreach(ShopItemInfo shopItemInfo in shopItemInfoList) {
				if(string.IsNullOrEmpty(shopItemInfo.formattedPrice) && !shopItemInfo.productID.Equals("0")) {
					return true;
				}
			}
			if(f_systemLanguage != Device.GetSystemLanguage()) {
				return true;
			}
			return false;
		}
	}
}
