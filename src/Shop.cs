/*
 * Runs an in-game shop screen as a per-frame phase machine. OnStart begins at the price fetch,
 * after which the shop loads its layout, opens, and moves between shelf selection, paging and
 * purchase dialogs until the close phase calls Exit. Shelves and the two banners are redrawn from
 * the shop item table and the player's purchase flags on each page update. A purchase runs as a
 * chain of store connector requests whose results come back through OnConnectEnded, which records
 * purchases in play data and sets the flags that _Purchase and _PurchaseComplete read. If
 * SetShopItemType is called before the open phase, the shop skips the shelves and goes straight to
 * that item's confirmation.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Evlelia {
	/// <summary>
	/// ショップ
	/// </summary>
	public class Shop : Task {
		/// <summary>
		/// 定数
		/// </summary>
		private const int BANNER_NUM = 2;							//バナー総数
		private const int SHELF_PER_PAGE = 6;                       //商品棚数/1ページ
		/// <summary>
		/// 6 shelves per page times 5 pages gives 30 shelves, numbered 0 to 29; banner items use
		/// the shelf numbers after that range.
		/// </summary>
		private const int SHELF_NUM = SHELF_PER_PAGE * (int)Page.Num;   //商品棚総数
		/// <summary>
		/// Banner shelf numbers are 30 plus the banner index, so Banner_1 maps to 30 and Banner_2
		/// to 31, the same values UpdateBanner searches for.
		/// </summary>
		private const int SHELF_BIGINNER_SET = 30;					//初心者セットの棚番号
		private const int SHELF_SPECIAL_SET = 31;					//特別セットの棚番号

		/// <summary>
		/// フェーズ
		/// </summary>
		private const int PHASE_RESOURCE_LOAD		= 0;
		private const int PHASE_OPEN				= 1;
		private const int PHASE_ANDROID_WARNING	= 2;
		private const int PHASE_MENU_SELECT			= 3;
		private const int PHASE_PAGE_CHANGE			= 4;
		private const int PHASE_PURCHASE_CONFIRM	= 5;
		private const int PHASE_PURCHASE			= 6;
		private const int PHASE_PURCHASE_ERROR		= 7;
		private const int PHASE_PURCHASE_COMPLETE	= 8;
		private const int PHASE_BANNER_DETAIL		= 9;
		private const int PHASE_WARNING				= 10;
		private const int PHASE_CLOSE				= 11;
 		private const int PHASE_POST_FULL_ERROR		= 12;
 		private const int PHASE_PRICE_GET			= 13;
 		private const int PHASE_RESTORED_NOTICE		= 14;
  		private const int PHASE_SET_ITEM_CONFIRM	= 15;

		/// <summary>
		/// 列挙型
		/// </summary>
		public enum Page {
			/// <summary>
			/// Page values index TableNames, PageNames and f_pagePositions, and Num is used as the
			/// page count.
			/// </summary>
			A,
			B,
			C,
			D,
			E,
			Num,
		}

		/// <summary>
		/// Values from Close to Banner_2 index ButtonNames, so ShopItem_01 is 3 and shelf n is
		/// button n + 3; Num is 35, the count _MenuSelect scans.
		/// </summary>
		public enum Button {
			None		= -1,
			Close		= 0,
			Prev		= 1,
			Next		= 2,
			ShopItem_01,
			ShopItem_02,
			ShopItem_03,
			ShopItem_04,
			ShopItem_05,
			ShopItem_06,
			ShopItem_07,
			ShopItem_08,
			ShopItem_09,
			ShopItem_10,
			ShopItem_11,
			ShopItem_12,
			ShopItem_13,
			ShopItem_14,
			ShopItem_15,
			ShopItem_16,
			ShopItem_17,
			ShopItem_18,
			ShopItem_19,
			ShopItem_20,
			ShopItem_21,
			ShopItem_22,
			ShopItem_23,
			ShopItem_24,
			ShopItem_25,
			ShopItem_26,
			ShopItem_27,
			ShopItem_28,
			ShopItem_29,
			ShopItem_30,
			Banner_1,
			Banner_2,
			Num,
		};

		/// <summary>
		/// Must keep the same order as Button, with one name for each value from Close to Banner_2.
		/// </summary>
		private static string[] ButtonNames = {
			"button_close",
			"button_prev",
			"button_next",
			"button_product_00",
			"button_product_01",
			"button_product_02",
			"button_product_03",
			"button_product_04",
			"button_product_05",
			"button_product_06",
			"button_product_07",
			"button_product_08",
			"button_product_09",
			"button_product_10",
			"button_product_11",
			"button_product_12",
			"button_product_13",
			"button_product_14",
			"button_product_15",
			"button_product_16",
			"button_product_17",
			"button_product_18",
			"button_product_19",
			"button_product_20",
			"button_product_21",
			"button_product_22",
			"button_product_23",
			"button_product_24",
			"button_product_25",
			"button_product_26",
			"button_product_27",
			"button_product_28",
			"button_product_29",
			"button_banner_1",
			"button_banner_2",
		};

		/// <summary>
		/// One table object per page; UpdatePage shifts them sideways to scroll between pages.
		/// </summary>
		private static string[] TableNames = {
			"table_1",
			"table_2",
			"table_3",
			"table_4",
			"table_5",
		};

		private static string[] PageNames = {
			"page_1",
			"page_2",
			"page_3",
			"page_4",
			"page_5",
		};

		/// <summary>
		/// Digit sprites indexed by digit value; this set draws shelf item counts and Number2Names
		/// draws banner prices.
		/// </summary>
		private static string[] Number1Names = {
			"number_1_0",
			"number_1_1",
			"number_1_2",
			"number_1_3",
			"number_1_4",
			"number_1_5",
			"number_1_6",
			"number_1_7",
			"number_1_8",
			"number_1_9",
		};

		private static string[] Number2Names = {
			"number_2_0",
			"number_2_1",
			"number_2_2",
			"number_2_3",
			"number_2_4",
			"number_2_5",
			"number_2_6",
			"number_2_7",
			"number_2_8",
			"number_2_9",
		};

		/// <summary>
		/// Indexed by shelf number 0 to 29; it holds the same product names as ButtonNames without
		/// the first three entries.
		/// </summary>
		private static string[] ShelfButtonNames = {
			"button_product_00",
			"button_product_01",
			"button_product_02",
			"button_product_03",
			"button_product_04",
			"button_product_05",
			"button_product_06",
			"button_product_07",
			"button_product_08",
			"button_product_09",
			"button_product_10",
			"button_product_11",
			"button_product_12",
			"button_product_13",
			"button_product_14",
			"button_product_15",
			"button_product_16",
			"button_product_17",
			"button_product_18",
			"button_product_19",
			"button_product_20",
			"button_product_21",
			"button_product_22",
			"button_product_23",
			"button_product_24",
			"button_product_25",
			"button_product_26",
			"button_product_27",
			"button_product_28",
			"button_product_29",
		};

		private static string[] BannerButtonNames = {
			"button_banner_1",
			"button_banner_2",
		};

		/// <summary>
		/// メンバ変数
		/// </summary>
		private MenuSprite f_sprite;				//スプライト

		/// <summary>
		/// Each table's position as loaded, the base that UpdatePage offsets by the current page's
		/// scroll.
		/// </summary>
		private Vector3[] f_pagePositions = new Vector3[(int)Page.Num];
		private Page f_currentPage;

		/// <summary>
		/// Rewritten every frame in _MenuSelect; _BannerDetail reads the last value, and anything
		/// other than Banner_1 selects its second text.
		/// </summary>
		private Button f_selectedButton = Button.None;

		/// <summary>
		/// -1 means no shelf chosen; 0 to 29 are page shelves and 30 or 31 the banners. A value set
		/// before the open phase makes the shop jump straight to that item.
		/// </summary>
		private int f_shelfNo			= -1;
		/// <summary>
		/// Item type of the shelf under confirmation, looked up in _PurchaseConfirm and used by the
		/// rest of the purchase.
		/// </summary>
		private int f_shopItemType;
		private int f_purchasedShopItemCategory;

		/// <summary>
		/// Set number that GetPurchasedItemSetNo found in the store inventory, or -1 when none was
		/// found.
		/// </summary>
		private int f_purchasedItemSetNo = -1;
		/// <summary>
		/// Candidate set item numbers built when a purchase starts, sorted ascending before use.
		/// </summary>
		private List<int> f_setItemNos = new List<int>();

		/// <summary>
		/// Set in _Open when a shelf was preset; it skips the fades and makes the back and finish
		/// paths close the shop instead of returning to the menu.
		/// </summary>
		private bool f_directJumped;
		private bool f_typeWriterShown;
		/// <summary>
		/// Captured once in OnAwake, so _PurchaseComplete can tell that ad removal was bought
		/// during this visit.
		/// </summary>
		private bool f_adRemoved;

		/// <summary>
		/// Set by the store callbacks and read by _Purchase and _PurchaseComplete to pick the next
		/// phase and message; _Purchase clears all four on its first frame.
		/// </summary>
		private bool f_itemConsumed;
		private bool f_purchasedItem;
		private bool f_restoredItem;
		private bool f_connectEnded;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Shop() {
		}

		/// <summary>
		/// 開始
		/// </summary>
		public override void OnAwake() {
			SetName("Shop");
			SetPauseGroup(PauseGroup.E);

			CreateSprite();

			// Snapshot of the ad removal purchase before any purchase in this shop.
			f_adRemoved = Work.playData.shopItemPurchaseds[Define.SHOP_ITEM_TYPE_AD_REMOVE];
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public override void OnStart() {
			// Price fetch runs first; resources are loaded only after it finishes or is skipped.
			SetPhase(PHASE_PRICE_GET);
		}

		/// <summary>
		/// 更新
		/// </summary>
		public override void OnUpdate() {
			// Each handler does its setup on the first frame of its phase (phase time 0 or a null
			// dialog) and polls on later frames.
			switch(GetPhase()) {
			case PHASE_RESOURCE_LOAD:
				_ResourceLoad();
				break;
			case PHASE_OPEN:
				_Open();
				break;
			case PHASE_ANDROID_WARNING:
				_AndroidWarning();
				break;
			case PHASE_MENU_SELECT:
				_MenuSelect();
				break;
			case PHASE_PAGE_CHANGE:
				_PageChange();
				break;
			case PHASE_PURCHASE_CONFIRM:
				_PurchaseConfirm();
				break;
			case PHASE_PURCHASE:
				_Purchase();
				break;
			case PHASE_PURCHASE_ERROR:
				_PurchaseError();
				break;
			case PHASE_PURCHASE_COMPLETE:
				_PurchaseComplete();
				break;
			case PHASE_BANNER_DETAIL:
				_BannerDetail();
				break;
			case PHASE_WARNING:
				_Warning();
				break;
			case PHASE_CLOSE:
				_Close();
				break;
			case PHASE_POST_FULL_ERROR:
				_PostFullError();
				break;
			case PHASE_PRICE_GET:
				_PriceGet();
				break;
			case PHASE_RESTORED_NOTICE:
				_RestoredNotice();
				break;
			case PHASE_SET_ITEM_CONFIRM:
				_SetItemConfirm();
				break;
			}
		}

		/// <summary>
		/// 破棄
		/// </summary>
		public override void OnDestroy() {
			DeleteSprite();
		}

		/// <summary>
		/// スプライト作成
		/// </summary>
		protected void CreateSprite() {
			// Guarded so a second call does not add another sprite; DeleteSprite nulls the field
			// so a later call would create a fresh one.
			if(f_sprite == null) {
				f_sprite = graphic.AddSprite(typeof(MenuSprite), null) as MenuSprite;
				f_sprite.SetName("Shop_sprite");
				f_sprite.SetRenderTarget(10, true);
				f_sprite.SetTextFilterMode(MenuSprite.TextFilterMode.Point);
				f_sprite.SetPosition(0, 0, -2000);
				// Stays hidden until _Open shows it; on a direct jump it is never shown.
				f_sprite.Hide();
			}
		}

		/// <summary>
		/// スプライト削除
		/// </summary>
		protected void DeleteSprite() {
			if(f_sprite != null) {
				graphic.RemoveSprite(f_sprite);
				f_sprite = null;
			}
		}

		/// <summary>
		/// 価格の取得
		/// </summary>
		private void _PriceGet() {
			// On the first frame asks the connector whether prices need a refresh; if not, goes
			// straight to resource loading without connecting.
			if(GetPhaseTime() == 0) {
				if(Work.storeConnector.CheckNeedUpdated()) {
					Connect(StoreConnector.RequestType.PriceGet);
					Work.connectingIcon.Show();
				} else {
					SetPhase(PHASE_RESOURCE_LOAD);
				}
			} else {
				// Both outcomes of the fetch proceed to resource loading, so a failed price fetch
				// does not stop the shop from opening.
				if(!Work.storeConnector.IsConnecting()) {
					Work.connectingIcon.Hide();
					if(Work.storeConnector.IsSuccess()) {
						SetPhase(PHASE_RESOURCE_LOAD);
					}
					else {
						SetPhase(PHASE_RESOURCE_LOAD);
					}
				}
			}
		}

		/// <summary>
		/// Shown when the inventory check found a set the store already holds for the player; the
		/// text number is chosen from f_purchasedItemSetNo, and a value matching none of the four
		/// leaves it at 0.
		/// </summary>
		private void _RestoredNotice() {
			if(GetPhaseTime() == 0) {
				f_sprite.DisableButton();

				sound.effect.Play(Define.SE_JOY, false, 0f);

				int textNo = 0;
				Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
				if(f_purchasedItemSetNo == Define.SHOP_ITEM_TYPE_BIGINNER_SET) {
					textNo = 2130;
				}
				else if(f_purchasedItemSetNo == Define.SHOP_ITEM_TYPE_SPECIAL_SET) {
					textNo = 2120;
				}
				else if(f_purchasedItemSetNo == Define.SHOP_ITEM_TYPE_SAVE_POINT_PACK) {
					textNo = 2140;
				}
				else if(f_purchasedItemSetNo == 10) {
					textNo = 2145;
				}
				Work.okDialog.SetMessage(Data.GetText(textNo));
				Work.okDialog.Open(Define.LAYER_UI);
			}
			else if(Work.okDialog.IsMenuDecided()) {
				if(Work.okDialog.IsOpened()) {
					Work.okDialog.Close();
				}
				else if(Work.okDialog.IsClosed()) {
					Work.okDialog.Exit();
					Work.okDialog = null;

					// Points f_shelfNo at the restored set and records it with SavePlayData(true),
					// which also clears that set's consuming-flag bit.
					if(f_purchasedItemSetNo != -1) {
						SetShopItemType(f_purchasedItemSetNo);
						SavePlayData(true);
					}

					// f_restoredItem is still true here, so _PurchaseComplete picks the restore
					// message.
					SetPhase(PHASE_PURCHASE_COMPLETE);
				}
			}
		}

		/// <summary>
		/// Second confirmation for the two set items; Yes continues to the purchase, No returns to
		/// the menu even on a direct jump.
		/// </summary>
		private void _SetItemConfirm() {
			if(GetPhaseTime() == 0) {
				f_sprite.DisableButton();

				sound.effect.Play(Define.SE_QUESTION, false, 0f);

				/// 購入確認ダイアログの作成
				Work.yesNoDialog = AddTask(typeof(YesNoDialog)) as YesNoDialog;
				Work.yesNoDialog.SetPauseGroup(GetPauseGroup());
				// The beginner set uses one text and every other item type, in practice the
				// special set, uses the other.
				Work.yesNoDialog.SetMessage(Data.GetText(f_shopItemType == Define.SHOP_ITEM_TYPE_BIGINNER_SET ? 2100 : 2110));
				Work.yesNoDialog.Open(Define.LAYER_UI);
			}
			else {
				// IsMenuDecided stays true across frames: the first decided frame closes the
				// dialog and a later frame, once it is closed, reads the choice.
				if(Work.yesNoDialog.IsMenuDecided()) {
					if(Work.yesNoDialog.IsOpened()) {
						Work.yesNoDialog.Close();
					}
					else if(Work.yesNoDialog.IsClosed()) {
						switch(Work.yesNoDialog.GetSelectedMenu()) {
						case Dialog.Menu.Yes:
							SetPhase(PHASE_PURCHASE);
							break;
						case Dialog.Menu.No:
							SetPhase(PHASE_MENU_SELECT);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// リソースロード
		/// </summary>
		private void _ResourceLoad() {
			if(GetPhaseTime() == 0) {
				// Loads the shop layout and the product confirmation dialog prefab, then waits
				// until the loader is idle.
				resourceLoader.LoadRsPrefab("MenuPrefabs/Subs/sub_shop");

				/// 購入確認ダイアログのリソースロード
				resourceLoader.LoadRsPrefab("MenuPrefabs/Dialogs/productconfirm_dialog");
			}
			else if(!resourceLoader.IsLoading()) {
				f_sprite.SetData("MenuPrefabs/Subs/sub_shop");

				f_sprite.PlayAnimation(Data.ANM_WAIT, true);

				// Scales the base to the screen size times the display scale.
				f_sprite.SetScale(Screen.width * display.GetScreenScale(),
								  Screen.height * display.GetScreenScale(),
								  1,
								  "base");

				// Records table positions before any scroll, since UpdatePage offsets from these
				// values every time.
				for(int i = 0 ; i < (int)Page.Num ; i++) {
					f_pagePositions[i] = f_sprite.GetPosition(TableNames[i]);
				}

				// Hides the cursor on the first two tables; UpdatePage later hides it on all
				// tables.
				f_sprite.Hide(Data.ANM_CURSOR, TableNames[(int)Page.A]);
				f_sprite.Hide(Data.ANM_CURSOR, TableNames[(int)Page.B]);

				// The first UpdatePage sets each shelf's enabled state, MovePage reads those
				// states to pick the first page with something for sale, and the second UpdatePage
				// scrolls to that page.
				UpdatePage();
				MovePage();
				UpdatePage();

				SetPhase(PHASE_OPEN);
			}
		}

		/// <summary>
		/// 開く
		/// </summary>
		private void _Open() {
			if(GetPhaseTime() == 0) {
				// A preset shelf marks a direct jump, which leaves the sprite hidden and starts no
				// fade.
				if(f_shelfNo != -1) {
					f_directJumped = true;
				}

				if(!f_directJumped) {
					f_sprite.Show();
					Work.transition.FadeIn(5);
				}
			}
 
			// With no fade started on a direct jump, this waits only on a transition that is
			// already playing.
			if(!Work.transition.IsPlaying()) {
				if(f_directJumped) {
					SetPhase(PHASE_PURCHASE_CONFIRM);
				}
				else {
					SetPhase(PHASE_ANDROID_WARNING);
				}
			}
		}

		/// <summary>
		/// Shows a warning dialog on every normal open before the menu becomes usable.
		/// </summary>
		private void _AndroidWarning() {
			if(GetPhaseTime() == 0) {
				sound.effect.Play(Define.SE_QUESTION, false, 0f);

				/// ダイアログ作成
				Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
				Work.okDialog.SetMessage(Data.GetText(2070));
				Work.okDialog.Open(Define.LAYER_UI);
			}
			else if(Work.okDialog.IsMenuDecided()) {
				/// ダイアログ開閉設定
				if(Work.okDialog.IsOpened()) {
					Work.okDialog.Close();
				}
				else if(Work.okDialog.IsClosed()) {
					Work.okDialog.Exit();
					Work.okDialog = null;
					SetPhase(PHASE_MENU_SELECT);
				}
			}
		}

		/// <summary>
		/// メニュー選択
		/// </summary>
		private void _MenuSelect() {
			if(GetPhaseTime() == 0) {
				// Buttons are re-enabled and shelves redrawn on entry, since the dialog phases
				// disable buttons and a purchase can change what is for sale.
				f_sprite.EnableButton();
				UpdatePage();
			}

			// Reset each frame; the decided button with the lowest index wins.
			f_selectedButton = Button.None;
			for(int i = 0 ; i < (int)Button.Num ; i++) {
				if(f_sprite.GetButtonStatus(ButtonNames[i]) == MenuSprite.ButtonStatus.Decided) {
					f_selectedButton = (Button)i;
					break;
				}
			}
			switch(f_selectedButton) {
			case Button.Close:
				sound.effect.Play(Define.SE_CANCEL, false, 0f);
				SetPhase(PHASE_CLOSE);
				break;
			case Button.Prev: {
					sound.effect.Play(Define.SE_PAGE, false, 0f);

					// Prev on page A and Next on page E leave the page unchanged but still pass
					// through the page change phase.
					int pageIndex = (int)f_currentPage;
					if(pageIndex > 0) {
						pageIndex--;
					}
					f_currentPage = (Page)pageIndex;
					SetPhase(PHASE_PAGE_CHANGE);
				}
				break;
			case Button.Next: {
					sound.effect.Play(Define.SE_PAGE, false, 0f);

					int pageIndex = (int)f_currentPage;
					if(pageIndex < (int)Page.E) {
						pageIndex++;
					}
					f_currentPage = (Page)pageIndex;
					SetPhase(PHASE_PAGE_CHANGE);
				}
				break;
			case Button.ShopItem_01:
			case Button.ShopItem_02:
			case Button.ShopItem_03:
			case Button.ShopItem_04:
			case Button.ShopItem_05:
			case Button.ShopItem_06:
			case Button.ShopItem_07:
			case Button.ShopItem_08:
			case Button.ShopItem_09:
			case Button.ShopItem_10:
			case Button.ShopItem_11:
			case Button.ShopItem_12:
			case Button.ShopItem_13:
			case Button.ShopItem_14:
			case Button.ShopItem_15:
			case Button.ShopItem_16:
			case Button.ShopItem_17:
			case Button.ShopItem_18:
			case Button.ShopItem_19:
			case Button.ShopItem_20:
			case Button.ShopItem_21:
			case Button.ShopItem_22:
			case Button.ShopItem_23:
			case Button.ShopItem_24:
			case Button.ShopItem_25:
			case Button.ShopItem_26:
			case Button.ShopItem_27:
			case Button.ShopItem_28:
			case Button.ShopItem_29:
			case Button.ShopItem_30: {
					sound.effect.Play(Define.SE_DECISION, false, 0f);

					// Converts the button to a shelf number, e.g. ShopItem_05 (7) minus
					// ShopItem_01 (3) gives shelf 4 on page A.
					int shelfNo = (int)f_selectedButton - (int)Button.ShopItem_01;
					f_shelfNo = shelfNo;

					SetPhase(PHASE_PURCHASE_CONFIRM);
				}
				break;
			case Button.Banner_1:
				sound.effect.Play(Define.SE_DECISION, false, 0f);

				// Banners use shelf 30 or 31; if any non-consumed or function item in the set was
				// already bought, a warning with that count comes before the confirmation.
				f_shelfNo = SHELF_BIGINNER_SET;
				if(CountPurchasedItemForSet(Define.SHOP_ITEM_TYPE_BIGINNER_SET) > 0) {
					SetPhase(PHASE_WARNING);
				}
				else {
					SetPhase(PHASE_PURCHASE_CONFIRM);
				}
				break;
			case Button.Banner_2:
				sound.effect.Play(Define.SE_DECISION, false, 0f);

				f_shelfNo = SHELF_SPECIAL_SET;
				if(CountPurchasedItemForSet(Define.SHOP_ITEM_TYPE_SPECIAL_SET) > 0) {
					SetPhase(PHASE_WARNING);
				}
				else {
					SetPhase(PHASE_PURCHASE_CONFIRM);
				}
				break;
			}
		}

		/// <summary>
		/// ページ変更
		/// </summary>
		private void _PageChange() {
			if(GetPhaseTime() == 0) {
				// Starts a 10-unit spring scroll, and the phase returns to the menu at the same
				// phase time of 10.
				UpdatePage(10);
			}

			if(GetPhaseTime() == 10) {
				SetPhase(PHASE_MENU_SELECT);
			}
		}

		private void UpdateCursor() {
			// Indexes ShelfButtonNames, so f_shelfNo must be 0 to 29 here, not a banner number.
			Vector3 cursorPos = f_sprite.GetPosition(ShelfButtonNames[f_shelfNo]);
			f_sprite.SetPosition(cursorPos, Data.ANM_CURSOR);
			f_sprite.Show(Data.ANM_CURSOR);
		}

		/// <summary>
		/// 購入確認
		/// </summary>
		private void _PurchaseConfirm() {
			// A null dialog marks the first frame, so returning from _BannerDetail with the dialog
			// still alive resumes waiting instead of opening another one.
			if(Work.shopItemPurchaseDialog == null) {
				if(f_directJumped) {
					sound.effect.Play(Define.SE_QUESTION, false, 0f);
				}

				f_sprite.DisableButton();

				/// 棚番号からショップアイテム種類を探す
				ShopItemInfo shopItemInfo = Data.GetShopItemInfoList().Find(c => c.shelfNo == f_shelfNo);

				// The shelf's item type is taken from the item table entry whose shelfNo matches.
				f_shopItemType = shopItemInfo.no;
				Work.shopItemPurchaseDialog = AddTask(typeof(ShopItemPurchaseDialog)) as ShopItemPurchaseDialog;
				Work.shopItemPurchaseDialog.SetShopItemNo(f_shopItemType);
				Work.shopItemPurchaseDialog.Open(Define.LAYER_UI);
			}
			else {
				if(Work.shopItemPurchaseDialog.IsMenuDecided()) {
					// Menu.A is checked before the open and closed states, so the banner detail
					// opens while this dialog stays open; _BannerDetail resets the choice and
					// comes back.
					if(Work.shopItemPurchaseDialog.GetSelectedMenu() == Dialog.Menu.A) {
						SetPhase(PHASE_BANNER_DETAIL);
					}
					else if(Work.shopItemPurchaseDialog.IsOpened()) {
						Work.shopItemPurchaseDialog.Close();
					}
					else if(Work.shopItemPurchaseDialog.IsClosed()) {
						switch(Work.shopItemPurchaseDialog.GetSelectedMenu()) {
						case Dialog.Menu.Yes:
							// Post capacity is checked first; set items then need a second
							// confirmation, and other items go straight to the purchase.
							if(CanPost(f_shopItemType)) {
								if(f_shopItemType == Define.SHOP_ITEM_TYPE_BIGINNER_SET ||
								   f_shopItemType == Define.SHOP_ITEM_TYPE_SPECIAL_SET) {
									SetPhase(PHASE_SET_ITEM_CONFIRM);
								}
								else {
									SetPhase(PHASE_PURCHASE);
								}
							}
							else {
								SetPhase(PHASE_POST_FULL_ERROR);
							}
							break;
						case Dialog.Menu.No:
							if(f_directJumped) {
								SetPhase(PHASE_CLOSE);
							}
							else {
								SetPhase(PHASE_MENU_SELECT);
							}
							break;
						}

						// The dialog is exited after either choice, once the next phase has been
						// set above.
						Work.shopItemPurchaseDialog.Exit();
						Work.shopItemPurchaseDialog = null;
					}
				}
			}
		}

		/// <summary>
		/// 購入処理
		/// </summary>
		private void _Purchase() {
			if(GetPhaseTime() == 0) {
 				// Cleared before connecting because the store callbacks set these flags during the
 				// request chain.
 				f_restoredItem				= false;
 				f_itemConsumed				= false;
 				f_purchasedItem				= false;
 				f_connectEnded				= false;

				/// 購入情報の送信
				Work.guaSendPurchasedShopItem(f_shopItemType);

				/// 特定セット品リストの設定
 				f_setItemNos.Clear();
 				ShopItemInfo curShopItemInfo = 
 					Data.GetShopItemInfoList().Find(c => c.no == f_shopItemType);
				if(curShopItemInfo != null) {
					if(f_shopItemType == 11) {
 						if(!Work.playData.shopItemPurchaseds[Define.SHOP_ITEM_TYPE_SPECIAL_SET])
 							f_setItemNos.Add(Define.SHOP_ITEM_TYPE_SPECIAL_SET);
 						if(!Work.playData.shopItemPurchaseds[10])
 							f_setItemNos.Add(10);
 					}
 					else {
	 					if(f_shopItemType == Define.SHOP_ITEM_TYPE_INK_RIBBON_INFINITE ||
	 					   f_shopItemType == Define.SHOP_ITEM_TYPE_ITEM_BAG_SIZE_UP_X3 ||
	 					   f_shopItemType == Define.SHOP_ITEM_TYPE_HAMMER_POWER_UP ||
	 					   f_shopItemType == Define.SHOP_ITEM_TYPE_CONTINUE_1 ||
	 					   f_shopItemType == Define.SHOP_ITEM_TYPE_BIGINNER_SET) {
	 						if(!Work.playData.shopItemPurchaseds[Define.SHOP_ITEM_TYPE_SPECIAL_SET])
	 							f_setItemNos.Add(Define.SHOP_ITEM_TYPE_SPECIAL_SET);
	 					}
	 					else if(f_shopItemType == 1 ||
	 							  f_shopItemType == 31 ||
	 							  f_shopItemType == 32) {
	 						if(!Work.playData.shopItemPurchaseds[Define.SHOP_ITEM_TYPE_BIGINNER_SET])
	 							f_setItemNos.Add(Define.SHOP_ITEM_TYPE_BIGINNER_SET);
	 						if(!Work.playData.shopItemPurchaseds[Define.SHOP_ITEM_TYPE_SPECIAL_SET])
	 							f_setItemNos.Add(Define.SHOP_ITEM_TYPE_SPECIAL_SET);
	 					}
	 					else if(f_shopItemType == Define.SHOP_ITEM_TYPE_SPECIAL_SET) {
	 						if(!Work.playData.shopItemPurchaseds[Define.SHOP_ITEM_TYPE_BIGINNER_SET])
	 							f_setItemNos.Add(Define.SHOP_ITEM_TYPE_BIGINNER_SET);
	 					}
 					}

 					/// 購入しているセット品
 					Data.GetShopItemInfoList().ForEach(c => {
 						c.setItemList.ForEach(d => {
 							if(d == curShopItemInfo.no) {
	 							if(!Work.playData.shopItemPurchaseds[c.no]) {
	 								f_setItemNos.Add(c.no);
	 							}
 							}
 						});
 					});

 					// Ascending order matters because GetPurchasedItemSetNo scans from the end and
 					// checks the highest number first.
 					f_setItemNos.Sort();
 				}
				Work.connectingIcon.Show();
				// The purchase starts with a PriceGet request; since the phase is no longer
				// PHASE_PRICE_GET, its callback follows with InventoryGetAll, which leads on to
				// Buy or Consume.
				Connect(StoreConnector.RequestType.PriceGet);
			}
			else if(!Work.storeConnector.IsConnecting()) {
 				Work.connectingIcon.Hide();
 				if(Work.storeConnector.IsSuccess()) {
 					if(f_restoredItem) {
 						SetPhase(PHASE_RESTORED_NOTICE);
 					}
 					else {
 						SetPhase(PHASE_PURCHASE_COMPLETE);
 					}
 				}
 				else {
 					/// エラー
					Work.storeConnector.StoreConnect();
					SetPhase(PHASE_PURCHASE_ERROR);

 				}
			}
		}

		/// <summary>
		/// 購入完了
		/// </summary>
		private void _PurchaseComplete() {
			// A null dialog marks the first frame of this phase.
			if(Work.okDialog == null) {
				f_sprite.DisableButton();

				// f_typeWriterShown is set by SavePlayData for item types 20 to 24, and the
				// typewriter is shown again only on four specific maps while a stage exists.
				if(f_typeWriterShown && Work.stage != null) {
					int stageNo = Work.stage.GetMapNo();
					if(stageNo == Data.UNDERGROUND_56_MAP_NO ||
					   stageNo == Data.ATOL_5_MAP_NO ||
					   stageNo == Data.DANGEROUSARE_10_MAP_NO ||
					   stageNo == Data.LABORATORY_56_MAP_NO) {
						Work.stage.ShowTypeWriter();
					}
				}
				Work.game.UpdateBag();

				/// 広告除去が購入されていたらバナーパターンをプレゼントに設定する
				if(Work.playData.shopItemPurchaseds[Define.SHOP_ITEM_TYPE_AD_REMOVE] && !f_adRemoved) {
					Work.playData.bannerType	= Header.BannerType.Default;
					Work.playData.watchType		= Header.WatchType.A;

					Work.header.UpdateBanner();
				}

				/// ダイアログ作成
				Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
				Work.okDialog.SetPauseGroup(PauseGroup.C);
				// Message priority is restored set, then purchased or consumed through a callback,
				// then the category of the last saved item; the flags used are cleared after the
				// message is chosen.
				if(f_restoredItem) {
					Work.okDialog.SetMessage(Data.GetText(2150));
					f_restoredItem = false;
				}
				else if(f_purchasedItem || f_itemConsumed) {
					Work.okDialog.SetMessage(Data.GetText(2090));
					f_purchasedItem		= false;
					f_itemConsumed		= false;
				}
				else if(f_purchasedShopItemCategory == Define.SHOP_ITEM_CATEGORY_NOT_CONSUMED_ITEM ||
						f_purchasedShopItemCategory == Define.SHOP_ITEM_CATEGORY_CONSUMED_ITEM) {
					Work.okDialog.SetMessage(Data.GetText(2000));
				}
				else if(f_purchasedShopItemCategory == Define.SHOP_ITEM_CATEGORY_FUNCTION) {
					Work.okDialog.SetMessage(Data.GetText(2010));
				}
				else {
					Work.okDialog.SetMessage(Data.GetText(2020));
				}

				Work.okDialog.Open(Define.LAYER_UI);
			}
			else {
				// ダイアログ完了時にフェーズ変更
				if(Work.okDialog.IsMenuDecided()) {
					// ダイアログ開閉設定
					if(Work.okDialog.IsOpened()) {
						sound.effect.Play(Define.SE_DECISION, false, 0f);

						Work.okDialog.Close();
					}
					else if(Work.okDialog.IsClosed()) {
						Work.okDialog.Exit();
						Work.okDialog = null;

						// After a direct jump, finishing closes the shop instead of returning to
						// the menu.
						if(f_directJumped) {
							SetPhase(PHASE_CLOSE);
						}
						else {
							SetPhase(PHASE_MENU_SELECT);
						}
					}
				}
			}
		}

		/// <summary>
		/// 購入失敗
		/// </summary>
		private void _PurchaseError() {
			// Failure dialog; once it is closed, a direct jump closes the shop and a normal visit
			// returns to the menu.
			if(Work.okDialog == null) {
				f_sprite.DisableButton();

				sound.effect.Play(Define.SE_ERROR, false, 0f);
				Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
				Work.okDialog.SetMessage(Data.GetText(2030));
				Work.okDialog.Open(Define.LAYER_UI);
			}
			else {
				if(Work.okDialog.IsMenuDecided()) {
					if(Work.okDialog.IsOpened()) {
						Work.okDialog.Close();
					}
					else if(Work.okDialog.IsClosed()) {
						Work.okDialog.Exit();
						Work.okDialog = null;
						if(f_directJumped) {
							SetPhase(PHASE_CLOSE);
						}
						else {
							SetPhase(PHASE_MENU_SELECT);
						}
					}
				}
			}
		}

		/// <summary>
		/// ウケトリボックスがいっぱい
		/// </summary>
		private void _PostFullError() {
			if(Work.okDialog == null) {
				f_sprite.DisableButton();

				sound.effect.Play(Define.SE_ERROR, false, 0f);
				Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
				// Shown when CanPost finds too few free post slots; it returns to the menu whether
				// or not the shop was entered by a direct jump.
				Work.okDialog.SetMessage("ウケトリボックスが\nいっぱいです！");
				Work.okDialog.Open(Define.LAYER_UI);
			}
			else {
				if(Work.okDialog.IsMenuDecided()) {
					if(Work.okDialog.IsOpened()) {
						Work.okDialog.Close();
					}
					else if(Work.okDialog.IsClosed()) {
						Work.okDialog.Exit();
						Work.okDialog = null;
						SetPhase(PHASE_MENU_SELECT);
					}
				}
			}
		}

		/// <summary>
		/// バナー詳細
		/// </summary>
		private void _BannerDetail() {
			// Creates the long message window on the first frame; the message is set and typed out
			// only once the window reports it is open.
			if(GetPhaseTime() == 0) {
				Work.longMessageWindow = AddTask(typeof(LongMessageWindow)) as LongMessageWindow;
				Work.longMessageWindow.Open();
			}

			if(Work.longMessageWindow.IsOpened()) {
				if(!Work.longMessageWindow.IsMessageSet()) {
					string message = string.Empty;
					if(f_selectedButton == Button.Banner_1) {
						message = Data.GetText(2040);
					}
					else {
						message = Data.GetText(2050);
					}
					Work.longMessageWindow.SetMessage(message);
					Work.longMessageWindow.SetMessageOutputCpf(1000);
					Work.longMessageWindow.OutputMessage();
				}
				else if(Work.longMessageWindow.IsMessageOutputCompleted()) {
					Work.longMessageWindow.ShowCursor();
					// After the text is fully typed, a touch release on touch 0 or the A button
					// closes the window.
					if(input.touchPanel.GetTouchStatus(0) == TouchPanel.TouchStatus.Ended ||
					   input.joypad.IsButtonDown(Joypad.Button.A)) {
						sound.effect.Play(Define.SE_CANCEL, false, 0f);
						Work.longMessageWindow.Close();
					}
				}
			}

			if(Work.longMessageWindow.IsClosed()) {
				// Clears the confirmation dialog's Menu.A choice, otherwise _PurchaseConfirm would
				// send the flow straight back here.
				Work.shopItemPurchaseDialog.ResetSelectedMenu();
				SetPhase(PHASE_PURCHASE_CONFIRM);
			}
		}

		/// <summary>
		/// Counts items in a set that were already bought and are non-consumed or function
		/// category; it returns 0 for types missing from the table or not in the set category. E.g.
		/// a set of three with two bought, one of them consumed, gives 1.
		/// </summary>
		private int CountPurchasedItemForSet(int shopItemType) {
			int count = 0;

			ShopItemInfo shopItemInfo =
				Data.GetShopItemInfoList().Find(c => c.no == shopItemType);
			if(shopItemInfo != null) {
				int category = Work.GetShopItemCategory(shopItemType);
				if(category == Define.SHOP_ITEM_CATEGORY_SET) {
					foreach(int setItemNo in shopItemInfo.setItemList) {
 						if(Work.playData.shopItemPurchaseds[setItemNo]) {
 							category = Work.GetShopItemCategory(setItemNo);
 							if(category == Define.SHOP_ITEM_CATEGORY_NOT_CONSUMED_ITEM ||
 							   category == Define.SHOP_ITEM_CATEGORY_FUNCTION) {
 								count++;
 							}
 						}
					}
				}
			}

			return count;
		}

		private void _Warning() {
			if(Work.okDialog == null) {
 				f_sprite.DisableButton();

				sound.effect.Play(Define.SE_QUESTION, false, 0f);

				/// 棚番号からショップアイテム種類を探す
				ShopItemInfo shopItemInfo = Data.GetShopItemInfoList().Find(c => c.shelfNo == f_shelfNo);
				int count = CountPurchasedItemForSet(shopItemInfo.no);

				Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;

				string message = Data.GetText(2060);
				// The count replaces the <N> tag, and closing the dialog still leads to the
				// confirmation, so the set can be bought anyway.
				message = message.Replace("<N>", "" + count);
				Work.okDialog.SetMessage(message);
				Work.okDialog.Open(Define.LAYER_UI);
			}
			else {
				if(Work.okDialog.IsMenuDecided()) {
					if(Work.okDialog.IsOpened()) {
						Work.okDialog.Close();
					}
					else if(Work.okDialog.IsClosed()) {
						Work.okDialog.Exit();
						Work.okDialog = null;

						SetPhase(PHASE_PURCHASE_CONFIRM);
					}
				}
			}
		}

		/// <summary>
		/// 閉じる
		/// </summary>
		private void _Close() {
			// Fades out only when the shop was shown, then exits once no transition is playing.
			if(GetPhaseTime() == 0 && !f_directJumped) {
				Work.transition.FadeOut(5);
			}
 
			if(!Work.transition.IsPlaying()) {
				Exit();
			}
		}

		/// <summary>
		/// 棚の更新
		/// </summary>
		private void UpdateShelf(int shelfNo) {
			// A shelf shows its product, price and an enabled button only while its type is
			// non-zero and nothing marks it as already obtained; otherwise it shows a blank
			// product, no price and a disabled button.
			ShopItemInfo shopItemInfo = 
				Data.GetShopItemInfoList().Find(c => c.shelfNo == shelfNo);

			int no = shopItemInfo.no;
			// A purchased item is replaced by SHOP_ITEM_TYPE_NONE so it falls into the blank
			// branch below.
			if(Work.playData.shopItemPurchaseds[no]) {
				no = Define.SHOP_ITEM_TYPE_NONE;
			}
			string name = ShelfButtonNames[shelfNo];
			bool isGetItem = false;
			// Owning any item from salesTermsItemList also blanks this shelf.
			shopItemInfo.salesTermsItemList.ForEach(c => {
				if(Work.playData.shopItemPurchaseds[c]) {
					isGetItem = true;
				}
			});

 			// Types 1, 31 and 32 also count as obtained once continueCount reaches 15.
 			if(no == 1 || 
				no == 31 ||
				no == 32)
 				if(Work.playData.continueCount >= 15)
 					isGetItem = true;

			if(!isGetItem) {
				ItemInfo itemInfo = Data.GetItemInfo(shopItemInfo.itemID);
				// An item that cannot be held in multiples counts as obtained if it is already in
				// the bag or the box.
				if(itemInfo != null && !itemInfo.haveMany) {
					if(Work.playData.HaveItemInBag(itemInfo.serialNo) ||
					   Work.playData.HaveItemInBox(itemInfo.serialNo)) {
						isGetItem = true;
					}
				}

				/// 個数表示
				if(shopItemInfo.itemNum > 1) {
					int itemNum = shopItemInfo.itemNum;
					f_sprite.SetSprite(Number1Names[(itemNum / 10) % 10], "1", name);
					f_sprite.SetSprite(Number1Names[itemNum % 10], "0", name);
					f_sprite.Show("number_00_1", name);
					if(itemNum >= 10) {
						f_sprite.Show("1", name);
					}
					else {
						f_sprite.Hide("1", name);
					}
					if(itemNum >= 1) {
						f_sprite.Show("0", name);
					}
					else {
						f_sprite.Hide("0", name);
					}
				}
				else {
					f_sprite.Hide("number_00_1", name);
				}
			}

			/// 購入済みもしくは既に十分な量が入手できる商品
			if(no != 0 && !isGetItem) {
				f_sprite.SetSprite(shopItemInfo.spriteName, "product", name);
				f_sprite.SetText(shopItemInfo.formattedPrice, "text_price", name);
				f_sprite.EnableButton(name);
			}
			else {
				f_sprite.SetSprite("product_00", "product", name);
				f_sprite.Hide("number_00_1", name);
				f_sprite.SetText(string.Empty, "text_price", name);
				f_sprite.DisableButton(name);
			}
		}

		/// <summary>
		/// バナー更新
		/// </summary>
		private void UpdateBanner(int bannerNo) {
			ShopItemInfo shopItemInfo = 
				Data.GetShopItemInfoList().Find(c => c.shelfNo == (int)Page.Num * SHELF_PER_PAGE + bannerNo);

			int no = shopItemInfo.no;
			if(Work.playData.shopItemPurchaseds[no]) {
				no = Define.SHOP_ITEM_TYPE_NONE;
			}
			string name = BannerButtonNames[bannerNo];
			bool isGetItem = false;
			shopItemInfo.salesTermsItemList.ForEach(c => {
				if(Work.playData.shopItemPurchaseds[c]) {
					isGetItem = true;
				}
			});

			/// 購入済みもしくは既に十分な量が入手できる商品
			if(no != 0 && !isGetItem) {
				// Price digits, e.g. 480 sets 0, 4, 8 and 0 on "3" to "0" and shows "2", "1" and
				// "0", leaving "3" untouched by this call.
				int price = shopItemInfo.price;
				f_sprite.SetSprite(Number2Names[(price / 1000) % 10], "3", name);
				f_sprite.SetSprite(Number2Names[(price / 100) % 10], "2", name);
				f_sprite.SetSprite(Number2Names[(price / 10) % 10], "1", name);
				f_sprite.SetSprite(Number2Names[price % 10], "0", name);
				if(price >= 1000) {
					f_sprite.Show("3", name);
				}
				if(price >= 100) {
					f_sprite.Show("2", name);
				}
				if(price >= 10) {
					f_sprite.Show("1", name);
				}
				if(price >= 1) {
					f_sprite.Show("0", name);
				}
				f_sprite.SetSprite(shopItemInfo.spriteName, "banner", name);
				f_sprite.EnableButton(name);
				f_sprite.Show("number_00_2");
			}
			else {
				// The sold-out look comes from the banner sprite name plus a _soldout suffix, with
				// the price digits hidden.
				f_sprite.SetSprite(shopItemInfo.spriteName + "_soldout", "banner", name);
				f_sprite.DisableButton(name);
				f_sprite.Hide("0", name);
				f_sprite.Hide("1", name);
				f_sprite.Hide("2", name);
				f_sprite.Hide("3", name);
				f_sprite.Hide("number_00_2");
			}
		}

		/// <summary>
		/// ページ更新
		/// </summary>
		private void UpdatePage(int runTime = 0) {
			// Each page is 160 units wide, e.g. page C (2) moves every table 320 left of its
			// loaded position; runTime 0 snaps and 10 animates with a spring.
			int pageX = (int)f_currentPage * 160;
			for(int i = 0 ; i < (int)Page.Num ; i++) {
				f_sprite.MovePosition(  f_pagePositions[i].x - pageX, 
										f_pagePositions[i].y,
										f_pagePositions[i].z,
										runTime, Mathf.InterpolationMode.Spring, 
										Mathf.InterpolationLoopType.None,
										0, 
										TableNames[i]);
				f_sprite.Hide(Data.ANM_CURSOR, TableNames[i]);
			}
			// Redraws all 30 shelves and both banners, not only the visible page.
			for(int i = 0 ; i < SHELF_NUM ; i++) {
				UpdateShelf(i);
			}
			for(int i = 0 ; i < BANNER_NUM ; i++) {
				UpdateBanner(i);
			}

			// Both arrows are shown, then the one at the current end of the page range is hidden.
			ShowButton(Button.Prev);
			ShowButton(Button.Next);
			if(f_currentPage == Page.A) {
				HideButton(Button.Prev);
			}
			else if (f_currentPage == Page.E) {
				HideButton(Button.Next);
			}

			f_sprite.SetSprite(PageNames[(int)f_currentPage], "page");
		}

		/// <summary>
		/// ページ移動
		/// </summary>
		private void MovePage() {
			// Picks the first page that has at least one enabled shelf, staying on page A when
			// none does; it relies on UpdateShelf having set the enabled states.
			f_currentPage = Page.A;
			for(int pageNo = 0 ; pageNo < (int)Page.Num ; pageNo++) {
				bool flag = false;
				for(int i = 0 ; i < SHELF_PER_PAGE ; i++) { 
					int shelfNo = pageNo * SHELF_PER_PAGE + i;
					string name = ShelfButtonNames[shelfNo];
					if(f_sprite.IsButtonEnabled(name)) {
						flag = true;
					}
				}
				if(flag) {
					f_currentPage = (Page)pageNo;
					break;
				}
			}
		}

		/// <summary>
		/// ボタン判定
		/// </summary>
		private bool IsButtonDecided(Button button) {
			return (f_sprite.GetButtonStatus(ButtonNames[(int)button]) == MenuSprite.ButtonStatus.Decided);
		}

		/// <summary>
		/// ボタンを表示します
		/// </summary>
		private void ShowButton(Button button) {
			f_sprite.Show(ButtonNames[(int)button]);
		}

		/// <summary>
		/// ボタンを非表示にします
		/// </summary>
		private void HideButton(Button button) {
			f_sprite.Hide(ButtonNames[(int)button]);
		}

		/// <summary>
		/// ボタンを有効にします
		/// </summary>
		private void EnableButton(Button button) {
			f_sprite.EnableButton(ButtonNames[(int)button]);
		}

		/// <summary>
		/// ボタンを決定リストから削除します
		/// </summary>
		private void DisableButton(Button button) {
			f_sprite.DisableButton(ButtonNames[(int)button]);
		}

		/// <summary>
		/// 投函できるかどうか
		/// </summary>
		private bool CanPost(int shopItemType) {
			// Free post slots are the post array length minus the items already in it.
			int emptyCount = Work.playData.belongingsInPost.Length - Work.playData.CountItemOfPost();
			int count = 0;
			ShopItemInfo shopItemInfo = Data.GetShopItemInfoList().Find(c => c.no == shopItemType);
			int category = Work.GetShopItemCategory(shopItemType);
			// A set adds up the slots its members need: a consumed item with maxNum 1 takes
			// itemNum slots, another consumed item one slot, a non-consumed item one slot unless
			// already in bag or post, and a function item none. E.g. 2 free slots and a consumed
			// item of 3 gives false.
			if(category == Define.SHOP_ITEM_CATEGORY_SET) {
				foreach(int setItemNo in shopItemInfo.setItemList) {
					ShopItemInfo setShopItemInfo = Data.GetShopItemInfo(setItemNo);
					category = Work.GetShopItemCategory(setShopItemInfo.no);
					ItemInfo itemInfo = Data.GetItemInfo(setShopItemInfo.itemID);
					if(category == Define.SHOP_ITEM_CATEGORY_CONSUMED_ITEM) {
						if(itemInfo.maxNum == 1) {
							count += setShopItemInfo.itemNum;
						}
						else {
							count++;
						}
					}
					if(category == Define.SHOP_ITEM_CATEGORY_NOT_CONSUMED_ITEM) {
						if(!Work.playData.HaveItemInBag(itemInfo.serialNo) && 
						   !Work.playData.HaveItemInPost(itemInfo.serialNo)) {
							count++;
						}
					}
				}
			}
			else {
				ItemInfo itemInfo = Data.GetItemInfo(shopItemInfo.itemID);
				if(category == Define.SHOP_ITEM_CATEGORY_CONSUMED_ITEM) {
					if(itemInfo.maxNum == 1) {
						count += shopItemInfo.itemNum;
					}
					else {
						count++;
					}
				}
				if(category == Define.SHOP_ITEM_CATEGORY_NOT_CONSUMED_ITEM) {
					if(!Work.playData.HaveItemInBag(itemInfo.serialNo) && 
					   !Work.playData.HaveItemInPost(itemInfo.serialNo)) {
						count++;
					}
				}
			}

			DebugPrint("emptyCount:" + emptyCount + " count:" + count);

			return (emptyCount >= count);
		}

		/// <summary>
		/// Maps an item type to its shelf; called before the open phase this makes the shop jump to
		/// the item, and _RestoredNotice uses it to point at the restored set.
		/// </summary>
		public void SetShopItemType(int shopItemType) {
			ShopItemInfo shopItemInfo = Data.GetShopItemInfoList().Find(c => c.no == shopItemType);
			f_shelfNo = shopItemInfo.shelfNo;
		}

		/// <summary>
		/// Records the purchase of the item on f_shelfNo, keeps its category for the completion
		/// message, flags the typewriter for types 20 to 24 and saves play data.
		/// </summary>
		void SavePlayData(bool consumedItemFlag = false) {
			f_typeWriterShown = false;
			f_purchasedItem = false;

			ShopItemInfo shopItemInfo = Data.GetShopItemInfoList().Find(c => c.shelfNo == f_shelfNo);
			Work.playData.PurchaseShopItem(shopItemInfo.no);

			f_purchasedShopItemCategory = Work.GetShopItemCategory(shopItemInfo.no);
			if(shopItemInfo.no >= 20 
				&& shopItemInfo.no <= 24) {
				f_typeWriterShown = true;
			}
			
			// 消費型商品の消費チェック除外フラグをONにしていたら、OFFにする。
			if(consumedItemFlag) {
				// The & 31 keeps the bit index in 0 to 31, e.g. type 33 clears bit 1.
				Work.playData.consumingShopItemFlag &=
					~(1 << ((shopItemInfo.no & 31)));
			}
			
			// 保存。
			Work.playData.Save();
		}

		public void SaveConsumedItemFlag() {
			// Clears the consuming bit of the current shelf's item and saves; called when a
			// Consume response arrives.
			ShopItemInfo shopItemInfo = Data.GetShopItemInfoList().Find(c => c.shelfNo == f_shelfNo);
			// 消費型商品の消費チェック除外フラグをONにしていたら、OFFにする。
			int shopItemType = shopItemInfo.no;
			Work.playData.consumingShopItemFlag &=
				~(1 << ((shopItemType & 31)));
			
			// 保存。
			Work.playData.Save();
		}

		public bool IsConsumingItem(int shopItemType) {
			// C# uses only the low five bits of an int shift count, so this tests the same bit the
			// & 31 form clears, e.g. type 33 tests bit 1.
			return (Work.playData.consumingShopItemFlag & (1 << shopItemType)) != 0;
		}

		///////////////////////////////////////////////////////////
		/// Callbacks
		///////////////////////////////////////////////////////////
		public void OnConnectStarted(StoreConnector.RequestInfo requestInfo) {
			DebugPrint(nameof(OnConnectStarted));
		}

		public int GetPurchasedItemSetNo() {
			List<Store.ItemInfo> itemInfoList = Work.storeConnector.GetInventoryItemInfoList();
			// Scans f_setItemNos from last to first and returns the first number whose productID
			// appears in the store inventory; returns -1 when the list is empty or nothing
			// matches. E.g. for [x, y], y is checked first.
			for(int i = 0, count = f_setItemNos.Count ; i < count ; i++) {
				int itemNo = f_setItemNos[(count - 1) - i];
				ShopItemInfo curShopItemInfo = 
					Data.GetShopItemInfoList().Find(c => c.no == itemNo);
				if(curShopItemInfo != null) {
					Store.ItemInfo itemInfo = 
						itemInfoList.Find(c => c.productID.Equals(curShopItemInfo.productID));
					if(itemInfo != null) {
						return itemNo;
					}
				}
			}

			return -1;
		}

		public void OnConnectEnded(StoreConnector.ResponseInfo responseInfo) {
			DebugPrint(nameof(OnConnectEnded));
			DebugPrint("requestType:" + responseInfo.requestType);

			switch(responseInfo.requestType) {
			case StoreConnector.RequestType.InventoryGetAll:
				DebugPrint("errorCode:" + responseInfo.errorCode);
				DebugPrint("productID:" + responseInfo.productID);
				// Whether a set was found here decides the branches below and the restore path.
				f_purchasedItemSetNo = GetPurchasedItemSetNo();

				// 消化できていない未消費の消費型商品に存在するかをチェックする。
				bool isPurchased = false;
				{
					ShopItemInfo shopItemInfo = 
						Data.GetShopItemInfoList().Find(c => c.shelfNo == f_shelfNo);
					List<Store.ItemInfo> itemInfoList = 
						Work.storeConnector.GetInventoryItemInfoList();
					// An inventory entry for the current item means it was bought but not yet
					// consumed: with salesNum <= 0 it is saved unless its bit is already set and
					// then consumed, and when no set was found it is saved and the chain ends.
					if(itemInfoList.Count > 0) {
						Store.ItemInfo itemInfo = 
							itemInfoList.Find(c => c.productID.Equals(shopItemInfo.productID));
						if (itemInfo != null) {
							// --- 消化できていない消費型商品がみつかった！		
							// 商品が、【1つしか持てない、というタイプの消費型商品】であり、ストア上では、まだ未消費だが、
							// すでに【PlayerDataで消費ずみモード有り】になっていた場合、ここだけ特別動作させる。
							if(shopItemInfo.salesNum <= 0){
								// この商品が消費済みになっていたら、消費チェック除外タグを解除しない。
								if(!IsConsumingItem(shopItemInfo.no)) {
									// 保存処理。
									SavePlayData();
								}
								// 消費要求。
								f_itemConsumed = true;
								Connect(StoreConnector.RequestType.Consume, itemInfo);
							}
							// 購入ずみのセット品であった場合、追加の操作は必要なく、購入完了時の操作をする
							else if(f_purchasedItemSetNo == -1){
								// 保存処理。
								SavePlayData();
								f_purchasedItem = true;
								f_connectEnded = true;
							}
							isPurchased = true;
						}
					}
					// Without an inventory entry, a Buy is issued when no set was found; otherwise
					// the set is marked as restored and the chain ends.
					if(!isPurchased) {
						if(f_purchasedItemSetNo == -1) {
							Connect(StoreConnector.RequestType.Buy, shopItemInfo.no);
						}
						// 購入ずみのセット品であれば、情報の復元を促す
						else {
							f_restoredItem = true;
							f_connectEnded = true;
						}
					}
				}
				break;
			case StoreConnector.RequestType.Buy:
				DebugPrint("errorCode:" + responseInfo.errorCode);
				DebugPrint("productID:" + responseInfo.productID);

				// ここで各自アイテムの付与を行うなら、完了コールバックの適時なタイミングで行う
				//(上記のようなパターンで、購入済み確認が一部必要な場合、完了コールバックがきてから購入済みチェック

				// 保存処理。
				SavePlayData();

				// 消費型の場合消費要求を発行する
				Connect(StoreConnector.RequestType.Consume, responseInfo);
				break;
			case StoreConnector.RequestType.Consume:
				DebugPrint("errorCode:" + responseInfo.errorCode);
				DebugPrint("productID:" + responseInfo.productID);

				SaveConsumedItemFlag();

				f_connectEnded = true;
				break;
			// A pending consumable for the current item is saved if needed and consumed; without
			// one, set candidates lead to InventoryGetAll, and otherwise a Buy is issued directly.
			case StoreConnector.RequestType.ConsumeItemGet:
				DebugPrint("errorCode:" + responseInfo.errorCode);
				bool isConsumed = false;
				List<Store.ItemInfo> consumeItemInfoList = Work.storeConnector.GetConsumeItemInfoList();
				{
					ShopItemInfo shopItemInfo =
						Data.GetShopItemInfoList().Find(c => c.shelfNo == f_shelfNo);
					if (consumeItemInfoList != null && consumeItemInfoList.Count > 0){
						Store.ItemInfo itemInfo =
							consumeItemInfoList.Find(c => c.productID.Equals(shopItemInfo.productID));
						if (itemInfo != null) {
							// この商品が消費済みになっていたら、消費チェック除外タグを解除しない。
							if(!IsConsumingItem(shopItemInfo.no)) {
								// 保存処理。
								SavePlayData();
							}
							// 消費要求。
							f_itemConsumed = true;
							Connect(StoreConnector.RequestType.Consume, itemInfo);
							isConsumed = true;
						}
					}
					if(!isConsumed) {
						if(f_setItemNos.Count > 0) {
							Connect(StoreConnector.RequestType.InventoryGetAll);
						}
						else {
							Connect(StoreConnector.RequestType.Buy, shopItemInfo.no);
						}
					}
				}
				break;
			case StoreConnector.RequestType.PriceGet:
				// During the startup phase _PriceGet polls the result itself; in any other phase,
				// which is the purchase, the response chains to the inventory request.
				if(GetPhase() != PHASE_PRICE_GET) {
					Connect(StoreConnector.RequestType.InventoryGetAll);
				}
				break;
			}
		}

		/// <summary>
		/// Errors are only logged; _Purchase detects failure through IsSuccess once connecting
		/// stops.
		/// </summary>
		public void OnConnectErrored(StoreConnector.ResponseInfo responseInfo) {
			DebugPrint(nameof(OnConnectErrored));
			DebugPrint("requestType:" + responseInfo.requestType);
			DebugPrint("errorCode:" + responseInfo.errorCode);
		}

		private void Connect(StoreConnector.RequestType requestType) {
			// Each Connect overload registers the same three callbacks, so every response comes
			// back to OnConnectEnded or OnConnectErrored.
			Work.storeConnector.Connect(requestType, 
			                                 OnConnectStarted, 
			                                 OnConnectEnded,
			                                 OnConnectErrored);
		}

		private void Connect(StoreConnector.RequestType requestType, StoreConnector.ResponseInfo responseInfo) {
			Work.storeConnector.Connect(requestType,
			                            responseInfo,
			                            OnConnectStarted, 
			                            OnConnectEnded,
			                            OnConnectErrored);
		}

		private void Connect(StoreConnector.RequestType requestType, int storeItemType) {
			Work.storeConnector.Connect(requestType, 
			                                 storeItemType,
			                                 OnConnectStarted, 
			                                 OnConnectEnded,
			                                 OnConnectErrored);
		}

		private void Connect(StoreConnector.RequestType requestType, Store.ItemInfo itemInfo) {
			Work.storeConnector.Connect(requestType, 
			                                 itemInfo,
			                                 OnConnectStarted, 
			                                 OnConnectEnded,
			                                 OnConnectErrored);
		}



	}
}
