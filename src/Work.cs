/*
 * Holds the game's shared state as static fields that any class can read and write. The static
 * initializers run when Work is first used: they create a GameObject named PlayData with a
 * PlayData component and ask Resource's instance for the sound names, so the first access creates
 * a scene object and queries Resource. The task, window and map object references start null and
 * Work never sets them itself. Its methods map shop item types to categories, pick item sprites
 * from play flags, start a tutorial at most once, and turn analytics calls into strings kept in
 * analyticsLog.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Evlelia
{

/// <summary>
/// The game's globals: the screens and windows that are open, the map objects, the play data,
/// and the state that several screens share.
/// </summary>
public static class Work
{
	// play data
	public static PlayData					playData				= new GameObject("PlayData").AddComponent(typeof(PlayData)) as PlayData;
	
	// tasks
	public static Main						main;
	public static Header					header;
	public static ConnectingIcon			connectingIcon;
	public static StoreConnector			storeConnector;
	public static Adfurikun					adfurikun;
	public static Transition				transition;
	public static Effect					effect;
	/// <summary>
	/// Starts null like the task references above.
	/// </summary>
	public static Camera[]					cameras;
	public static Title						title;
	public static TitleMenu					titleMenu;
	public static InitSetting				initSetting;
	public static TypeWriter				typeWriter;
	public static Game						game;
	public static GameOver					gameOver;
	public static Result					result;
	public static Setting					setting;
	public static Shop						shop;
	public static ShopItemPurchaseDialog	shopItemPurchaseDialog;
	public static Collection				collection;
	public static EventCollection			eventCollection;
	public static PictureCollection			pictureCollection;
	public static WebView					webView;
	public static ManualPageView			manualPageView;
	public static CreditPageView			creditPageView;
	public static InformationPageView		informationPageView;
	public static InquiryPageView			inquiryPageView;
	public static ServiceTermsPageView		serviceTermsPageView;
	public static BakabonLinkPageView		bakabonLinkPageView;
	public static OfficialSite1PageView		officialSite1PageView;
	public static OfficialSite2PageView		officialSite2PageView;
	public static DebugMode					debugMode;
	public static DebugScreen				debugScreen;
	
	// game
	public static Stage						stage;
	public static StageLight				stageLight;
	public static RpgScriptPlayer			rpgScriptPlayer;
	public static GameMenu					gameMenu;
	public static SkipMenu					skipMenu;
	public static LimitTimer				limitTimer;
	public static DirectionKey				directionKey;
	public static AttackKey					attackKey;
	public static ShotTarget				shotTarget;
	public static RouteGuide				routeGuide;
	public static DoorDemo					doorDemo;
	public static StatusView				statusView;
	public static MapView					mapView;
	public static DocumentView				documentView;
	public static DocumentViewSub			documentViewSub;
	public static NumericKeypad				numericKeypad;
	
	// windows and dialogs
	public static MessageWindow				messageWindow;
	public static LongMessageWindow			longMessageWindow;
	public static FaceWindow				faceWindow;
	public static SelectWindow				selectWindow;
	public static TutorialWindow			tutorialWindow;
	public static OKDialog					okDialog;
	public static YesNoDialog				yesNoDialog;
	public static WarningDialog				warningDialog;
	public static FontSelectDialog			fontSelectDialog;
	public static KeyTypeSelectDialog		keyTypeSelectDialog;
	public static ItemGetDialog				itemGetDialog;
	public static ItemConfirmDialog			itemConfirmDialog;
	public static RewardSelectDialog		rewardSelectDialog;
	public static RecommendDialog			recommendDialog;
	public static ContinueSelectDialog		continueSelectDialog;
	public static QuitConfirmDialog			quitConfirmDialog;
	
	// map objects
	public static Character					player;
	/// <summary>
	/// These arrays start null, unlike the lists below, which are created at class load.
	/// </summary>
	public static Character[]				characters;
	public static Character[]				partyMembers;
	public static Enemy[]					enemies;
	public static Item[]					items;
	public static Gimmick[]					gimmicks;
	/// <summary>
	/// Both lists are created once at class load and Work never replaces them, so every user shares
	/// the same instance.
	/// </summary>
	public static List<MapObject>			excludeMapObjectListAtMove	= new List<MapObject>();
	public static List<MapObject>			excludeMapObjectListAtRS	= new List<MapObject>();
	public static Direction					tempPlayerDirection;
	public static int						tempCurrentMapChipNo;
	/// <summary>
	/// These two start true; every other bool of the class starts false.
	/// </summary>
	public static bool						controlPlayerMoveEnabled	= true;
	public static bool						fixedCameraToPlayer			= true;
	
	// items
	public static Belonging[]				belongingsInBag;
	/// <summary>
	/// Starts at 0 next to a null belongingsInBag; Work does not tie this count to the array's
	/// length.
	/// </summary>
	public static int						numBelongingsInBag;
	public static List<int>					mapItemTypeList				= new List<int>();
	public static List<int>					documentItemTypeList		= new List<int>();
	public static int						gotItemType;
	public static int						gotItemCount;
	public static int						useItemType;
	public static int						useItemTrayNo;
	public static int						equippedItemType;
	/// <summary>
	/// Starts at -1 rather than the default 0, as do playBgmNo and playEnvSoundNo below.
	/// </summary>
	public static int						eventIDOfAfterItemSynthesis	= -1;
	
	// sound
	public static string[]					SoundNames					= Resource.GetInstance().GetSoundNames();
	/// <summary>
	/// One entry per effect channel below Num, all 0 at start; a channel is cast to int to index
	/// it.
	/// </summary>
	public static int[]						effectSoundNos				= new int[(int)Sound.Effect.Channel.Num];
	public static int						playBgmNo					= -1;
	public static int						playEnvSoundNo				= -1;
	/// <summary>
	/// Both channels start at their Error member.
	/// </summary>
	public static Sound.Stream.Channel		streamSoundChannel			= Sound.Stream.Channel.Error;
	public static Sound.Effect.Channel		envSoundChannel				= Sound.Effect.Channel.Error;
	public static int						soundNoOfDoorOpen;
	public static int						soundNoOfDoorClose;
	
	// progress
	public static bool						rebootRequest;
	public static bool						gameRetry;
	public static bool						gameCleared;
	public static bool						gameClearedAtFastTime;
	public static bool						eventSkipping;
	public static bool						eventRestTimeUpdateEnabled;
	public static int						deadCount;
	public static int						stageExitCount;
	public static bool						adShown;
	public static bool						niconicoBroadcasting;
	/// <summary>
	/// Copied from Define.LAYER_UI once at class load; changing it at run time leaves the constant
	/// as it is.
	/// </summary>
	public static int						layerUI						= Define.LAYER_UI;
	
	// debug
	public static bool						debugScriptPlayRequest;
	public static int						debugEventID;
	public static int						debugMapID;
	/// <summary>
	/// Starts as an empty string, not null, so it can be appended to or printed at once.
	/// </summary>
	public static string					debugMessage				= string.Empty;
	/// <summary>
	/// Starts as None, the enum's first member and so its default.
	/// </summary>
	public static SystemError				systemError;
	public static int						systemErrorOption1;
	
	/// <summary>
	/// The category of each shop item type (Define.SHOP_ITEM_TYPE_*), as Define.SHOP_ITEM_CATEGORY_*.
	/// </summary>
	private static readonly int[] ShopItemCategories =
	{
		Define.SHOP_ITEM_CATEGORY_UNKNOWN,				// none
		Define.SHOP_ITEM_CATEGORY_CONTINUE_CREDIT,		// continue 1
		Define.SHOP_ITEM_CATEGORY_FUNCTION,				// defense up
		Define.SHOP_ITEM_CATEGORY_FUNCTION,				// move speed up
		Define.SHOP_ITEM_CATEGORY_FUNCTION,				// life gauge show
		Define.SHOP_ITEM_CATEGORY_FUNCTION,				// item bag x2
		Define.SHOP_ITEM_CATEGORY_FUNCTION,				// item bag x3
		Define.SHOP_ITEM_CATEGORY_FUNCTION,				// save slot up
		Define.SHOP_ITEM_CATEGORY_FUNCTION,				// hammer power up
		Define.SHOP_ITEM_CATEGORY_NOT_CONSUMED_ITEM,	// grenade gun
		Define.SHOP_ITEM_CATEGORY_FUNCTION,				// ink ribbon infinite
		Define.SHOP_ITEM_CATEGORY_CONSUMED_ITEM,		// ink ribbon
		Define.SHOP_ITEM_CATEGORY_CONSUMED_ITEM,		// medicine
		Define.SHOP_ITEM_CATEGORY_CONSUMED_ITEM,		// water bottle
		Define.SHOP_ITEM_CATEGORY_CONSUMED_ITEM,		// bullet for shot gun
		Define.SHOP_ITEM_CATEGORY_CONSUMED_ITEM,		// bullet 1 for grenade gun
		Define.SHOP_ITEM_CATEGORY_CONSUMED_ITEM,		// bullet 2 for grenade gun
		Define.SHOP_ITEM_CATEGORY_CONSUMED_ITEM,		// bullet 3 for grenade gun
		Define.SHOP_ITEM_CATEGORY_CONSUMED_ITEM,		// bullet for magnum gun
		Define.SHOP_ITEM_CATEGORY_NOT_CONSUMED_ITEM,	// hairpin
		Define.SHOP_ITEM_CATEGORY_FUNCTION,				// save point up 1
		Define.SHOP_ITEM_CATEGORY_FUNCTION,				// save point up 2
		Define.SHOP_ITEM_CATEGORY_FUNCTION,				// save point up 3
		Define.SHOP_ITEM_CATEGORY_FUNCTION,				// save point up 4
		Define.SHOP_ITEM_CATEGORY_SET,					// save point pack
		Define.SHOP_ITEM_CATEGORY_FUNCTION,				// ad remove
		Define.SHOP_ITEM_CATEGORY_SET,					// beginner set
		Define.SHOP_ITEM_CATEGORY_SET,					// special set
		Define.SHOP_ITEM_CATEGORY_CONSUMED_ITEM,		// kelp G
		Define.SHOP_ITEM_CATEGORY_CONSUMED_ITEM,		// kelp R
		Define.SHOP_ITEM_CATEGORY_CONSUMED_ITEM,		// kelp B
		Define.SHOP_ITEM_CATEGORY_CONTINUE_CREDIT,		// continue 2
		Define.SHOP_ITEM_CATEGORY_CONTINUE_CREDIT,		// continue 3
	};
	
	/// <summary>
	/// The table has 33 entries, for types 0 to 32, and is indexed by type, so a new type must sit
	/// at its own position. Any type outside that range, such as -1 or 33, gives
	/// SHOP_ITEM_CATEGORY_UNKNOWN, as type 0 does through the table; 31 gives
	/// SHOP_ITEM_CATEGORY_CONTINUE_CREDIT.
	/// </summary>
	public static int GetShopItemCategory(int shopItemType)
	{
		return (shopItemType >= 0 && shopItemType < ShopItemCategories.Length)
			? ShopItemCategories[shopItemType] : Define.SHOP_ITEM_CATEGORY_UNKNOWN;
	}
	
	/// <summary>
	/// An item whose flag (840 + item number) is set shows its alternate sprite, when it has one.
	/// </summary>
	public static string GetSpriteNameOfItem(int itemType)
	{
		// An unknown item type gives an empty string, not null.
		ItemInfo itemInfo = Data.GetItemInfoBySerialNo(itemType);
		if (itemInfo == null)
		{
			return string.Empty;
		}
		// Example: item type 5 reads flag 845; with that flag set but spriteName2 empty,
		// spriteName is returned.
		if (playData.IsFlagSet(840 + itemType) && !string.IsNullOrEmpty(itemInfo.spriteName2))
		{
			return itemInfo.spriteName2;
		}
		return itemInfo.spriteName;
	}
	
	/// <summary>
	/// Plays the tutorial once: when its flag is not set yet and its conditions hold, the flag is
	/// set, its script starts, and true is returned.
	/// </summary>
	public static bool PlayTutorial(int eventID)
	{
		TutorialEventInfo eventInfo = Data.GetTutorialEventInfo(eventID);
		// Returns false with no side effect when the event is unknown, its flag is already set,
		// there is no script player, or a script is already playing.
		if (eventInfo == null || playData.IsFlagSet(eventInfo.flagNo) || rpgScriptPlayer == null || rpgScriptPlayer.IsPlaying())
		{
			return false;
		}
		// With no Game task, the event's play conditions are not checked at all.
		if (game != null && !game.CanEventPlay(eventInfo))
		{
			return false;
		}
		// The flag is set before the script starts and stays set whether or not the script
		// finishes, so later calls for this event return false.
		playData.SetFlag(eventInfo.flagNo);
		rpgScriptPlayer.Play(eventID);
		return true;
	}
	
	// analytics: recorded only
	public static List<string>				analyticsLog				= new List<string>();
	
	/// <summary>
	/// Joins name and value with '=' through string concatenation, which uses the value's ToString:
	/// guaSendDeadCount(3) records DeadCount=3, and an enum argument records its member name.
	/// </summary>
	private static void guaSend(string name, object value)
	{
		analyticsLog.Add(name + "=" + value);
	}
	/// <summary>
	/// Each wrapper fixes only the name part; nothing is sent elsewhere, and analyticsLog keeps
	/// every entry in call order.
	/// </summary>
	public static void guaSendPageView(string page)							{ guaSend("PageView", page); }
	public static void guaSendEventPlay(int eventID)							{ guaSend("EventPlay", eventID); }
	public static void guaSendPlayCount(int count)							{ guaSend("PlayCount", count); }
	public static void guaSendPlayTime(int playTime)						{ guaSend("PlayTime", playTime); }
	public static void guaSendClearTime(int playTime)						{ guaSend("ClearTime", playTime); }
	public static void guaSendSaveCount(int count)							{ guaSend("SaveCount", count); }
	public static void guaSendSaveMap(int mapID)							{ guaSend("SaveMap", mapID); }
	public static void guaSendMapView(int mapID)							{ guaSend("MapView", mapID); }
	public static void guaSendDeadCount(int count)							{ guaSend("DeadCount", count); }
	public static void guaSendDeadMap(int mapID)							{ guaSend("DeadMap", mapID); }
	public static void guaSendRewardItem(int itemType)						{ guaSend("RewardItem", itemType); }
	public static void guaSendPurchasedShopItem(int shopItemType)			{ guaSend("PurchasedShopItem", shopItemType); }
	public static void guaSendEquippedItemType(int itemType)				{ guaSend("EquippedItemType", itemType); }
	public static void guaSendTextResolution(TextResolution resolution)	{ guaSend("TextResolution", resolution); }
	public static void guaSendMessageSpeed(MessageSpeed speed)				{ guaSend("MessageSpeed", speed); }
	public static void guaSendDirectionKeyType(DirectionKeyType type)		{ guaSend("DirectionKeyType", type); }
}

}
