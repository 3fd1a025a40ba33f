/*
 * Runs a full-screen status menu as a task driven by phases. OnUpdate sends each frame to one
 * phase method chosen by the current phase number, and phase methods switch to each other with
 * SetPhase, usually doing one-time setup at phase time 0. In Normal mode the player uses, equips,
 * combines, discards or inspects bag items and can open a shop, documents or a post tray; in
 * ItemBox mode items move between the bag and a storage box. Phases edit the shared Work arrays in
 * place, and one MenuSprite is redrawn from them. Child dialogs are created as tasks, polled until
 * decided and closed, then exited.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

namespace Evlelia {
	/// <summary>
	/// Works as a Task: the lifecycle hooks set up and tear down shared state, and all per-frame
	/// work goes through whichever phase method is current.
	/// </summary>
	public class StatusView : Task {
		/// <summary>
		/// Indexes f_itemTrayNos and f_lastItemTrayNos. BagMain holds the main selection, BagSub
		/// holds the second item picked for combining, and Box and Post give the starting box page.
		/// Num sizes both arrays.
		/// </summary>
		private enum ItemTrayCursor {
			BagMain,
			BagSub,
			Equip,
			Box,
			Post,
			Num
		}
		
		/// <summary>
		/// Each value except None and Num indexes ButtonNames, so this enum and that array must
		/// stay in the same order. Item buttons become tray numbers by subtracting Bag_Item_00: bag
		/// buttons give 0 to 29 and box buttons continue from 30, so Box_Item_05 gives 35.
		/// </summary>
		public enum Button {
			None = -1,
			Close,
			Character_1,
			Character_2,
			Character_3,
			Character_4,
			Shop,
			Document,
			Post,
			Bag_Page_1,
			Bag_Page_2,
			Bag_Page_3,
			Box_Page_1,
			Box_Page_2,
			Box_Page_3,
			Bag_Item_00,
			Bag_Item_01,
			Bag_Item_02,
			Bag_Item_03,
			Bag_Item_04,
			Bag_Item_05,
			Bag_Item_06,
			Bag_Item_07,
			Bag_Item_08,
			Bag_Item_09,
			Bag_Item_10,
			Bag_Item_11,
			Bag_Item_12,
			Bag_Item_13,
			Bag_Item_14,
			Bag_Item_15,
			Bag_Item_16,
			Bag_Item_17,
			Bag_Item_18,
			Bag_Item_19,
			Bag_Item_20,
			Bag_Item_21,
			Bag_Item_22,
			Bag_Item_23,
			Bag_Item_24,
			Bag_Item_25,
			Bag_Item_26,
			Bag_Item_27,
			Bag_Item_28,
			Bag_Item_29,
			Box_Item_00,
			Box_Item_01,
			Box_Item_02,
			Box_Item_03,
			Box_Item_04,
			Box_Item_05,
			Box_Item_06,
			Box_Item_07,
			Box_Item_08,
			Box_Item_09,
			Box_Item_10,
			Box_Item_11,
			Box_Item_12,
			Box_Item_13,
			Box_Item_14,
			Box_Item_15,
			Box_Item_16,
			Box_Item_17,
			Box_Item_18,
			Box_Item_19,
			Box_Item_20,
			Box_Item_21,
			Box_Item_22,
			Box_Item_23,
			Box_Item_24,
			Box_Item_25,
			Box_Item_26,
			Box_Item_27,
			Box_Item_28,
			Box_Item_29,
			Num
		}

		/// <summary>
		/// Set through SetMode before the task starts. OnStart reads it to choose the array for the
		/// box side (post contents for Normal, storage box for ItemBox), and _Open reads it to
		/// choose the layout.
		/// </summary>
		public enum Mode {
			Normal,
			ItemBox,
			Num
		}
		
		/// <summary>
		/// Slots per tray page. Dividing a tray number by this gives both its page and its tray
		/// table, so slot 23 is on page 2.
		/// </summary>
		private const int ITEM_PER_PAGE = 10;
		/// <summary>
		/// Number of character buttons. Slot 0 shows the player and slots 1 to 3 show
		/// Work.partyMembers entries 0 to 2.
		/// </summary>
		private const int PARTY_MEMBER_CONDITION_NUM = 4;
		
		/// <summary>
		/// Phase numbers read by OnUpdate. Calling SetPhase with one of these decides which method
		/// runs on the following frames.
		/// </summary>
		private const int PHASE_RESOURCE_LOAD = 0;
		private const int PHASE_OPEN = 1;
		private const int PHASE_MENU_SELECT = 2;
		private const int PHASE_ITEM_SELECT = 3;
		private const int PHASE_CLOSE = 4;
		private const int PHASE_ITEM_BAG_PAGE_CHANGE = 5;
		private const int PHASE_ITEM_BOX_PAGE_CHANGE = 6;
		private const int PHASE_ITEM_COMMAND = 7;
		private const int PHASE_ITEM_USE = 8;
		private const int PHASE_ITEM_EQUIP = 9;
		private const int PHASE_ITEM_UNEQUIP = 10;
		private const int PHASE_ITEM_SYNTHESIZE = 11;
		private const int PHASE_ITEM_GET = 12;
		private const int PHASE_ITEM_REMOVE_CONFIRM = 13;
		private const int PHASE_ITEM_REMOVE = 14;
		private const int PHASE_GRENADE_GUN_ERROR = 15;
		private const int PHASE_SYNTHESIZE_FAILED = 16;
		private const int PHASE_ITEM_CHECK = 17;
		private const int PHASE_TRANSFERRED_ITEM_SELECT = 18;
		private const int PHASE_ITEM_EXCHANGE_ERROR = 20;
		private const int PHASE_ITEM_EXCHANGE = 21;
		private const int PHASE_PARTY = 22;
		private const int PHASE_SHOP = 23;
		private const int PHASE_DOCUMENT_VIEW = 24;
		private const int PHASE_POST = 25;
		private const int PHASE_SUB_CALL = 26;
		private const int PHASE_SUB_RETURN = 27;
		
		/// <summary>
		/// Button decided this frame, or None. Each selection phase clears it and rescans every
		/// button before acting.
		/// </summary>
		private Button f_selectedButton = Button.None;
		
		private MenuSprite f_sprite;
		
		/// <summary>
		/// Current tray selection per cursor, where -1 means nothing is selected. Values at or past
		/// the bag array length address box slots, offset by the bag length.
		/// </summary>
		private int[] f_itemTrayNos = new int[(int)ItemTrayCursor.Num];
		/// <summary>
		/// Previous selection per cursor. It is compared with the current one to detect a second
		/// tap on the same slot, and that second tap confirms the choice.
		/// </summary>
		private int[] f_lastItemTrayNos = new int[(int)ItemTrayCursor.Num];
		
		private int f_itemTrayNo;
		private int f_lastItemTrayNo;
		
		/// <summary>
		/// Visible page of the bag and box trays, from 0 to 2. UpdateItemBagPage and
		/// UpdateItemBoxPage scroll the tray tables by this value.
		/// </summary>
		private int f_bagPageNo;
		private int f_boxPageNo;
		
		/// <summary>
		/// CallToSub stores the phase to enter once the fade-out in _SubCall ends, together with
		/// the phase it was called from.
		/// </summary>
		private int f_subPhase;
		private int f_returnPhase;
		
		/// <summary>
		/// Bag slot holding the equipped weapon, or -1. It is only tracked for the Bakabon player
		/// type, loaded from Work.playData in OnStart and written back in OnDestroy.
		/// </summary>
		private int f_equippedItemTrayNo;
		
		/// <summary>
		/// Category of the item shown in the command dialog. Weapon turns menu A into equip or
		/// unequip instead of use.
		/// </summary>
		private Item.Category f_itemCategory;
		private ItemCommand f_itemCommand;
		
		private ItemSynthesize f_itemSynthesize;
		
		private ItemGetDialog f_itemGetDialog;
		
		/// <summary>
		/// Opened positions of the four character buttons, captured after loading. Opening the
		/// panel fans the buttons out from slot 0's position to these.
		/// </summary>
		private Vector3[] f_partyMemberConditionPositions = new Vector3[PARTY_MEMBER_CONDITION_NUM];
		private bool f_partyMemberConditionOpened = false;
		
		/// <summary>
		/// Set by _ItemCommand when the item's discard condition flag is set. While it is set, menu
		/// B means remove instead of combine.
		/// </summary>
		private bool f_itemRemovable;
		
		/// <summary>
		/// These choose the exchange error text. f_errorItemExists is set when an item that cannot
		/// be held in multiples is already in the bag or box.
		/// </summary>
		private bool f_errorItemFull;
		private bool f_errorItemExists;
		
		private Mode f_mode;
		
		/// <summary>
		/// Item type of the slot picked on the transfer screen, and of the slot picked before it. A
		/// post item already moved counts as empty. The two are compared to decide whether an
		/// exchange applies.
		/// </summary>
		private int f_itemType;
		private int f_lastItemType;
		private int f_equippedItemType;
		
		private int f_itemTouchTime;
		
		/// <summary>
		/// Slot objects for the current and previous transfer picks. _ItemExchange writes through
		/// these references into the shared bag and box arrays.
		/// </summary>
		private Belonging f_belonging;
		private Belonging f_lastBelonging;
		
		/// <summary>
		/// Assigned from Work arrays in OnStart. Arrays are reference types, so every edit made
		/// here changes the game's bag and box data directly.
		/// </summary>
		private Belonging[] f_belongingsInBag;
		private Belonging[] f_belongingsInBox;
		
		/// <summary>
		/// Output of the synthesis dialog. Entry 0 goes into the second slot and entry 1 back into
		/// the first; _ItemGet shows entry 0.
		/// </summary>
		private ItemSynthesize.Result[] f_results;
		
		/// <summary>
		/// Sprite part names in Button enum order, starting at Close; index this with (int)button.
		/// </summary>
		private static string[] ButtonNames = new string[] {
			"button_close",
			"button_character_1",
			"button_character_2",
			"button_character_3",
			"button_character_4",
			"button_shop",
			"button_file",
			"button_inbox",
			"button_tray_page_1",
			"button_tray_page_2",
			"button_tray_page_3",
			"button_box_page_1",
			"button_box_page_2",
			"button_box_page_3",
			"button_tray_item_00",
			"button_tray_item_01",
			"button_tray_item_02",
			"button_tray_item_03",
			"button_tray_item_04",
			"button_tray_item_05",
			"button_tray_item_06",
			"button_tray_item_07",
			"button_tray_item_08",
			"button_tray_item_09",
			"button_tray_item_10",
			"button_tray_item_11",
			"button_tray_item_12",
			"button_tray_item_13",
			"button_tray_item_14",
			"button_tray_item_15",
			"button_tray_item_16",
			"button_tray_item_17",
			"button_tray_item_18",
			"button_tray_item_19",
			"button_tray_item_20",
			"button_tray_item_21",
			"button_tray_item_22",
			"button_tray_item_23",
			"button_tray_item_24",
			"button_tray_item_25",
			"button_tray_item_26",
			"button_tray_item_27",
			"button_tray_item_28",
			"button_tray_item_29",
			"button_box_item_00",
			"button_box_item_01",
			"button_box_item_02",
			"button_box_item_03",
			"button_box_item_04",
			"button_box_item_05",
			"button_box_item_06",
			"button_box_item_07",
			"button_box_item_08",
			"button_box_item_09",
			"button_box_item_10",
			"button_box_item_11",
			"button_box_item_12",
			"button_box_item_13",
			"button_box_item_14",
			"button_box_item_15",
			"button_box_item_16",
			"button_box_item_17",
			"button_box_item_18",
			"button_box_item_19",
			"button_box_item_20",
			"button_box_item_21",
			"button_box_item_22",
			"button_box_item_23",
			"button_box_item_24",
			"button_box_item_25",
			"button_box_item_26",
			"button_box_item_27",
			"button_box_item_28",
			"button_box_item_29"
		};
		
		/// <summary>
		/// One bag tray table per page of ten slots. UpdateItemBagPage slides them sideways, and
		/// slot / ITEM_PER_PAGE picks the table a cursor belongs to.
		/// </summary>
		private static string[] ItemTrayNamesInBag = new string[] {
			"tray_table_1",
			"tray_table_2",
			"tray_table_3"
		};
		
		private static string[] ItemTrayNamesInBox = new string[] {
			"box_table_1",
			"box_table_2",
			"box_table_3"
		};
		
		/// <summary>
		/// Item part names indexed directly by bag slot number. They are used when drawing a slot's
		/// icon and count digits.
		/// </summary>
		private static string[] ItemNamesForBag = new string[] {
			"button_tray_item_00",
			"button_tray_item_01",
			"button_tray_item_02",
			"button_tray_item_03",
			"button_tray_item_04",
			"button_tray_item_05",
			"button_tray_item_06",
			"button_tray_item_07",
			"button_tray_item_08",
			"button_tray_item_09",
			"button_tray_item_10",
			"button_tray_item_11",
			"button_tray_item_12",
			"button_tray_item_13",
			"button_tray_item_14",
			"button_tray_item_15",
			"button_tray_item_16",
			"button_tray_item_17",
			"button_tray_item_18",
			"button_tray_item_19",
			"button_tray_item_20",
			"button_tray_item_21",
			"button_tray_item_22",
			"button_tray_item_23",
			"button_tray_item_24",
			"button_tray_item_25",
			"button_tray_item_26",
			"button_tray_item_27",
			"button_tray_item_28",
			"button_tray_item_29"
		};
		
		private static string[] ItemNamesForBox = new string[] {
			"button_box_item_00",
			"button_box_item_01",
			"button_box_item_02",
			"button_box_item_03",
			"button_box_item_04",
			"button_box_item_05",
			"button_box_item_06",
			"button_box_item_07",
			"button_box_item_08",
			"button_box_item_09",
			"button_box_item_10",
			"button_box_item_11",
			"button_box_item_12",
			"button_box_item_13",
			"button_box_item_14",
			"button_box_item_15",
			"button_box_item_16",
			"button_box_item_17",
			"button_box_item_18",
			"button_box_item_19",
			"button_box_item_20",
			"button_box_item_21",
			"button_box_item_22",
			"button_box_item_23",
			"button_box_item_24",
			"button_box_item_25",
			"button_box_item_26",
			"button_box_item_27",
			"button_box_item_28",
			"button_box_item_29"
		};
		
		/// <summary>
		/// Digit sprite names for 0 to 9, indexed by a single decimal digit when drawing counts and
		/// percentages.
		/// </summary>
		private static string[] NumberNames = new string[] {
			"number_1_0",
			"number_1_1",
			"number_1_2",
			"number_1_3",
			"number_1_4",
			"number_1_5",
			"number_1_6",
			"number_1_7",
			"number_1_8",
			"number_1_9"
		};
		
		/// <summary>
		/// Indexed by the integer value of Character.GetCondition() in UpdatePartyMemberCondition.
		/// </summary>
		private static string[] ConditionNames = new string[] {
			"condition_fine",
			"condition_normal",
			"condition_caution",
			"condition_danger",
			"condition_poison"
		};
		
		private static string[] StatusButtonNames = new string[] {
			"button_character_1",
			"button_character_2",
			"button_character_3",
			"button_character_4"
		};
		
		/// <summary>
		/// All three prefabs are requested together on the first loading frame. The first one is
		/// the screen this task draws.
		/// </summary>
		private static string[] PrefabNames = new string[] {
			"MenuPrefabs/Subs/sub_status",
			"MenuPrefabs/Subs/sub_status_command",
			"MenuPrefabs/Dialogs/itemcombine_dialog"
		};
		
		/// <summary>
		/// Creates the hidden sprite at once so later phases can draw into it, and places this task
		/// in pause group C.
		/// </summary>
		public override void OnAwake() {
			SetName("StatusView");
			
			SetPauseGroup(Task.PauseGroup.C, false);
			
			CreateSprite();
		}
		
		/// <summary>
		/// Pauses the parent's pause group until OnDestroy resumes it. In Normal mode, the main and
		/// sub cursors and their last picks all start on the saved slot, so one tap on a restored
		/// non-empty slot opens its command menu. ItemBox mode starts with nothing selected.
		/// </summary>
		public override void OnStart() {
			Task.Pause(GetParentTask().GetPauseGroup(), true);
			
			// アイテムを取る時にセーブするため
			Work.game.UpdateBag();
			
			f_belongingsInBag = Work.belongingsInBag;
			f_belongingsInBox = f_mode == Mode.Normal ? Work.playData.belongingsInPost : Work.playData.belongingsInBox;
			
			// Only the Bakabon player type keeps an equipped slot. Other types use -1, so the
			// equip cursor and proficiency display stay hidden.
			if (Work.player.GetType() == Character.Type.Bakabon) {
				f_equippedItemTrayNo = Work.playData.equippedItemTrayNo;
				if (f_equippedItemTrayNo != -1) {
					f_equippedItemType = f_belongingsInBag[f_equippedItemTrayNo].itemType;
				}
			} else {
				f_equippedItemTrayNo = -1;
			}
			
			switch (f_mode) {
			case Mode.Normal:
				// A saved slot at or past the number of slots in use is dropped: with
				// Work.numBelongingsInBag at 20, a saved 25 becomes -1.
				if (Work.playData.selectedItemTrayNo >= Work.numBelongingsInBag) {
					Work.playData.selectedItemTrayNo = -1;
				}
				
				f_itemTrayNos[(int)ItemTrayCursor.BagMain] = Work.playData.selectedItemTrayNo;
				f_itemTrayNos[(int)ItemTrayCursor.BagSub] = Work.playData.selectedItemTrayNo;
				
				f_lastItemTrayNos[(int)ItemTrayCursor.BagMain] = f_itemTrayNos[(int)ItemTrayCursor.BagMain];
				f_lastItemTrayNos[(int)ItemTrayCursor.BagSub] = f_itemTrayNos[(int)ItemTrayCursor.BagSub];
				break;
			case Mode.ItemBox:
				f_itemTrayNos[(int)ItemTrayCursor.BagMain] = -1;
				break;
			}
		}
		
		/// <summary>
		/// Runs one phase method per frame for the current phase. A phase number with no case here
		/// makes the frame do nothing.
		/// </summary>
		public override void OnUpdate() {
			switch (GetPhase()) {
			case PHASE_RESOURCE_LOAD:
				_ResourceLoad();
				break;
			case PHASE_OPEN:
				_Open();
				break;
			case PHASE_MENU_SELECT:
				_MenuSelect();
				break;
			case PHASE_ITEM_SELECT:
				_ItemSelect();
				break;
			case PHASE_CLOSE:
				_Close();
				break;
			case PHASE_ITEM_BAG_PAGE_CHANGE:
				_ItemBagPageChange();
				break;
			case PHASE_ITEM_BOX_PAGE_CHANGE:
				_ItemBoxPageChange();
				break;
			case PHASE_ITEM_COMMAND:
				_ItemCommand();
				break;
			case PHASE_ITEM_EQUIP:
				_ItemEquip();
				break;
			case PHASE_ITEM_UNEQUIP:
				_ItemUnequip();
				break;
			case PHASE_ITEM_SYNTHESIZE:
				_ItemSynthesize();
				break;
			case PHASE_ITEM_GET:
				_ItemGet();
				break;
			case PHASE_ITEM_REMOVE_CONFIRM:
				_ItemRemoveConfirm();
				break;
			case PHASE_ITEM_REMOVE:
				_ItemRemove();
				break;
			case PHASE_GRENADE_GUN_ERROR:
				_GrenadeGunError();
				break;
			case PHASE_SYNTHESIZE_FAILED:
				_SynthesizeFailed();
				break;
			case PHASE_ITEM_CHECK:
				_ItemCheck();
				break;
			case PHASE_TRANSFERRED_ITEM_SELECT:
				_TransferredItemSelect();
				break;
			case PHASE_ITEM_EXCHANGE_ERROR:
				_ItemExchangeError();
				break;
			case PHASE_ITEM_EXCHANGE:
				_ItemExchange();
				break;
			case PHASE_SHOP:
				_Shop();
				break;
			case PHASE_DOCUMENT_VIEW:
				_DocumentView();
				break;
			case PHASE_POST:
				_Post();
				break;
			case PHASE_SUB_CALL:
				_SubCall();
				break;
			case PHASE_SUB_RETURN:
				_SubReturn();
				break;
			}
		}
		
		/// <summary>
		/// In Normal mode, saves the main cursor for the next opening; for Bakabon, also saves the
		/// equipped slot. It then removes the sprite and resumes the parent pause group that
		/// OnStart paused.
		/// </summary>
		public override void OnDestroy() {
			switch (f_mode) {
			case Mode.Normal:
				Work.playData.selectedItemTrayNo = f_itemTrayNos[(int)ItemTrayCursor.BagMain];
				break;
			case Mode.ItemBox:
				break;
			}
			
			if (Work.player.GetType() == Character.Type.Bakabon) {
				Work.playData.equippedItemTrayNo = f_equippedItemTrayNo;
			}
			
			DeleteSprite();
			
			Task.Pause(GetParentTask().GetPauseGroup(), false);
		}
		
		/// <summary>
		/// Builds the sprite only when none exists, on the UI layer with point text filtering at
		/// Z_SUB depth, and leaves it hidden until _Open shows it.
		/// </summary>
		protected void CreateSprite() {
			if (f_sprite == null) {
				f_sprite = graphic.AddSprite(typeof(MenuSprite)) as MenuSprite;
				
				f_sprite.SetName("Dialog_sprite");
				
				f_sprite.SetRenderTarget(Define.LAYER_UI, true);
				
				f_sprite.SetTextFilterMode(MenuSprite.TextFilterMode.Point);
				
				f_sprite.SetPosition(0.0f, 0.0f, Define.Z_SUB);
				
				f_sprite.Hide();
			}
		}
		
		/// <summary>
		/// Nulling the field lets a later CreateSprite call build a new sprite.
		/// </summary>
		protected void DeleteSprite() {
			if (f_sprite != null) {
				graphic.RemoveSprite(f_sprite);
				
				f_sprite = null;
			}
		}
		
		/// <summary>
		/// Frame 0 requests all prefabs. Later frames poll until loading ends, then bind the sprite
		/// to the status prefab, prepare it and move to PHASE_OPEN. The character button positions
		/// are read here, before any open or close animation moves them, so they hold the opened
		/// layout.
		/// </summary>
		private void _ResourceLoad() {
			if (GetPhaseTime() == 0) {
				resourceLoader.LoadRsPrefab(PrefabNames);
			} else {
				if ( !resourceLoader.IsLoading() ){
					f_sprite.SetData("MenuPrefabs/Subs/sub_status");
					
					f_sprite.PlayAnimation("wait");
					
					f_sprite.SetScale(Screen.width * display.GetScreenScale(), Screen.height * display.GetScreenScale(), 1.0f, "base");
					
					for (int i = 0; i < PARTY_MEMBER_CONDITION_NUM; i++) {
						f_partyMemberConditionPositions[i] = f_sprite.GetPosition(ButtonNames[(int)Button.Character_1 + i]);
					}
					
					// All selection and equip cursors start hidden. UpdateSelectedItem and
					// UpdateEquippedItem later show the one that is needed.
					for (int i = 0; i < ItemTrayNamesInBag.Length; i++) {
						f_sprite.Hide("cursor_1", ItemTrayNamesInBag[i]);
						f_sprite.Hide("cursor_2", ItemTrayNamesInBag[i]);
						f_sprite.Hide("cursor_e", ItemTrayNamesInBag[i]);
					}
					
					for (int i = 0; i < ItemTrayNamesInBox.Length; i++) {
						f_sprite.Hide("cursor_3", ItemTrayNamesInBox[i]);
					}
					
					UpdateNoticeMarkOfShop();
					UpdateNoticeMarkOfPost();
					
					f_sprite.SetSprite("000", "view");
					f_sprite.SetSprite("000", "equip");
					f_sprite.SetText(string.Empty, "text_message");
					
					// Integer division truncates toward zero, so an unselected -1 gives page 0 and
					// slot 17 gives page 1.
					f_bagPageNo = f_itemTrayNos[(int)ItemTrayCursor.BagMain] / ITEM_PER_PAGE;
					f_boxPageNo = f_mode == Mode.Normal ? f_itemTrayNos[(int)ItemTrayCursor.Post] / ITEM_PER_PAGE : f_itemTrayNos[(int)ItemTrayCursor.Box] / ITEM_PER_PAGE;
					
					// The shop purchase flags at indices 5 and 6 each add one page. One set flag
					// shows page buttons 1 and 2, both show all three, and none hides them.
					int pageNum = 0;
					pageNum += Work.playData.shopItemPurchaseds[5] ? 1 : 0;
					pageNum += Work.playData.shopItemPurchaseds[6] ? 1 : 0;
					
					HideButton(Button.Bag_Page_1);
					HideButton(Button.Bag_Page_2);
					HideButton(Button.Bag_Page_3);
					if (pageNum >= 1) {
						ShowButton(Button.Bag_Page_1);
						ShowButton(Button.Bag_Page_2);
					}
					if (pageNum >= 2) {
						ShowButton(Button.Bag_Page_3);
					}
					
					// Blanks every bag and box slot before _Open draws the real contents.
					ResetAllItemTray();
					
					SetPhase(PHASE_OPEN);
				}
			}
		}
		
		/// <summary>
		/// Frame 0 shows the sprite, draws the equip panel, party, pages and trays for the mode,
		/// and starts a 5-frame fade-in. After the fade, Normal mode goes to menu selection and
		/// ItemBox mode goes straight to the transfer screen.
		/// </summary>
		private void _Open() {
			if (GetPhaseTime() == 0) {
				f_sprite.Show();
				
				UpdateEquippedItem();
				
				UpdatePartyMemberCondition();
				
				UpdateItemBagPage();
				UpdateItemBoxPage();
				
				switch (f_mode) {
				case Mode.Normal:
					ChangeToNormalScreen();
					UpdateItemTrayInBag();
					ShowContinueCount();
					break;
				case Mode.ItemBox:
					ChangeToItemBoxScreen();
					UpdateItemTrayInBag();
					UpdateItemTrayInBox();
					break;
				}
				
				Work.transition.FadeIn(5);
			} else {
				if ( !Work.transition.IsPlaying() ){
					SetPhase(f_mode == Mode.Normal ? PHASE_MENU_SELECT : PHASE_TRANSFERRED_ITEM_SELECT);
				}
			}
		}
		
		/// <summary>
		/// Main menu phase. Setup restores the normal layout, places the main cursor without
		/// animation and clears the sub cursor's last pick, so combining always needs two fresh
		/// taps. After setup, the lowest-numbered decided button wins each frame, and the joypad B
		/// button overrides it as Close.
		/// </summary>
		private void _MenuSelect() {
			if( GetPhaseTime() == 0 ) {
				ChangeToNormalScreen();
				
				f_sprite.Hide("cursor_2");
				
				f_sprite.Hide("text_guide");
				
				UpdateSelectedItem(0, ItemTrayCursor.BagMain);
				
				UpdateItemBagPage(0);
				
				f_lastItemTrayNos[(int)ItemTrayCursor.BagSub] = -1;
				
				UpdateNoticeMarkOfShop();
				UpdateNoticeMarkOfPost();
				ShowContinueCount();
				
				// When an equipped weapon cannot shoot, a tutorial may play. If it does, phase
				// time goes back to 0 and the method returns before buttons are enabled, so the
				// setup block can be entered again.
				if (Work.game.GetEquippedItemType() != Define.ITEM_TYPE_NONE  &&  !Work.game.CanEquippedItemShot()) {
					if (Work.PlayTutorial(180080)) {
						SetPhaseTime(0);
						
						return;
					}
				}
				
				f_sprite.EnableButton();
			}
			
			
			//
			// ステータス画面のメニュー選択
			//

			f_selectedButton = Button.None;
			for (int i = 0; i < (int)Button.Num; i++) {
				if (IsButtonDecided((Button)i)) {
					f_selectedButton = (Button)i;
					break;
				}
			}
			
			if (input.joypad.IsButtonDown(Joypad.Button.B)) {
				f_selectedButton = Button.Close;
			}

			if (f_selectedButton != Button.None) {
				switch (f_selectedButton) {
				// Bag_Page_1 to Bag_Page_3 map to pages 0 to 2. Picking the current page does
				// nothing; any other page goes to the page change phase, which animates and then
				// comes back here.
				case Button.Bag_Page_1:
				case Button.Bag_Page_2:
				case Button.Bag_Page_3:
					ClosePartyMemberCondition();
					
					int n = (int)f_selectedButton - (int)Button.Bag_Page_1;
					if (n != f_bagPageNo) {
						sound.effect.Play(Define.SE_PAGE, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
						
						f_bagPageNo = n;
						
						SetPhase(PHASE_ITEM_BAG_PAGE_CHANGE);
					}
					break;
				case Button.Close:
					sound.effect.Play(Define.SE_CANCEL, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
					
					SetPhase(PHASE_CLOSE);
					break;
				case Button.Character_1:
					sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
					
					// Character_1 toggles the party panel. The panel opens with character buttons
					// 2 to 4 shown but disabled.
					if (f_partyMemberConditionOpened) {
						ClosePartyMemberCondition();
					} else {
						OpenPartyMemberCondition(false);
					}
					break;
				// Post switches to the transfer screen directly, without the fade used for the
				// shop and documents.
				case Button.Post:
					sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
					SetPhase(PHASE_TRANSFERRED_ITEM_SELECT);
					break;
				case Button.Shop:
					sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
					
					CallToSub(PHASE_SHOP);
					break;
				case Button.Document:
					sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
					
					CallToSub(PHASE_DOCUMENT_VIEW);
					break;
				// Any other button is an item slot. The first tap on a slot selects it with a
				// 10-frame animation, and a second tap on the same non-empty slot opens the
				// command dialog.
				default:
					ClosePartyMemberCondition();
					
					sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
					
					f_itemTrayNos[(int)ItemTrayCursor.BagMain] = (int)f_selectedButton - (int)Button.Bag_Item_00;
					
					int currentItemType = f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagMain]].itemType;
					
					if (f_itemTrayNos[(int)ItemTrayCursor.BagMain] == f_lastItemTrayNos[(int)ItemTrayCursor.BagMain] && currentItemType != Define.ITEM_TYPE_NONE) {
						SetPhase(PHASE_ITEM_COMMAND);
					} else {
						UpdateSelectedItem(10, ItemTrayCursor.BagMain);
					}

					f_lastItemTrayNos[(int)ItemTrayCursor.BagMain] = f_itemTrayNos[(int)ItemTrayCursor.BagMain];
					break;
				}
			} else if (input.touchPanel.GetTouchStatus(0) == TouchPanel.TouchStatus.Ended) {
				ClosePartyMemberCondition();
			}
		}
		
		/// <summary>
		/// Picks the second item to combine with the main slot chosen earlier; this phase is
		/// reached from command menu B. B or Close returns to the menu, while character, shop,
		/// document and post buttons are ignored here.
		/// </summary>
		private void _ItemSelect() {
			if (GetPhaseTime() == 0) {
				if (Work.PlayTutorial(180090)) {
					SetPhaseTime(0);
					
					return;
				}
				
				ChangeToItemSynthesizeScreen();
				
				f_sprite.SetText(Data.GetText(3030), "text_guide");
				
				HideContinueCount();
				
				f_sprite.EnableButton();
			}
			
			f_selectedButton = Button.None;
			for (int i = 0; i < (int)Button.Num; i++) {
				if (IsButtonDecided((Button)i)) {
					f_selectedButton = (Button)i;
					break;
				}
			}
			if (input.joypad.IsButtonDown(Joypad.Button.B)) {
				f_selectedButton = Button.Close;
			}
			
			
			if (f_selectedButton != Button.None) {
				switch (f_selectedButton) {
				case Button.Bag_Page_1:
				case Button.Bag_Page_2:
				case Button.Bag_Page_3:
					ClosePartyMemberCondition();
					
					int n = (int)f_selectedButton - (int)Button.Bag_Page_1;
					if (n != f_bagPageNo) {
						sound.effect.Play(Define.SE_PAGE, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
						
						f_bagPageNo = n;
						
						SetPhase(PHASE_ITEM_BAG_PAGE_CHANGE);
					}
					break;
				case Button.Close:
					sound.effect.Play(Define.SE_CANCEL, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
					
					SetPhase(PHASE_MENU_SELECT);
					break;
				case Button.Character_1:
				case Button.Shop:
				case Button.Document:
				case Button.Post:
					break;
				default:
					ClosePartyMemberCondition();
					
					sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
					
					f_itemTrayNos[(int)ItemTrayCursor.BagSub] = (int)f_selectedButton - (int)Button.Bag_Item_00;
					
					int currentItemType = f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagMain]].itemType;
					int currentItemCount = f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagMain]].count;
					
					int selectedItemType = f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagSub]].itemType;
					int selectedItemCount = f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagSub]].count;
					
					// Combining starts only on a second tap on the same non-empty slot, and that
					// slot must differ from the main slot. Example: with main slot 3, tapping 7
					// once selects it and tapping 7 again combines; tapping 3 only moves the sub
					// cursor.
					if (f_itemTrayNos[(int)ItemTrayCursor.BagSub] == f_lastItemTrayNos[(int)ItemTrayCursor.BagSub] && f_itemTrayNos[(int)ItemTrayCursor.BagSub] != f_itemTrayNos[(int)ItemTrayCursor.BagMain] && selectedItemType != Define.ITEM_TYPE_NONE) {
						// A zero grenade gun ammo type is replaced with the first bullet type
						// before the check below.
						if (Work.playData.grenadeGunItemType == 0) {
							Work.playData.grenadeGunItemType = Define.ITEM_TYPE_BULLET1_FOR_GRENADE_GUN;
						}
						
						// When either item is the grenade gun, the pair is refused with an error
						// dialog if both counts are non-zero and neither item is the loaded ammo
						// type. Otherwise the pair goes on to combining.
						if (currentItemType == Define.ITEM_TYPE_WEAPON_GRENADE_GUN || selectedItemType == Define.ITEM_TYPE_WEAPON_GRENADE_GUN) {
							// 手榴弾筒に爆弾がセットされている
							if (currentItemCount != 0 && selectedItemCount != 0 && currentItemType != Work.playData.grenadeGunItemType && selectedItemType != Work.playData.grenadeGunItemType) {
								SetPhase(PHASE_GRENADE_GUN_ERROR);
							} else {
								SetPhase(PHASE_ITEM_SYNTHESIZE);
							}
						} else {
							SetPhase(PHASE_ITEM_SYNTHESIZE);
						}
					} else {
						UpdateSelectedItem(10, ItemTrayCursor.BagSub);
					}
					
					f_lastItemTrayNos[(int)ItemTrayCursor.BagSub] = f_itemTrayNos[(int)ItemTrayCursor.BagSub];
					break;
				}
			}
			
			
			// テキストの点滅
			if (GetPhaseTime() / 10 % 2 == 0) {
				// The text is visible for phase times 0 to 9 and hidden for 10 to 19, repeating
				// every 20 frames.
				f_sprite.Show("text_guide");
			} else {
				f_sprite.Hide("text_guide");
			}
		}
		
		/// <summary>
		/// Moves items between the bag and the box side. In Normal mode the box side is the post
		/// and items only travel from post to bag; in ItemBox mode any two slots on opposite sides
		/// swap. Setup clears both picks, and outside ItemBox mode it also switches to the post
		/// layout and may play a tutorial. Buttons are enabled before that tutorial check.
		/// </summary>
		private void _TransferredItemSelect() {
			if (GetPhaseTime() == 0) {
				f_sprite.EnableButton();
				
				if (f_mode != Mode.ItemBox) {
					ChangeToPostScreen();
					UpdateItemTrayInBox();
				}
				
				HideContinueCount();
				
				f_itemTrayNos[(int)ItemTrayCursor.BagMain] = -1;
				f_lastItemTrayNos[(int)ItemTrayCursor.BagMain] = -1;
				
				f_belonging = null;
				f_lastBelonging = null;
				f_itemType = Define.ITEM_TYPE_NONE;
				f_lastItemType = Define.ITEM_TYPE_NONE;
				
				UpdateSelectedItem(0, ItemTrayCursor.BagMain, false);
				
				UpdateItemBagPage();
				UpdateItemBoxPage();
				
				if (f_mode != Mode.ItemBox) {
					if (Work.PlayTutorial(180100)) {
						return;
					}
				}
			}
			
			f_selectedButton = Button.None;
			for (int i = 0; i < (int)Button.Num; i++) {
				if (IsButtonDecided((Button)i)) {
					f_selectedButton = (Button)i;
					break;
				}
			}
			if (input.joypad.IsButtonDown(Joypad.Button.B)) {
				f_selectedButton = Button.Close;
			}
			
			if (f_selectedButton != Button.None) {
				switch (f_selectedButton) {
				case Button.Bag_Page_1:
				case Button.Bag_Page_2:
				case Button.Bag_Page_3:
					int n = (int)f_selectedButton - (int)Button.Bag_Page_1;
					if (n != f_bagPageNo) {
						sound.effect.Play(Define.SE_PAGE, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
						
						f_bagPageNo = n;
						
						SetPhase(PHASE_ITEM_BAG_PAGE_CHANGE);
					}
					break;
				case Button.Box_Page_1:
				case Button.Box_Page_2:
				case Button.Box_Page_3:
					int m = (int)f_selectedButton - (int)Button.Box_Page_1;
					if (m != f_boxPageNo) {
						sound.effect.Play(Define.SE_PAGE, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
						
						f_boxPageNo = m;
						
						SetPhase(PHASE_ITEM_BOX_PAGE_CHANGE);
					}
					break;
				case Button.Close:
					sound.effect.Play(Define.SE_CANCEL, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
					
					// A main cursor at or past Work.numBelongingsInBag is cleared before leaving,
					// so menu selection and OnDestroy never keep such a slot.
					if (f_itemTrayNos[(int)ItemTrayCursor.BagMain] >= Work.numBelongingsInBag) {
						f_itemTrayNos[(int)ItemTrayCursor.BagMain] = -1;
						f_lastItemTrayNos[(int)ItemTrayCursor.BagMain] = -1;
						
						UpdateSelectedItem(0, ItemTrayCursor.BagMain, false);
					}
					
					// Normal mode returns to the menu. ItemBox mode has no menu, so it closes the
					// view.
					if (f_mode != Mode.ItemBox) {
						SetPhase(PHASE_MENU_SELECT);
					} else {
						SetPhase(PHASE_CLOSE);
					}
					break;
				default:
					// Tray numbers past the bag length are box slots: with a 30-slot bag,
					// Box_Item_05 becomes 35 and box index 5. A post item already marked moved
					// counts as empty.
					f_itemTrayNos[(int)ItemTrayCursor.BagMain] = (int)f_selectedButton - (int)Button.Bag_Item_00;
					
					if (f_itemTrayNos[(int)ItemTrayCursor.BagMain] >= f_belongingsInBag.Length) {
						int boxItemTrayNo = f_itemTrayNos[(int)ItemTrayCursor.BagMain] - f_belongingsInBag.Length;
						
						f_belonging = f_belongingsInBox[boxItemTrayNo];
						
						// 引き渡し済みアイテム
						f_itemType = f_belonging.moved ? Define.ITEM_TYPE_NONE : f_belonging.itemType;
					} else {
						int bagItemTrayNo = f_itemTrayNos[(int)ItemTrayCursor.BagMain];
						
						f_belonging = f_belongingsInBag[bagItemTrayNo];
						
						f_itemType = f_belonging.itemType;
					}
					
					// An exchange is considered only when both picks exist and lie on opposite
					// sides of the bag length.
					if (f_itemTrayNos[(int)ItemTrayCursor.BagMain] >= 0 && f_lastItemTrayNos[(int)ItemTrayCursor.BagMain] >= 0) {
						if ((f_itemTrayNos[(int)ItemTrayCursor.BagMain] >= f_belongingsInBag.Length  &&  f_lastItemTrayNos[(int)ItemTrayCursor.BagMain] < f_belongingsInBag.Length) || (f_itemTrayNos[(int)ItemTrayCursor.BagMain] < f_belongingsInBag.Length  &&  f_lastItemTrayNos[(int)ItemTrayCursor.BagMain] >= f_belongingsInBag.Length)) {
							// ItemBox mode swaps whenever at least one of the two slots holds an
							// item, so moving an item into an empty slot on either side works.
							if (f_mode == Mode.ItemBox) {
								if (f_itemType != Define.ITEM_TYPE_NONE || f_lastItemType != Define.ITEM_TYPE_NONE) {
									UpdateSelectedItem(10, ItemTrayCursor.BagMain, false);
									
									SetPhase(PHASE_ITEM_EXCHANGE);
								}
							} else {
								// Normal mode only accepts a post item dropped onto an empty bag
								// slot. The previous pick is always on the box side here, because
								// the code below never remembers a bag pick in Normal mode.
								if (f_itemType == Define.ITEM_TYPE_NONE && f_lastItemType != Define.ITEM_TYPE_NONE) {
									UpdateSelectedItem(10, ItemTrayCursor.BagMain, false);
									
									f_errorItemExists = false;
									
									// An item that cannot be held in multiples is refused when one
									// is already in the bag or the box.
									ItemInfo itemInfo = Data.GetItemInfoBySerialNo(f_lastItemType);
									if (itemInfo.haveMany == false) {
										if (	Work.playData.HaveItemInBag(f_lastItemType)
											||  Work.playData.HaveItemInBox(f_lastItemType)
										) {
											f_errorItemExists = true;
										}
									}
									
									SetPhase(f_errorItemExists ? PHASE_ITEM_EXCHANGE_ERROR : PHASE_ITEM_EXCHANGE);
								}
							}
						}
					}
					
					// Still being in this phase means no exchange started. Box-side picks, and
					// every pick in ItemBox mode, are remembered as the source; a bag pick in
					// Normal mode is cleared with the cancel sound. When an exchange did start,
					// only the decision sound plays.
					if (GetPhase() == PHASE_TRANSFERRED_ITEM_SELECT) {
                        if (f_mode == Mode.ItemBox || f_itemTrayNos[(int)ItemTrayCursor.BagMain] >= f_belongingsInBag.Length) {
							f_lastItemTrayNos[(int)ItemTrayCursor.BagMain] = f_itemTrayNos[(int)ItemTrayCursor.BagMain];
							
							f_lastBelonging = f_belonging;
							f_lastItemType = f_itemType;
							
							sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
						} else {
							f_lastItemTrayNos[(int)ItemTrayCursor.BagMain] = -1;
							f_itemTrayNos[(int)ItemTrayCursor.BagMain] = -1;
							
							sound.effect.Play(Define.SE_CANCEL, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
						}
						
						UpdateSelectedItem(10, ItemTrayCursor.BagMain, true);
					} else {
						sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
					}
					break;
				}
			}
		}
		
		/// <summary>
		/// Waits five frames with buttons disabled, then performs the transfer once at phase time
		/// 5. It then returns to the transfer screen, whose setup clears both picks.
		/// </summary>
		private void _ItemExchange() {
			if (GetPhaseTime() == 0) {
				//一部黄色から水色が見えるので暫定処置
				f_sprite.DisableButton();
			}
			
			if (GetPhaseTime() == 5) {
				sound.effect.Play(Define.SE_FIT, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
				
				// ItemBox mode swaps type and count through a temporary Belonging. Normal mode
				// copies the post item into the empty bag slot and marks the post slot moved,
				// which draws it at 0.35 alpha and makes it count as empty from then on.
				if (f_mode == Mode.ItemBox) {
					Belonging temp = new Belonging();
					temp.itemType = f_belonging.itemType;
					temp.count = f_belonging.count;
					
					f_belonging.itemType = f_lastBelonging.itemType;
					f_belonging.count = f_lastBelonging.count;
					
					f_lastBelonging.itemType = temp.itemType;
					f_lastBelonging.count = temp.count;
				} else {
					f_lastBelonging.moved = true;
					
					f_belonging.itemType = f_lastBelonging.itemType;
					f_belonging.count = f_lastBelonging.count;
				}
				
				// If either affected slot was the equipped one, the equipped slot drops to -1, so
				// the equip cursor never stays on a slot whose content changed.
				if (f_equippedItemTrayNo == f_itemTrayNos[(int)ItemTrayCursor.BagMain] || f_equippedItemTrayNo == f_lastItemTrayNos[(int)ItemTrayCursor.BagMain]) {
					f_equippedItemTrayNo = -1;
				}
				
				UpdateItemTrayInBag();
				UpdateItemTrayInBox();
				
				UpdateSelectedItem(0, ItemTrayCursor.BagMain, false);
				
				UpdateEquippedItem();
				
				UpdateItemBagPage();
				
				SetPhase(PHASE_TRANSFERRED_ITEM_SELECT);
			}
		}
		
		/// <summary>
		/// Runs one OK dialog through Work.okDialog: it is created when the field is null, closed
		/// on decision, and exited and cleared once closed, after which the transfer screen
		/// resumes. The message is text 1075 when f_errorItemFull is set and a fixed inline string
		/// otherwise.
		/// </summary>
		private void _ItemExchangeError() {
			if (Work.okDialog == null) {
				f_sprite.DisableButton();
				
				sound.effect.Play(Define.SE_ERROR, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
				
				Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
				
				Work.okDialog.SetMessage(f_errorItemFull ? Data.GetText(1075) : "複数持てないアイテムのため\n受け取れません"  );
				
				Work.okDialog.Open();
			} else {
				if (Work.okDialog.IsMenuDecided()) {
					if (Work.okDialog.IsOpened()) {
						Work.okDialog.Close();
					} else if (Work.okDialog.IsClosed()) {
						SetPhase(PHASE_TRANSFERRED_ITEM_SELECT);
						
						Work.okDialog.Exit();
						
						Work.okDialog = null;
					}
				}
			}
		}
		
		/// <summary>
		/// Uses the same OK dialog cycle as the other error phases. On close it goes back to
		/// picking the second item, so the main slot stays selected.
		/// </summary>
		private void _GrenadeGunError() {
			if (Work.okDialog == null) {
				f_sprite.DisableButton();
				
				sound.effect.Play(Define.SE_ERROR, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
				
				Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
				
				Work.okDialog.SetMessage(Data.GetText(1120));
				
				Work.okDialog.Open();
			} else {
				if (Work.okDialog.IsMenuDecided()) {
					if (Work.okDialog.IsOpened()) {
						Work.okDialog.Close();
					} else if (Work.okDialog.IsClosed()) {
						Work.okDialog.Exit();
						
						Work.okDialog = null;
						
						SetPhase(PHASE_ITEM_SELECT);
					}
				}
			}
		}
		
		/// <summary>
		/// Creates the ItemSynthesize dialog with the type and count of both slots, waits for a
		/// decision, closes it, and handles the result once it is closed. The dialog is exited and
		/// its field nulled on both branches, so the next entry creates a new one.
		/// </summary>
		private void _ItemSynthesize() {
			if (f_itemSynthesize == null) {
				f_sprite.DisableButton();
				
				f_sprite.SetText(string.Empty, "text_guide");
				
				int mainItemType = f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagMain]].itemType;
				int mainCount = f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagMain]].count;
				
				int subItemType = f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagSub]].itemType;
				int subCount = f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagSub]].count;
				
				f_itemSynthesize = AddTask(typeof(ItemSynthesize)) as ItemSynthesize;
				
				f_itemSynthesize.SetItemType(mainItemType, mainCount, subItemType, subCount);
				
				f_itemSynthesize.Open();
			} else {
				if (f_itemSynthesize.IsMenuDecided()) {
					if (f_itemSynthesize.IsOpened()) {
						f_itemSynthesize.Close();
					} else if (f_itemSynthesize.IsClosed()) {
						f_results = f_itemSynthesize.GetResult();
						
						// OK with a non-empty first result commits. Anything else goes back to
						// partner picking without changing the bag.
						if (f_itemSynthesize.GetSelectedMenu() == Dialog.Menu.OK  && f_results[0].itemType != Define.ITEM_TYPE_NONE) {
							bool isCombined = false;
							bool isNoGood = false;
							
							// A result that differs from both inputs is a new item. Its
							// after-obtain script ID, if positive, is stored for _ItemGet, and a
							// result matching item 500560's serial counts as a failed combine
							// instead of a success. A result equal to either input counts as a
							// plain merge.
							if (f_results[0].itemType != f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagMain]].itemType  && f_results[0].itemType != f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagSub]].itemType) {
								ItemInfo itemInfo = Data.GetItemInfoBySerialNo(f_results[0].itemType);
								if (itemInfo.afterObtainScripID > 0) {
									Work.eventIDOfAfterItemSynthesis = itemInfo.afterObtainScripID;
								}
								
								if (f_results[0].itemType == Data.GetItemInfo(500560).serialNo) {
									isNoGood = true;
								} else {
									isCombined = true;
								}
							}
							
							// Both slots are emptied first, so if the second result is empty the
							// main slot stays empty. Example: main slot 2 and sub slot 14 with
							// only result 0 leaves slot 2 empty and puts the result in slot 14;
							// the equipped slot follows 2 to 14, and the cursor and page move to
							// 14 and page 1.
							f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagMain]].itemType = Define.ITEM_TYPE_NONE;
							f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagMain]].count = 0;
							
							f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagSub]].itemType = Define.ITEM_TYPE_NONE;
							f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagSub]].count = 0;
							
							if (f_results[0].itemType != Define.ITEM_TYPE_NONE) {
								f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagSub]].itemType = f_results[0].itemType;
								f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagSub]].count = f_results[0].count;
							}
							if (f_results[1].itemType != Define.ITEM_TYPE_NONE) {
								f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagMain]].itemType = f_results[1].itemType;
								f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagMain]].count = f_results[1].count;
							}
							
							// The equipped weapon follows the main slot's content into the sub
							// slot.
							if (f_equippedItemTrayNo == f_itemTrayNos[(int)ItemTrayCursor.BagMain]) {
								f_equippedItemTrayNo = f_itemTrayNos[(int)ItemTrayCursor.BagSub];
							}
							
							f_bagPageNo = f_itemTrayNos[(int)ItemTrayCursor.BagSub] / ITEM_PER_PAGE;
							f_itemTrayNos[(int)ItemTrayCursor.BagMain] = f_itemTrayNos[(int)ItemTrayCursor.BagSub];
							
							UpdateItemTrayInBag();
							UpdateEquippedItem();
							
							UpdateItemBagPage();
							
							// A new item opens the item-get dialog and the failure item opens an
							// error dialog. A merge plays the fit sound, animates the cursor and
							// returns to the menu.
							if (isCombined) {
								UpdateSelectedItem(0, ItemTrayCursor.BagMain, true);
								
								SetPhase(PHASE_ITEM_GET);
							} else if (isNoGood) {
								UpdateSelectedItem(0, ItemTrayCursor.BagMain, true);
								
								SetPhase(PHASE_SYNTHESIZE_FAILED);
							} else {
								sound.effect.Play(Define.SE_FIT, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
								
								UpdateSelectedItem(10, ItemTrayCursor.BagMain, true);
								
								SetPhase(PHASE_MENU_SELECT);
							}
						} else {
							SetPhase(PHASE_ITEM_SELECT);
						}
						
						f_itemSynthesize.Exit();
						
						f_itemSynthesize = null;
					}
				}
			}
		}
		
		/// <summary>
		/// Shows result 0 in an ItemGetDialog with both bag cursors hidden. After it closes, a
		/// stored after-synthesis event ID other than -1 closes the whole view; otherwise the menu
		/// resumes.
		/// </summary>
		private void _ItemGet() {
			if (f_itemGetDialog == null) {
				sound.effect.Play(Define.SE_FINDITEMS, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
				
				f_sprite.Hide("cursor_1");
				
				f_sprite.Hide("cursor_2");
				
				f_itemGetDialog = AddTask(typeof(ItemGetDialog)) as ItemGetDialog;
				
				f_itemGetDialog.SetItemType(f_results[0].itemType);
				
				f_itemGetDialog.Open();
			} else {
				if (f_itemGetDialog.IsMenuDecided()) {
					if (f_itemGetDialog.IsOpened()) {
						f_itemGetDialog.Close();
					} else if (f_itemGetDialog.IsClosed()) {
						if (Work.eventIDOfAfterItemSynthesis == -1) {
							SetPhase(PHASE_MENU_SELECT);
						} else {
							SetPhase(PHASE_CLOSE);
						}
						
						f_itemGetDialog.Exit();
						
						f_itemGetDialog = null;
					}
				}
			}
		}
		
		/// <summary>
		/// Asks yes or no before discarding the item in f_itemType, naming it with name2 once the
		/// item's checked flag is set. The dialog is put into this task's pause group. Yes goes to
		/// removal and No goes back to the menu.
		/// </summary>
		private void _ItemRemoveConfirm() {
			if (GetPhaseTime() == 0) {
				sound.effect.Play(Define.SE_QUESTION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
				
				ItemInfo itemInfo = Data.GetItemInfoBySerialNo(f_itemType);
				
				string itemName = Work.playData.IsFlagSet(Define.FLAG_ITEM_000_CHECKED + f_itemType) ? itemInfo.name2 : itemInfo.name;
				
				Work.yesNoDialog = AddTask(typeof(YesNoDialog)) as YesNoDialog;
				
				Work.yesNoDialog.SetPauseGroup(GetPauseGroup(), false);
				
				string message = Data.GetText(1100);
				message = message.Replace("<ITEM_NAME>",	itemName);
				Work.yesNoDialog.SetMessage(message);
				
				Work.yesNoDialog.SetMenuLabel(Dialog.Menu.Yes, Data.GetText(1101));
				
				Work.yesNoDialog.SetMenuLabel(Dialog.Menu.No, Data.GetText(1102));
				
				Work.yesNoDialog.Open();
			} else {
				if (Work.yesNoDialog.IsMenuDecided()) {
					if (Work.yesNoDialog.IsOpened()) {
						Work.yesNoDialog.Close();
					}
					if (Work.yesNoDialog.IsClosed()) {
						switch (Work.yesNoDialog.GetSelectedMenu()) {
						case Dialog.Menu.Yes:
							SetPhase(PHASE_ITEM_REMOVE);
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
		/// Empties the main slot and redraws before the OK dialog opens, so the dialog only reports
		/// a removal already made. The item name comes from f_itemType, which _ItemCommand set, not
		/// from the slot being cleared.
		/// </summary>
		private void _ItemRemove() {
			if (Work.okDialog == null) {
				sound.effect.Play(Define.SE_FIT, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
				
				ItemInfo itemInfo = Data.GetItemInfoBySerialNo(f_itemType);
				
				string itemName = Work.playData.IsFlagSet(Define.FLAG_ITEM_000_CHECKED + f_itemType) ? itemInfo.name2 : itemInfo.name;
				
				int itemTrayNo = f_itemTrayNos[(int)ItemTrayCursor.BagMain];
				
				f_belongingsInBag[itemTrayNo].itemType = Define.ITEM_TYPE_NONE;
				f_belongingsInBag[itemTrayNo].count = 0;
				
				UpdateItemTrayInBag();
				UpdateSelectedItem(0, ItemTrayCursor.BagMain, true);
				
				Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
				
				string message = Data.GetText(1110);
				message = message.Replace("<ITEM_NAME>",	itemName);
				Work.okDialog.SetMessage(message);
				
				Work.okDialog.Open();
			} else {
				if (Work.okDialog.IsMenuDecided()) {
					if (Work.okDialog.IsOpened()) {
						Work.okDialog.Close();
					} else if (Work.okDialog.IsClosed()) {
						Work.okDialog.Exit();
						
						Work.okDialog = null;
						
						SetPhase(PHASE_MENU_SELECT);
					}
				}
			}
		}
		
		/// <summary>
		/// Reports the failed combine with text 1070. The bag was already updated in
		/// _ItemSynthesize, so closing the dialog just returns to the menu.
		/// </summary>
		private void _SynthesizeFailed() {
			if (Work.okDialog == null) {
				f_sprite.DisableButton();
				
				sound.effect.Play(Define.SE_ERROR, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
				
				Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
				
				Work.okDialog.SetMessage(Data.GetText(1070));
				
				Work.okDialog.Open();
			} else {
				if (Work.okDialog.IsMenuDecided()) {
					if (Work.okDialog.IsOpened()) {
						Work.okDialog.Close();
					} else if (Work.okDialog.IsClosed()) {
						SetPhase(PHASE_MENU_SELECT);
						
						Work.okDialog.Exit();
						
						Work.okDialog = null;
					}
				}
			}
		}
		
		private void Result() {
			if (f_results[0].itemType != Define.ITEM_TYPE_NONE) {
				f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagMain]].itemType = f_results[0].itemType;
				f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagMain]].count = f_results[0].count;
			}
			if (f_results[1].itemType != Define.ITEM_TYPE_NONE) {
				f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagMain]].itemType = f_results[1].itemType;
				f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagMain]].count = f_results[1].count;
			}
			
			f_bagPageNo = f_itemTrayNos[(int)ItemTrayCursor.BagMain] / ITEM_PER_PAGE;
			
			UpdateSelectedItem(10, ItemTrayCursor.BagMain, true);
			
			UpdateItemTrayInBag();
			UpdateItemBagPage();
		}
		
		/// <summary>
		/// Fades out over 5 frames, then exits any command or synthesis dialog still held and ends
		/// the task. Menu A on a usable item reaches this phase without closing its command dialog
		/// first.
		/// </summary>
		private void _Close() {
			if (GetPhaseTime() == 0) {
				f_sprite.DisableButton();
				
				Work.transition.FadeOut(5);
			} else {
				if ( !Work.transition.IsPlaying() ){
					if (f_itemCommand != null) {
						f_itemCommand.Exit();
						
						f_itemCommand = null;
					}
					
					if (f_itemSynthesize != null) {
						f_itemSynthesize.Exit();
						
						f_itemSynthesize = null;
					}
					
					Exit();
				}
			}
		}
		
		/// <summary>
		/// Disables buttons while the trays slide for 10 frames, then re-enters the phase that
		/// asked for the change. That phase's first-frame setup enables the buttons again;
		/// returning to the transfer screen also reruns its setup, which clears any pending pick.
		/// </summary>
		private void _ItemBagPageChange() {
			if (GetPhaseTime() == 0) {
				f_sprite.DisableButton();
				
				UpdateItemBagPage(10);
			}
			
			if (GetPhaseTime() == 10) {
				SetPhase(GetLastPhase());
			}
		}
		
		/// <summary>
		/// Slides the three tables so the current page sits at x = -60, using -60 + 160*i -
		/// 160*page for table i. Example: page 1 puts the tables at -220, -60 and 100. Callers pass
		/// 0 to place at once and 10 for a page change. The current page's button is switched on
		/// and disabled.
		/// </summary>
		private void UpdateItemBagPage(int runTime=0) {
			float posX = -60.0f;
			float posY = -38.0f;
			float posZ = 0.0f;
			
			float paddingX = 160.0f;
			
			float offset = paddingX * f_bagPageNo;
			
			for (int i = 0; i < ItemTrayNamesInBag.Length; i++) {
				f_sprite.MovePosition(posX + paddingX * i - offset, posY, posZ, runTime, Mathf.InterpolationMode.Spring, Mathf.InterpolationLoopType.None, 0, ItemTrayNamesInBag[i]);
			}
			
			int pageNum = 1;
			pageNum += Work.playData.shopItemPurchaseds[5] ? 1 : 0;
			pageNum += Work.playData.shopItemPurchaseds[6] ? 1 : 0;
			
			switch (pageNum) {
			case 1:
				HideButton(Button.Bag_Page_1);
				HideButton(Button.Bag_Page_2);
				HideButton(Button.Bag_Page_3);
				break;
			case 2:
				ShowButton(Button.Bag_Page_1);
				ShowButton(Button.Bag_Page_2);
				HideButton(Button.Bag_Page_3);
				break;
			case 3:
				ShowButton(Button.Bag_Page_1);
				ShowButton(Button.Bag_Page_2);
				ShowButton(Button.Bag_Page_3);
				break;
			}
			
			switch (f_bagPageNo) {
			case 0:
				f_sprite.SetSprite("button_page_1_on", "1", "button_tray_page_1");
				f_sprite.SetSprite("button_page_2_off", "1", "button_tray_page_2");
				f_sprite.SetSprite("button_page_3_off", "1", "button_tray_page_3");
				
				DisableButton(Button.Bag_Page_1);
				EnableButton(Button.Bag_Page_2);
				EnableButton(Button.Bag_Page_3);
				break;
			case 1:
				f_sprite.SetSprite("button_page_1_off", "1", "button_tray_page_1");
				f_sprite.SetSprite("button_page_2_on", "1", "button_tray_page_2");
				f_sprite.SetSprite("button_page_3_off", "1", "button_tray_page_3");
				
				EnableButton(Button.Bag_Page_1);
				DisableButton(Button.Bag_Page_2);
				EnableButton(Button.Bag_Page_3);
				break;
			case 2:
				f_sprite.SetSprite("button_page_1_off", "1", "button_tray_page_1");
				f_sprite.SetSprite("button_page_2_off", "1", "button_tray_page_2");
				f_sprite.SetSprite("button_page_3_on", "1", "button_tray_page_3");
				
				EnableButton(Button.Bag_Page_1);
				EnableButton(Button.Bag_Page_2);
				DisableButton(Button.Bag_Page_3);
				break;
			}
		}
		
		private void _ItemBoxPageChange() {
			if (GetPhaseTime() == 0) {
				f_sprite.DisableButton();
				
				UpdateItemBoxPage(10);
			}
			
			if (GetPhaseTime() == 10) {
				SetPhase(GetLastPhase());
			}
		}
		
		/// <summary>
		/// Uses the same sliding layout as the bag pages, but for the box tables at y = 42. Showing
		/// and hiding the box page buttons is left to the layout methods.
		/// </summary>
		private void UpdateItemBoxPage(int runTime=0) {
			float posX = -60.0f;
			float posY = 42.0f;
			float posZ = 0.0f;
			
			float paddingX = 160.0f;
			
			float offset = paddingX * f_boxPageNo;
			
			for (int i = 0; i < ItemTrayNamesInBox.Length; i++) {
				f_sprite.MovePosition(posX + paddingX * i - offset, posY, posZ, runTime, Mathf.InterpolationMode.Spring, Mathf.InterpolationLoopType.None, 0, ItemTrayNamesInBox[i]);
			}
			
			switch (f_boxPageNo) {
			case 0:
				f_sprite.SetSprite("button_page_1_on", "1", "button_box_page_1");
				f_sprite.SetSprite("button_page_2_off", "1", "button_box_page_2");
				f_sprite.SetSprite("button_page_3_off", "1", "button_box_page_3");
				
				DisableButton(Button.Box_Page_1);
				EnableButton(Button.Box_Page_2);
				EnableButton(Button.Box_Page_3);
				break;
			case 1:
				f_sprite.SetSprite("button_page_1_off", "1", "button_box_page_1");
				f_sprite.SetSprite("button_page_2_on", "1", "button_box_page_2");
				f_sprite.SetSprite("button_page_3_off", "1", "button_box_page_3");
				
				EnableButton(Button.Box_Page_1);
				DisableButton(Button.Box_Page_2);
				EnableButton(Button.Box_Page_3);
				break;
			case 2:
				f_sprite.SetSprite("button_page_1_off", "1", "button_box_page_1");
				f_sprite.SetSprite("button_page_2_off", "1", "button_box_page_2");
				f_sprite.SetSprite("button_page_3_on", "1", "button_box_page_3");
				
				EnableButton(Button.Box_Page_1);
				EnableButton(Button.Box_Page_2);
				DisableButton(Button.Box_Page_3);
				break;
			}
		}
		
		/// <summary>
		/// Opens the command dialog for the main slot's item. Menu A is use, or equip and unequip
		/// for weapons. B is combine, or remove when the discard condition flag is set, and C is
		/// check. With neither combine nor remove available, B is hidden and A and C move 18 units
		/// each way to close the gap.
		/// </summary>
		private void _ItemCommand() {
			if (f_itemCommand == null) {
				f_sprite.DisableButton();
				
				f_itemCommand = AddTask(typeof(ItemCommand)) as ItemCommand;
				
				f_itemType = f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagMain]].itemType;
				f_itemCommand.SetItemType(f_itemType);
				
				ItemInfo itemInfo = Data.GetItemInfoBySerialNo(f_itemType);
				
				f_itemCategory = itemInfo.category;
				
				string label = Data.GetText(3071);
				if (f_itemCategory == Item.Category.Weapon) {
					label = f_equippedItemTrayNo == f_itemTrayNos[(int)ItemTrayCursor.BagMain] ? Data.GetText(3075) : Data.GetText(3074);
				}
				
				f_itemCommand.SetMenuLabel(Dialog.Menu.A, label);
				f_itemCommand.SetMenuLabel(Dialog.Menu.B, Data.GetText(3072));
				f_itemCommand.SetMenuLabel(Dialog.Menu.C, Data.GetText(3073));
				
				f_itemRemovable = false;
				
				if (itemInfo.discarded) {
					FlagInfo flagInfo = Data.GetFlagInfoByDefine(itemInfo.discardedCondtion);
					
					if (flagInfo != null) {
						if (Work.playData.IsFlagSet(flagInfo.no)) {
							f_itemRemovable = true;
							f_itemCommand.SetMenuLabel(Dialog.Menu.B, Data.GetText(3076));
						}
					}
				}
				
				if (itemInfo.synthesizable == false  &&  f_itemRemovable == false) {
					f_itemCommand.HideMenu(Dialog.Menu.B);
					
					f_itemCommand.SetMenuPosition(Dialog.Menu.A, 18.0f, 0.0f);
					f_itemCommand.SetMenuPosition(Dialog.Menu.C, -18.0f, 0.0f);
				}
				
				f_itemCommand.Open();
			} else {
				if (f_itemCommand.IsMenuDecided()) {
					// Use on a non-weapon records the slot and type in Work and closes the view at
					// once, leaving the dialog open for _Close to exit after the fade. Every other
					// choice waits for the dialog to close before changing phase.
					if (f_itemCommand.GetSelectedMenu() == Dialog.Menu.A  && f_itemCategory != Item.Category.Weapon) {
						Work.useItemTrayNo = f_itemTrayNos[(int)ItemTrayCursor.BagMain];
						Work.useItemType = f_belongingsInBag[Work.useItemTrayNo].itemType;
						
						SetPhase(PHASE_CLOSE);
					} else {
						if (f_itemCommand.IsOpened()) {
							f_itemCommand.Close();
						} else if (f_itemCommand.IsClosed()) {
							switch (f_itemCommand.GetSelectedMenu()) {
							case Dialog.Menu.A:
								SetPhase(f_equippedItemTrayNo == f_itemTrayNos[(int)ItemTrayCursor.BagMain] ? PHASE_ITEM_UNEQUIP : PHASE_ITEM_EQUIP);
								break;
							case Dialog.Menu.B:
								if (f_itemRemovable) {
									SetPhase(PHASE_ITEM_REMOVE_CONFIRM);
								} else {
									SetPhase(PHASE_ITEM_SELECT);
								}
								break;
							case Dialog.Menu.C:
								SetPhase(PHASE_ITEM_CHECK);
								break;
							case Dialog.Menu.Cancel:
								SetPhase(PHASE_MENU_SELECT);
								break;
							}
							
							f_itemCommand.Exit();
							
							f_itemCommand = null;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Marks the main slot as equipped and animates the equip icon from three times its size
		/// and quarter alpha to normal over 10 frames. It returns to the menu once phase time
		/// passes 10.
		/// </summary>
		private void _ItemEquip() {
			if (GetPhaseTime() == 0) {
				f_sprite.DisableButton();
				
				sound.effect.Play(Define.SE_FIT, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
				
				f_equippedItemTrayNo = f_itemTrayNos[(int)ItemTrayCursor.BagMain];
				
				UpdateEquippedItem();
				
				f_sprite.SetScale(3.0f, 3.0f, 1.0f, "equip");
				
				f_sprite.MoveScale(1.0f, 1.0f, 1.0f, 10, Mathf.InterpolationMode.Spring, Mathf.InterpolationLoopType.None, 0, "equip");
				f_sprite.SetAlpha(0.25f, "equip");
				f_sprite.MoveAlpha(1.0f, 10, Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType.None, 0, "equip");
			}
			
			if (GetPhaseTime() > 10) {
				SetPhase(PHASE_MENU_SELECT);
			}
		}

		/// <summary>
		/// Plays the reverse of the equip animation first and clears the equipped slot only after
		/// 10 frames, so the icon stays drawn while it grows and fades.
		/// </summary>
		private void _ItemUnequip() {
			if (GetPhaseTime() == 0) {
				f_sprite.DisableButton();
				
				sound.effect.Play(Define.SE_FIT, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
				
				f_sprite.SetScale(1.0f, 1.0f, 1.0f, "equip");
				
				f_sprite.MoveScale(3.0f, 3.0f, 1.0f, 10, Mathf.InterpolationMode.Spring, Mathf.InterpolationLoopType.None, 0, "equip");
				f_sprite.SetAlpha(1.0f, "equip");
				f_sprite.MoveAlpha(0.0f, 10, Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType.None, 0, "equip");
			}
			
			if (GetPhaseTime() > 10) {
				f_equippedItemTrayNo = -1;
				f_equippedItemType = Define.ITEM_TYPE_NONE;
				
				UpdateEquippedItem();
				
				SetPhase(PHASE_MENU_SELECT);
			}
		}
		
		/// <summary>
		/// Plays the item's look-at script with the item ID as argument 0. While it runs, an
		/// ItemChange signal marks the item checked, redraws the name and slots, and is reset so it
		/// is handled once. When the script ends, the checked flag is set and the menu resumes.
		/// </summary>
		private void _ItemCheck() {
			if (GetPhaseTime() == 0) {
				f_sprite.DisableButton();
				
				f_itemType = f_belongingsInBag[f_itemTrayNos[(int)ItemTrayCursor.BagMain]].itemType;
				
				ItemInfo itemInfo = Data.GetItemInfoBySerialNo(f_itemType);
				
				Work.rpgScriptPlayer.Play(itemInfo.lookAtScriptID);
				Work.rpgScriptPlayer.SetArgs(0, itemInfo.ID);
			} else {
				if ( !Work.rpgScriptPlayer.IsPlaying() ){
					Work.playData.SetFlag(Define.FLAG_ITEM_000_CHECKED + f_itemType);
					
					SetPhase(PHASE_MENU_SELECT);
				} else {
					if (Work.rpgScriptPlayer.GetSignal() == RpgScriptPlayer.Signal.ItemChange) {
						Work.playData.SetFlag(Define.FLAG_ITEM_000_CHECKED + f_itemType);
						
						UpdateSelectedItem(10, ItemTrayCursor.BagMain);
						
						UpdateItemTrayInBag();
						
						Work.rpgScriptPlayer.ResetSignal();
					}
				}
			}
		}
		
		/// <summary>
		/// Snaps every character button onto slot 0's position, then moves each to its captured
		/// position over 10 frames. buttonEnable decides whether buttons 2 to 4 accept input, and
		/// the menu opens them disabled. Does nothing if the panel is already open.
		/// </summary>
		private void OpenPartyMemberCondition(bool buttonEnable = true) {
			if (f_partyMemberConditionOpened == false) {
				sound.effect.Play(Define.SE_PAGE, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
				
				for (int i = 0; i < PARTY_MEMBER_CONDITION_NUM; i++) {
					f_sprite.SetPosition(f_partyMemberConditionPositions[0], "button_character_" + (1 + i));
					f_sprite.MovePosition(f_partyMemberConditionPositions[i], 10, Mathf.InterpolationMode.Sub, Mathf.InterpolationLoopType.None, 0, "button_character_" + (1 + i));
				}
				
				ShowButton(Button.Character_2);
				ShowButton(Button.Character_3);
				ShowButton(Button.Character_4);
				
				if (buttonEnable == true) {
					EnableButton(Button.Character_2);
					EnableButton(Button.Character_3);
					EnableButton(Button.Character_4);
				} else {
					DisableButton(Button.Character_2);
					DisableButton(Button.Character_3);
					DisableButton(Button.Character_4);
				}
				
				f_partyMemberConditionOpened = true;
			}
		}
		
		/// <summary>
		/// Moves all four buttons back onto slot 0's position over 5 frames. Does nothing when the
		/// panel is already closed, so callers can call it freely.
		/// </summary>
		private void ClosePartyMemberCondition() {
			if (f_partyMemberConditionOpened == true) {
				sound.effect.Play(Define.SE_PAGE, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
				
				for (int i = 0; i < PARTY_MEMBER_CONDITION_NUM; i++) {
					f_sprite.MovePosition(f_partyMemberConditionPositions[0], 5, Mathf.InterpolationMode.Add, Mathf.InterpolationLoopType.None, 0, "button_character_" + (1 + i));
				}
				
				f_partyMemberConditionOpened = false;
			}
		}
		
		/// <summary>
		/// Face sprite names use the character type padded to three digits: type 7 gives 0007, then
		/// 007, so 007_normal. An empty party slot keeps its button but hides the face, condition
		/// and condition line parts.
		/// </summary>
		private void UpdatePartyMemberCondition() {
			for (int i = 0; i < PARTY_MEMBER_CONDITION_NUM; i++) {
				Character character = i == 0 ? Work.player : Work.partyMembers[i - 1];
				
				if (character != null) {
					string number = "000" + (int)character.GetType();
					number = number.Substring(number.Length - 3, 3);
					
					int conditionNo = (int)character.GetCondition();
					
					f_sprite.Show(StatusButtonNames[i]);
					f_sprite.SetSprite(number + "_normal", "face", StatusButtonNames[i]);
					f_sprite.SetSprite(ConditionNames[conditionNo], "condition", StatusButtonNames[i]);
					f_sprite.SetSprite("button_base", "1", StatusButtonNames[i]);
				} else {
					f_sprite.Show(StatusButtonNames[i]);
					f_sprite.Hide("face", StatusButtonNames[i]);
					f_sprite.Hide("condition", StatusButtonNames[i]);
					f_sprite.Hide("condition_line", StatusButtonNames[i]);
				}
			}
		}
		
		/// <summary>
		/// Creates the shop task on the first frame and waits for it to exit. It then refreshes the
		/// bag through Work.game.UpdateBag, clears the shared field and starts the return fade.
		/// </summary>
		private void _Shop() {
			if (Work.shop == null) {
				Work.shop = AddTask(typeof(Shop)) as Shop;
			} else {
				if (Work.shop.IsExited()) {
					Work.game.UpdateBag();
					
					Work.shop = null;
					
					ReturnFromSub();
				}
			}
		}
		
		private void _Post() {
			ReturnFromSub();
		}
		
		/// <summary>
		/// Creates the document viewer once, waits until it exits, clears the shared field and
		/// starts the return fade.
		/// </summary>
		private void _DocumentView() {
			if (Work.documentView == null) {
				Work.documentView = AddTask(typeof(DocumentView)) as DocumentView;
			} else {
				if (Work.documentView.IsExited()) {
					Work.documentView = null;
					
					ReturnFromSub();
				}
			}
		}
		
		/// <summary>
		/// Fades out over 5 frames, hides this screen and enters the sub phase chosen by CallToSub.
		/// </summary>
		private void _SubCall() {
			if (GetPhaseTime() == 0) {
				Work.transition.FadeOut(5);
			}
			
			if ( !Work.transition.IsPlaying() ){
				f_sprite.Hide();
				
				SetPhase(f_subPhase);
			}
		}
		
		/// <summary>
		/// Closes the party panel, shows the screen and fades in over 5 frames, then resumes menu
		/// selection, which is the only phase that calls CallToSub.
		/// </summary>
		private void _SubReturn() {
			if (GetPhaseTime() == 0) {
				ClosePartyMemberCondition();
				
				f_sprite.Show();
				
				Work.transition.FadeIn(5);
			}
			
			if ( !Work.transition.IsPlaying() ){
				SetPhase(PHASE_MENU_SELECT);
			}
		}
		
		/// <summary>
		/// Records the calling phase and the target phase, then starts the fade-out in _SubCall,
		/// which enters the target when the fade ends.
		/// </summary>
		private void CallToSub(int subPhase) {
			f_returnPhase = GetPhase();
			
			f_subPhase = subPhase;
			
			SetPhase(PHASE_SUB_CALL);
		}
		
		private void ReturnFromSub() {
			SetPhase(PHASE_SUB_RETURN);
		}
		
		/// <summary>
		/// Draws one bag slot's icon and up to three count digits. Numbers show from count 0 for
		/// items with maxNum above 1 and only from count 2 for other items, so a single unstackable
		/// item shows no number. Digits hide from the top: 7 shows the ones digit only, 45 shows
		/// two digits, 123 shows all three.
		/// </summary>
		private void SetItemTrayInBag(int itemTrayNo, int itemType, int count) {
			ItemInfo itemInfo = Data.GetItemInfoBySerialNo(itemType);
			
			f_sprite.SetSprite(Work.GetSpriteNameOfItem(itemType), "item", ItemNamesForBag[itemTrayNo]);
			
			int minCount = itemInfo.maxNum > 1 ? 0 : 2;
			if (count >= minCount) {
				f_sprite.Show("number_00_1", ItemNamesForBag[itemTrayNo]);
				
				if (count >= 100) {
					f_sprite.Show("2", ItemNamesForBag[itemTrayNo]);
				} else {
					f_sprite.Hide("2", ItemNamesForBag[itemTrayNo]);
				}
				
				if (count >= 10) {
					f_sprite.Show("1", ItemNamesForBag[itemTrayNo]);
				} else {
					f_sprite.Hide("1", ItemNamesForBag[itemTrayNo]);
				}
				
				if (count >= 0) {
					f_sprite.Show("0", ItemNamesForBag[itemTrayNo]);
				} else {
					f_sprite.Hide("0", ItemNamesForBag[itemTrayNo]);
				}
				
				f_sprite.SetSprite(NumberNames[(count / 100) % 10], "2", ItemNamesForBag[itemTrayNo]);
				f_sprite.SetSprite(NumberNames[(count /  10) % 10], "1", ItemNamesForBag[itemTrayNo]);
				f_sprite.SetSprite(NumberNames[count % 10], "0", ItemNamesForBag[itemTrayNo]);
			} else {
				f_sprite.Hide("number_00_1", ItemNamesForBag[itemTrayNo]);
			}
		}
		
		private void ResetItemTrayInBag(int itemTrayNo) {
			SetItemTrayInBag(itemTrayNo, Define.ITEM_TYPE_NONE, 0);
		}
		
		/// <summary>
		/// Draws a slot the same way as the bag version, but the icon and digits use 0.35 alpha
		/// when the slot was already moved to the bag.
		/// </summary>
		private void SetItemTrayInBox(int itemTrayNo, int itemType, int count, bool moved = false) {
			ItemInfo itemInfo = Data.GetItemInfoBySerialNo(itemType);
			
			f_sprite.SetSprite(Work.GetSpriteNameOfItem(itemType), "item", ItemNamesForBox[itemTrayNo]);
			
			float alpha = moved ? 0.35f : 1.0f;
			
			f_sprite.SetAlpha(alpha, "item", ItemNamesForBox[itemTrayNo]);
			
			int minCount = itemInfo.maxNum > 1 ? 0 : 2;
			if (count >= minCount) {
				f_sprite.Show("number_00_1", ItemNamesForBox[itemTrayNo]);
				
				if (count >= 100) {
					f_sprite.Show("2", ItemNamesForBox[itemTrayNo]);
				} else {
					f_sprite.Hide("2", ItemNamesForBox[itemTrayNo]);
				}
				
				if (count >= 10) {
					f_sprite.Show("1", ItemNamesForBox[itemTrayNo]);
				} else {
					f_sprite.Hide("1", ItemNamesForBox[itemTrayNo]);
				}
				
				if (count >= 0) {
					f_sprite.Show("0", ItemNamesForBox[itemTrayNo]);
				} else {
					f_sprite.Hide("0", ItemNamesForBox[itemTrayNo]);
				}
				
				f_sprite.SetSprite(NumberNames[(count / 100) % 10], "2", ItemNamesForBox[itemTrayNo]);
				f_sprite.SetSprite(NumberNames[(count /  10) % 10], "1", ItemNamesForBox[itemTrayNo]);
				f_sprite.SetSprite(NumberNames[count % 10], "0", ItemNamesForBox[itemTrayNo]);
				
				f_sprite.SetAlpha(alpha, "2", ItemNamesForBox[itemTrayNo]);
				f_sprite.SetAlpha(alpha, "1", ItemNamesForBox[itemTrayNo]);
				f_sprite.SetAlpha(alpha, "0", ItemNamesForBox[itemTrayNo]);
			} else {
				f_sprite.Hide("number_00_1", ItemNamesForBox[itemTrayNo]);
			}
		}
		
		private void ResetItemTrayInBox(int itemTrayNo) {
			SetItemTrayInBox(itemTrayNo, Define.ITEM_TYPE_NONE, 0);
		}
		
		/// <summary>
		/// Draws every bag and box slot as empty with count 0, clearing leftover icons before the
		/// real contents are drawn.
		/// </summary>
		private void ResetAllItemTray() {
			for (int i = 0; i < f_belongingsInBag.Length; i++) {
				ResetItemTrayInBag(i);
			}
			
			for (int i = 0; i < f_belongingsInBox.Length; i++) {
				ResetItemTrayInBox(i);
			}
		}
		
		/// <summary>
		/// Hides the equip cursor on all tables, then, for an equipped Bakabon slot, shows its icon
		/// and places cursor_e at that slot's button in table slot / 10, so slot 12 uses the second
		/// table. The flamethrower and rocket launcher show no percentage; other weapons show
		/// proficiency.
		/// </summary>
		private void UpdateEquippedItem() {
			for (int i = 0; i < ItemTrayNamesInBag.Length; i++) {
				f_sprite.Hide("cursor_e", ItemTrayNamesInBag[i]);
			}
			
			if (f_equippedItemTrayNo != -1  &&  Work.player.GetType() == Character.Type.Bakabon) {
				int itemType = f_belongingsInBag[f_equippedItemTrayNo].itemType;
				int count = f_belongingsInBag[f_equippedItemTrayNo].count;
				
				f_sprite.SetSprite(Work.GetSpriteNameOfItem(itemType), "equip");
				
				int itemTrayNo = f_equippedItemTrayNo;
				
				Vector3 position = f_sprite.GetPosition(ButtonNames[(int)Button.Bag_Item_00 + itemTrayNo]);
				f_sprite.SetPosition(position.x, position.y, position.z, "cursor_e", ItemTrayNamesInBag[itemTrayNo / ITEM_PER_PAGE]);
				f_sprite.Show("cursor_e", ItemTrayNamesInBag[itemTrayNo / ITEM_PER_PAGE]);
				
				Weapon.Type weaponType = Work.playData.ConvertItemTypeToWeaponType(itemType);
				if (weaponType == Weapon.Type.Flamethrower || weaponType == Weapon.Type.RocketLauncher) {
					f_sprite.Hide("2", "item_equip");
					f_sprite.Hide("1", "item_equip");
					f_sprite.Hide("0", "item_equip");
					f_sprite.Hide("percent", "item_equip");
				} else if (weaponType != Weapon.Type.None) {
					WeaponInfo weaponInfo = Data.GetWeaponInfoBySerialNo((int)weaponType);
					
					int proficiencyPoint = weaponInfo.proficiencyPoint;
					int proficiencyMax = weaponInfo.proficiencyMax;
					int proficiencyMin = weaponInfo.proficiencyMin;
					
					int proficiency = Work.playData.weaponProficiencies[(int)weaponType];
					
					// The percentage is the weapon's minimum plus whole proficiency points, capped
					// at its maximum. Example: min 10, point 50, max 100 and a stored proficiency
					// of 1234 give 10 + 24 = 34%.
					int proficiencyPercent = proficiencyMin + (int)(proficiency / (float)proficiencyPoint);
					if (proficiencyPercent > proficiencyMax) {
						proficiencyPercent = proficiencyMax;
					}
					
					// Unlike slot counts, the ones digit is hidden at 0%, so a zero percentage
					// shows only the percent sign.
					if (proficiencyPercent >= 100) {
						f_sprite.Show("2", "item_equip");
					} else {
						f_sprite.Hide("2", "item_equip");
					}
					if (proficiencyPercent >= 10) {
						f_sprite.Show("1", "item_equip");
					} else {
						f_sprite.Hide("1", "item_equip");
					}
					if (proficiencyPercent >= 1) {
						f_sprite.Show("0", "item_equip");
					} else {
						f_sprite.Hide("0", "item_equip");
					}
					f_sprite.Show("percent", "item_equip");
					
					f_sprite.SetSprite(NumberNames[(proficiencyPercent / 100) % 10], "2", "item_equip");
					f_sprite.SetSprite(NumberNames[(proficiencyPercent /  10) % 10], "1", "item_equip");
					f_sprite.SetSprite(NumberNames[proficiencyPercent % 10], "0", "item_equip");
				}
			} else {
				f_sprite.Hide("2", "item_equip");
				f_sprite.Hide("1", "item_equip");
				f_sprite.Hide("0", "item_equip");
				f_sprite.Hide("percent", "item_equip");
			}
			
			f_sprite.SetScale(1.0f, 1.0f, 1.0f, "item_equip");
			f_sprite.SetAlpha(1.0f, "item_equip");
		}
		
		private void UpdateItemTrayInBag() {
			for (int i = 0; i < f_belongingsInBag.Length; i++) {
				Belonging belonging = f_belongingsInBag[i];
				
				SetItemTrayInBag(i, belonging.itemType, belonging.count);
			}
		}
		
		private void UpdateItemTrayInBox() {
			for (int i = 0; i < f_belongingsInBox.Length; i++) {
				Belonging belonging = f_belongingsInBox[i];
				
				SetItemTrayInBox(i, belonging.itemType, belonging.count, belonging.moved);
			}
		}
		
		/// <summary>
		/// Draws the selection for one cursor. A bag slot gets cursor_1 for BagMain or cursor_2 for
		/// BagSub in table slot / 10, plus a view icon that springs from scale 0 to 3 over runTime
		/// frames. A box slot gets cursor_3. With no selection, cursors 1 and 3, the guide arrow
		/// and the name are cleared, and cursor_2 is left as it is.
		/// </summary>
		private void UpdateSelectedItem(int runTime, ItemTrayCursor itemTrayCursor = ItemTrayCursor.BagMain, bool arrowShown = true) {
			int itemTrayNo = f_itemTrayNos[(int)itemTrayCursor];

			if (itemTrayNo != -1) {
				int itemType =  (itemTrayNo < f_belongingsInBag.Length ? f_belongingsInBag[itemTrayNo].itemType : f_belongingsInBox[itemTrayNo - f_belongingsInBag.Length].itemType);
				
				f_sprite.SetSprite(Work.GetSpriteNameOfItem(itemType), "view");
				
				ItemInfo itemInfo = Data.GetItemInfoBySerialNo(itemType);
				
				// Once the item's checked flag is set, its second name is shown instead of the
				// first.
				bool isItemChanged = Work.playData.IsFlagSet(Define.FLAG_ITEM_000_CHECKED + itemType);
				
				string itemName = isItemChanged ? itemInfo.name2 : itemInfo.name;
				
				f_sprite.SetText(itemType == Define.ITEM_TYPE_NONE ? string.Empty : itemName, "text_message");
				
				if (itemTrayNo < f_belongingsInBag.Length) {
					for (int i = 0; i < ItemTrayNamesInBag.Length; i++) {
						f_sprite.Hide("cursor_2", ItemTrayNamesInBag[i]);
					}
					for (int i = 0; i < ItemTrayNamesInBox.Length; i++) {
						f_sprite.Hide("cursor_3", ItemTrayNamesInBox[i]);
					}
					
					string cursorName = (itemTrayCursor == ItemTrayCursor.BagMain ? "cursor_1" : "cursor_2");
					
					for (int i = 0; i < ItemTrayNamesInBag.Length; i++) {
						f_sprite.Hide(cursorName, ItemTrayNamesInBag[i]);
					}
					
					Vector3 position = f_sprite.GetPosition(ButtonNames[(int)Button.Bag_Item_00 + itemTrayNo]);
					f_sprite.SetPosition(position.x, position.y, position.z, cursorName, ItemTrayNamesInBag[itemTrayNo / ITEM_PER_PAGE]);
					f_sprite.Show(cursorName, ItemTrayNamesInBag[itemTrayNo / ITEM_PER_PAGE]);
					
					
					f_sprite.SetScale(0.0f, 0.0f, 0.0f, "view");
					
					if (itemType != Define.ITEM_TYPE_NONE) {
						f_sprite.MoveScale(3.0f, 3.0f, 1.0f, runTime, Mathf.InterpolationMode.Spring, Mathf.InterpolationLoopType.None, 0, "view");
					}
					
					if (itemType == Define.ITEM_TYPE_NONE) {
						f_sprite.Hide("guide", "itembox");
					} else {
						// For bag slots, the up arrow appears only in ItemBox mode; box slots show
						// the down arrow in either mode. Both need a non-empty slot and
						// arrowShown.
						if (f_mode == Mode.ItemBox) {
							if (arrowShown) {
								f_sprite.Show("guide", "itembox");
								f_sprite.SetSprite("move_up", "guide");
							} else {
								f_sprite.Hide("guide", "itembox");
							}
						}
					}
				}
				else {
					for (int i = 0; i < ItemTrayNamesInBag.Length; i++) {
						f_sprite.Hide("cursor_1", ItemTrayNamesInBag[i]);
						f_sprite.Hide("cursor_2", ItemTrayNamesInBag[i]);
					}
					for (int i = 0; i < ItemTrayNamesInBox.Length; i++) {
						f_sprite.Hide("cursor_3", ItemTrayNamesInBox[i]);
					}
					
					itemTrayNo -= f_belongingsInBag.Length;
					
					Vector3 position = f_sprite.GetPosition(ButtonNames[(int)Button.Bag_Item_00 + itemTrayNo]);
					f_sprite.SetPosition(position.x, position.y, position.z, "cursor_3", ItemTrayNamesInBox[itemTrayNo / ITEM_PER_PAGE]);
					f_sprite.Show("cursor_3", ItemTrayNamesInBox[itemTrayNo / ITEM_PER_PAGE]);
					
					
					if (itemType == Define.ITEM_TYPE_NONE) {
						f_sprite.Hide("guide", "itembox");
					} else {
						if (arrowShown) {
							f_sprite.Show("guide", "itembox");
							f_sprite.SetSprite("move_down", "guide");
						} else {
							f_sprite.Hide("guide", "itembox");
						}
					}
				}
			} else {
				for (int i = 0; i < ItemTrayNamesInBag.Length; i++) {
					f_sprite.Hide("cursor_1", ItemTrayNamesInBag[i]);
				}
				for (int i = 0; i < ItemTrayNamesInBox.Length; i++) {
					f_sprite.Hide("cursor_3", ItemTrayNamesInBox[i]);
				}
				
				f_sprite.Hide("guide", "itembox");
				
				f_sprite.SetSprite(Work.GetSpriteNameOfItem(Define.ITEM_TYPE_NONE), "view");
				f_sprite.SetText(string.Empty, "text_message");
			}
		}
		
		private int GetItemType(int itemTrayNo) {
			Belonging belonging = f_belongingsInBag[itemTrayNo];
			
			return belonging != null ? belonging.itemType : Define.ITEM_TYPE_NONE;
		}
		
		/// <summary>
		/// Must be called before the task starts, because OnStart reads the mode to choose the
		/// box-side array. The itemType argument only seeds f_itemType, which later phases
		/// overwrite.
		/// </summary>
		public void SetMode(Mode mode, int itemType=Define.ITEM_TYPE_NONE) {
			f_mode = mode;
			
			f_itemType = itemType;
		}
		
		/// <summary>
		/// Reads the sprite button's state by name. Each selection phase polls every button this
		/// way on every frame.
		/// </summary>
		private bool IsButtonDecided(Button button) {
			return f_sprite.GetButtonStatus(ButtonNames[(int)button]) == MenuSprite.ButtonStatus.Decided;
		}
		
		/// <summary>
		/// Layout for combining: hides the character, shop, document and post buttons while keeping
		/// the item view and the equip panel.
		/// </summary>
		private void ChangeToItemSynthesizeScreen() {
			f_sprite.Show();
			
			HideButton(Button.Character_1);
			HideButton(Button.Character_2);
			HideButton(Button.Character_3);
			HideButton(Button.Character_4);
			
			HideButton(Button.Shop);
			HideButton(Button.Document);
			HideButton(Button.Post);
			
			f_sprite.Show("item_view");
			f_sprite.Show("item_equip");
			
			f_sprite.Hide("itembox");
			f_sprite.Hide("subtitle_itembox");
		}
		
		/// <summary>
		/// Layout for the post: hides the item view and the equip panel, and shows the itembox
		/// panel with the post background. All three bag page buttons are shown regardless of the
		/// purchase count.
		/// </summary>
		private void ChangeToPostScreen() {
			f_sprite.Show();
			
			HideButton(Button.Character_1);
			HideButton(Button.Character_2);
			HideButton(Button.Character_3);
			HideButton(Button.Character_4);
			
			HideButton(Button.Shop);
			HideButton(Button.Document);
			HideButton(Button.Post);
			
			f_sprite.Hide("item_view");
			f_sprite.Hide("item_equip");
			
			f_sprite.Show("itembox");
			f_sprite.Hide("subtitle_itembox");
			
			ShowButton(Button.Bag_Page_1);
			ShowButton(Button.Bag_Page_2);
			ShowButton(Button.Bag_Page_3);
			
			f_sprite.Show("bg_itembox", "itembox");
			f_sprite.Show("bg_inbox", "itembox");
		}
		
		/// <summary>
		/// Layout for storage: like the post layout, but with the subtitle, without the post
		/// background, and with every bag and box page button hidden, so pages cannot be changed
		/// from this screen.
		/// </summary>
		private void ChangeToItemBoxScreen() {
			f_sprite.Show();
			
			HideButton(Button.Character_1);
			HideButton(Button.Character_2);
			HideButton(Button.Character_3);
			HideButton(Button.Character_4);
			
			HideButton(Button.Shop);
			HideButton(Button.Document);
			HideButton(Button.Post);
			
			f_sprite.Hide("item_view");
			f_sprite.Hide("item_equip");
			
			f_sprite.Show("itembox");
			f_sprite.Show("subtitle_itembox");
			
			HideButton(Button.Bag_Page_1);
			HideButton(Button.Bag_Page_2);
			HideButton(Button.Bag_Page_3);
			
			HideButton(Button.Box_Page_1);
			HideButton(Button.Box_Page_2);
			HideButton(Button.Box_Page_3);
			
			f_sprite.Show("bg_itembox", "itembox");
			f_sprite.Hide("bg_inbox", "itembox");
			
			f_sprite.Hide("guide", "itembox");
		}
		
		/// <summary>
		/// Layout for the menu: only the first character button is shown and documents are always
		/// offered. Shop and post appear only for the Bakabon player type once flag 1004 is set.
		/// </summary>
		private void ChangeToNormalScreen() {
			f_sprite.Show();
			
			ShowButton(Button.Character_1);
			HideButton(Button.Character_2);
			HideButton(Button.Character_3);
			HideButton(Button.Character_4);
			
			if (Work.player.GetType() == Character.Type.Bakabon) {
				ShowButton(Button.Document);
				
				if (Work.playData.IsFlagSet(1004)) {
					ShowButton(Button.Shop);
					ShowButton(Button.Post);
				} else {
					HideButton(Button.Shop);
					HideButton(Button.Post);
				}
			} else {
				ShowButton(Button.Document);
				HideButton(Button.Shop);
				HideButton(Button.Post);
			}
			
			f_sprite.Show("item_view");
			f_sprite.Show("item_equip");
			
			f_sprite.Hide("itembox");
			f_sprite.Hide("subtitle_itembox");
			
			f_sprite.Hide("guide", "itembox");
		}
		
		private void ShowButton(Button button) {
			f_sprite.Show(ButtonNames[(int)button]);
		}
		
		private void HideButton(Button button) {
			f_sprite.Hide(ButtonNames[(int)button]);
		}
		
		private void EnableButton(Button button) {
			f_sprite.EnableButton(ButtonNames[(int)button]);
		}
		
		private void DisableButton(Button button) {
			f_sprite.DisableButton(ButtonNames[(int)button]);
		}
		
		private void UpdateNoticeMarkOfShop() {
			f_sprite.Hide("notice", "button_shop");
		}
		
		/// <summary>
		/// The post button carries a notice mark while any item is waiting in the post.
		/// </summary>
		private void UpdateNoticeMarkOfPost() {
			if (Work.playData.CountItemOfPost() > 0) {
				f_sprite.Show("notice", "button_inbox");
			} else {
				f_sprite.Hide("notice", "button_inbox");
			}
		}
		
		private void ShowContinueCount() {
			UpdateContinueCount();
		}
		
		private void HideContinueCount() {
			f_sprite.Hide("item_count_life");
		}
		
		/// <summary>
		/// Shows the continue count as two digits only when it is above 0. A count of 12 shows both
		/// digits, and 5 hides the tens digit.
		/// </summary>
		void UpdateContinueCount() {
			if (Work.playData.continueCount > 0) {
				int count = Work.playData.continueCount;
				
				f_sprite.Show("item_count_life");
				
				f_sprite.Hide("bg", "item_count_life");
				
				f_sprite.Show("number_00_1", "item_count_life");
				
				if (count >= 10) {
					f_sprite.Show("1", "item_count_life");
				} else {
					f_sprite.Hide("1", "item_count_life");
				}
				
				if (count >= 0) {
					f_sprite.Show("0", "item_count_life");
				} else {
					f_sprite.Hide("0", "item_count_life");
				}
				
				f_sprite.SetSprite(NumberNames[(count / 10) % 10], "1", "item_count_life");
				f_sprite.SetSprite(NumberNames[count % 10], "0", "item_count_life");
			} else {
				f_sprite.Hide("item_count_life");
			}
		}
	}
}
