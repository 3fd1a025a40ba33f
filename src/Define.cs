/*
 * Collects the game's shared constants in one class: version and save-file identifiers, screen and
 * map-chip sizes, render layers, camera indices and depth values, movement and fade speeds, volume
 * bounds, array capacities, and the numeric ids for items, shop goods, BGM and sound effects,
 * progress flags, events and system parameters. Every member is a compile-time const except one
 * nested enum, so the class holds no state and needs no call order. Several groups are chains
 * where each value is the previous one plus one, so inserting a member shifts every value after
 * it. Some ranges line up with each other, such as the map item ids and the map-owned flags.
 */
namespace Evlelia
{
    /// <summary>
    /// セーブデータ、表示レイヤーの管理
    /// 表示座標、移動速度の単位は共通
    /// </summary>
    public class Define
    {
        #region ■■■ アプリのバージョン、各種URL ■■■

        /// <summary>
        /// The version label is a plain string, separate from the numeric save format below, so
        /// changing the app version alone leaves PLAY_DATA_FORMAT_VERSION as it is.
        /// </summary>
        public const string APP_VERSION = "Ver.1.5.0";
        /// <summary>
        /// Base name for the play data, given without an extension.
        /// </summary>
        public const string PLAY_DATA_FILE_NAME = "play_data";
        /// <summary>
        /// Numeric format tag for that play data, currently 1. As a C# const it is copied into each
        /// caller at compile time, so code in another assembly sees a new value only after it is
        /// rebuilt.
        /// </summary>
        public const int PLAY_DATA_FORMAT_VERSION = 1;

        /// <summary>
        /// バナー広告先（TOP）
        /// </summary>
        public const string URL_EVLELIA_HP = "http://studio.example/";

        /// <summary>
        /// バナー広告先の「ゲームどうぞアプリ一覧」
        /// </summary>
        public const string URL_EVLELIA_APPS = "http://www.studio.example/apps/";

        /// <summary>
        /// バイオハザードプロジェクトTOP
        /// </summary>
        public const string URL_BIOHAZARD = "http://www.licensor.example/game/biohazard/";

        /// <summary>
        /// お問い合わせ
        /// </summary>
        public const string URL_INQUIRY = "http://gamesite.example/webview/contact/index.html";

        /// <summary>
        /// クレジット
        /// </summary>
        public const string URL_CREDIT = "http://gamesite.example/webview/credit/index.html";

        /// <summary>
        /// 遊び方
        /// </summary>
        public const string URL_MANUAL = "http://gamesite.example/webview/manual/index.html";

        /// <summary>
        /// 利用規約
        /// </summary>
        public const string URL_TERM = "http://gamesite.example/webview/terms/index.html";

        /// <summary>
        /// お知らせ
        /// </summary>
        public const string URL_INFORMATION = "http://gamesite.example/webview/information/index.html";

        /// <summary>
        /// バカボン電子書籍
        /// </summary>
        public const string URL_BAKABON = "http://gamesite.example/ebook/index.html";

        /// <summary>
        /// ニコ生の配信ソフト向けの設定
        /// </summary>
        public const string NICONICO_TITLE = "バカハザ ～少年バカボン × バイオハザード～";
        /// <summary>
        /// Description and tags for the same broadcast settings as the title above. The three tags
        /// are separate constants, not an array, so a fourth tag needs its own constant.
        /// </summary>
        public const string NICONICO_DESCRIPTION = "iOS、Androidアプリ「バカハザ」実況配信中！";
        public const string NICONICO_TAG_1 = "ゲーム";
        public const string NICONICO_TAG_2 = "実況";
        public const string NICONICO_TAG_3 = "バカハザ";

        #endregion

        #region ■■■ 画面サイズ、表示レイヤー、ワールド座標に関する定義 ■■■

        /// <summary>
        /// The full screen is 640 by 1136. The game screen below is exactly a quarter of it on each
        /// axis (640 / 4 = 160, 1136 / 4 = 284), so the two sizes keep a 4:1 ratio.
        /// </summary>
        public const float SCREEN_SIZE_W = 640.0f;
        public const float SCREEN_SIZE_H = 1136.0f;

        /// <summary>
        /// If one of these pairs changes without the other, the 4:1 ratio traced above no longer
        /// holds.
        /// </summary>
        public const float GAME_SCREEN_SIZE_W = 160.0f;
        public const float GAME_SCREEN_SIZE_H = 284.0f;

        /// <summary>
        /// Map chips are cubes of 24 on width, height and depth. They are ints, unlike the float
        /// screen sizes, so mixing the two in one expression promotes the result to float.
        /// </summary>
        public const int MAP_CHIP_SIZE_W = 24;
        public const int MAP_CHIP_SIZE_H = 24;
        public const int MAP_CHIP_SIZE_D = 24;

        /// <summary>
        /// The visible map is 12 chips wide and 16 high, which at 24 per chip spans 288 by 384
        /// units.
        /// </summary>
        public const int MAP_VIEW_SIZE_W = 12;
        public const int MAP_VIEW_SIZE_H = 16;

        /// <summary>
        /// Upper bound for weapon proficiency, an int ceiling of 100.
        /// </summary>
        public const int WEAPON_PROFICIENCY_MAX = 100;

        /// <summary>
        /// The life gauge show time is a plain int, 26, with no unit named in this class.
        /// </summary>
        public const int LIFE_GAUGE_SHOW_TIME = 26;

        /// <summary>
        /// Play time is capped as an int. 10799970 lies far below int.MaxValue (2147483647), so
        /// stepping past the cap cannot overflow.
        /// </summary>
        public const int PLAY_TIME_MAX = 10799970;       // 最大3:00:00.00
        /// <summary>
        /// Save and death counters both stop at 999, the largest three-digit value.
        /// </summary>
        public const int SAVE_COUNT_MAX = 999;
        public const int DEAD_COUNT_MAX = 999;

        /// <summary>
        /// Layer numbers start at 8 and run to 15 but skip 9. A layer therefore cannot be turned
        /// into its camera index by subtracting 8: LAYER_UI 10 pairs with CAMERA_UI 1, not 2.
        /// </summary>
        public const int LAYER_MAIN = 8;
        public const int LAYER_UI = 10;
        public const int LAYER_HR = 11;
        public const int LAYER_UI_2 = 12;
        public const int LAYER_TRANSITION = 13;
        public const int LAYER_HR_2 = 14;
        /// <summary>
        /// The debug layer is the highest, 15. Its trailing comment marks it as not meant to ship.
        /// </summary>
        public const int LAYER_DEBUG = 15;   // デバッグ項目を表示するレイヤー（リリースには含めきれい）

        /// <summary>
        /// Camera indices are chained, each one the previous plus one, giving MAIN 0, UI 1, HR 2,
        /// UI_2 3, TRANSITION 4, HR_2 5 and DEBUG 6. They follow the same order as the LAYER_
        /// values above.
        /// </summary>
        public const int CAMERA_MAIN = 0;
        public const int CAMERA_UI = CAMERA_MAIN + 1;
        public const int CAMERA_HR = CAMERA_UI + 1;
        public const int CAMERA_UI_2 = CAMERA_HR + 1;
        public const int CAMERA_TRANSITION = CAMERA_UI_2 + 1;
        public const int CAMERA_HR_2 = CAMERA_TRANSITION + 1;
        public const int CAMERA_DEBUG = CAMERA_HR_2 + 1;  // デバッグ項目を表示するレイヤー（リリースには含めきれい）
        /// <summary>
        /// The camera count is 7, one past CAMERA_DEBUG. Inserting a camera anywhere in the chain
        /// moves every later index and this count with it.
        /// </summary>
        public const int CAMERA_NUM = CAMERA_DEBUG + 1;

        /// <summary>
        /// Depth values run from Z_FAR 4000.1 down to Z_NEAR -8000.0, and every other Z here lies
        /// between them. World pieces use values near 3900, and screen overlays use negative
        /// values.
        /// </summary>
        public const float Z_FAR = 4000.1f;
        /// <summary>
        /// Floor taps sit at 3900.2, just 0.1 beyond the stage, enemies, characters and gimmicks at
        /// 3900.1. Those pieces are therefore closer to Z_NEAR than the floor catcher.
        /// </summary>
        public const float Z_TOUCH_FOR_FLOOR = 3900.2f;  // 背景（部屋などの床）へのタップ
        /// <summary>
        /// Stage, enemy, character and gimmick all share 3900.1, so depth alone does not order them
        /// against each other.
        /// </summary>
        public const float Z_STAGE = 3900.1f;
        public const float Z_ENEMY = 3900.1f;
        public const float Z_CHARACTER = 3900.1f;
        /// <summary>
        /// The target and character tap catchers both sit at 3900.0. That is 0.1 nearer than the
        /// 3900.1 bodies they cover, and the two catchers are equal to each other.
        /// </summary>
        public const float Z_TOUCH_FOR_TARGET = 3900.0f; // 攻撃・調べる・会話対象をタップした場合（完全にトレウィの問題なのでコリジョン部品の上に表示する）
        public const float Z_TOUCH_FOR_CHARACTER = 3900.0f; // プレイアブルキャラをタップした場合（あり得ないが、バグで死んでいるキャラが同じ位置に重なっていた場合、死体の位置を取り違えるとバグる。それを防ぐために）
        public const float Z_GIMMICK = 3900.1f;
        /// <summary>
        /// Items at 3890.1 lie about 10 nearer than the 3900.1 group.
        /// </summary>
        public const float Z_ITEM = 3890.1f;
        /// <summary>
        /// Weapons at 3800.0 lie nearer than both items and the object tap catcher.
        /// </summary>
        public const float Z_WEAPON = 3800.0f;
        /// <summary>
        /// The object tap catcher at 3890.0 is 0.1 nearer than items at 3890.1 and about 10 nearer
        /// than characters and enemies at 3900.1.
        /// </summary>
        public const float Z_TOUCH_FOR_OBJECT = 3890.0f; // Z_CHARACTER &Z_ENEMY のすぐ後ろのに設置。必ずタップが反応するのでタップへの反応が致命的な部品（石化の除去など）はすべてこれではなく、ハードコードでタップの検出など実装する
        /// <summary>
        /// From here the values drop into the 1000 to 1300 band: door taps at 1300, stage light and
        /// pin hole both at 1200, feeling marks at 1100 and the touch effect at 1000.
        /// </summary>
        public const float Z_TOUCH_FOR_DOOR = 1300.0f;
        public const float Z_STAGE_LIGHT = 1200.0f;
        /// <summary>
        /// The pin hole shares 1200.0 with the stage light, so depth does not separate the two.
        /// </summary>
        public const float Z_PIN_HOLE = 1200.0f;
        public const float Z_FEELING_MARK = 1100.0f;  // "！"や"？"など
        public const float Z_TOUCH_EFFECT = 1000.0f;
        /// <summary>
        /// The game menu is the first negative depth. It shares -1000.0 with Z_MESSAGE_WINDOW.
        /// </summary>
        public const float Z_GAME_MENU = -1000.0f;
        /// <summary>
        /// Shot target -799, direction key -800 and attack key -801 step by 1 toward Z_NEAR, so the
        /// attack key is the nearest of the three. Event pictures at -900 are nearer still.
        /// </summary>
        public const float Z_SHOT_TARGET = -799.0f;
        public const float Z_DIRECTION_KEY = -800.0f; // プレイ画面の左下の十字キーなど
        public const float Z_ATTACK_KEY = -801.0f; // プレイ画面の右下の攻撃ボタン
        public const float Z_EVENT_PICTURE = -900.0f;
        /// <summary>
        /// The message window shares -1000.0 with Z_GAME_MENU, so the two do not order against each
        /// other by depth.
        /// </summary>
        public const float Z_MESSAGE_WINDOW = -1000.0f;    // メッセージウインドウが使用
        /// <summary>
        /// Sub screens at -2000 lie nearer than the message window. Dialogs at -3100, the tutorial
        /// window at -3150, the transition at -3200 and the skip menu at -3210 follow in steps
        /// toward Z_NEAR.
        /// </summary>
        public const float Z_SUB = -2000.0f;
        public const float Z_DIALOG = -3100.0f;
        public const float Z_TUTORIAL_WINDOW = -3150.0f; // チュートリアル用のウインドウ
        public const float Z_TRANSITION = -3200.0f;
        public const float Z_SKIP_MENU = -3210.0f;
        /// <summary>
        /// The limit timer at -3250 is nearer than both the transition and the skip menu.
        /// </summary>
        public const float Z_LIMIT_TIMER = -3250.0f;
        /// <summary>
        /// Header and ad area share -3300. Only the debug screen at -3400, debug mode at -3500 and
        /// Z_NEAR at -8000 are nearer.
        /// </summary>
        public const float Z_HEADER = -3300.0f;
        public const float Z_AD_AREA = -3300.0f;
        public const float Z_DEBUG_SCREEN = -3400.0f;
        public const float Z_DEBUG_MODE = -3500.0f;
        public const float Z_NEAR = -8000.0f;

        #endregion

        #region ■■■ 移動速度に関する定義 ■■■

        /// <summary>
        /// The default refers to CHARACTER_MOVE_SPEED_FAST, 3.0, which is declared below. C# consts
        /// may reference later consts, and changing FAST also changes the default.
        /// </summary>
        public const float CHARACTER_MOVE_SPEED_DEFAULT = CHARACTER_MOVE_SPEED_FAST;

        /// <summary>
        /// Speeds double from SLOWER 0.5 to SLOW 1.0 to NORMAL 2.0. FAST 3.0 and FASTER 4.0 step by
        /// 1, and FASTEST 6.0 is twice FAST.
        /// </summary>
        public const float CHARACTER_MOVE_SPEED_SLOWER = 0.5f;
        public const float CHARACTER_MOVE_SPEED_SLOW = 1.0f;
        public const float CHARACTER_MOVE_SPEED_NORMAL = 2.0f;
        public const float CHARACTER_MOVE_SPEED_FAST = 3.0f;
        public const float CHARACTER_MOVE_SPEED_FASTER = 4.0f;
        public const float CHARACTER_MOVE_SPEED_FASTEST = 6.0f;

        /// <summary>
        /// Fade lengths are ints. SLOW 60 is six times NORMAL 10 and twelve times FAST 5.
        /// </summary>
        public const int FADE_TIME_FAST = 5;
        public const int FADE_TIME_NORMAL = 10;
        public const int FADE_TIME_SLOW = 60;

        #endregion

        #region ■■■ BGM/SEの音量に関する定義 ■■■

        /// <summary>
        /// Volume runs from 0 to 100 inclusive, and the reset value 25 is a quarter of the maximum.
        /// </summary>
        public const int SOUND_VOLUME_MIN = 0;       // 最も音が小さい
        public const int SOUND_VOLUME_DEFAULT = 25;  // 音量をリセットした場合
        public const int SOUND_VOLUME_MAX = 100;     // 最も音が大きい

        #endregion

        #region ■■■ 配列の要素数に関する定義 ■■■

        /// <summary>
        /// Per the region title these are array sizes. The saved counts below are larger than the
        /// live ones: 32 characters against 25, and 512 enemies against 25.
        /// </summary>
        public const int CHARACTER_NUM = 25;
        public const int ENEMY_NUM = 25;
        public const int ITEM_NUM = 30;
        /// <summary>
        /// Gimmicks have the smallest capacity here, 8.
        /// </summary>
        public const int GIMMICK_NUM = 8;
        public const int SAVE_CHARACTER_NUM = 32;
        public const int SAVE_ENEMY_NUM = 512;
        /// <summary>
        /// Each saved character or enemy keeps 16 parameters. A full save therefore holds 32 × 16 =
        /// 512 character values and 512 × 16 = 8192 enemy values.
        /// </summary>
        public const int CHARACTER_SAVE_PARAM_SIZE = 16;
        public const int ENEMY_SAVE_PARAM_SIZE = 16;

        #endregion

        #region ■■■ メニューに関する定義 ■■■

        /// <summary>
        /// The tap enable wait is 15, against the menu decide wait of 2 below. Both are ints with
        /// no unit named here.
        /// </summary>
        public const int TAP_ENABLE_TIME = 15;

        /// <summary>
        /// A party holds at most 9 members.
        /// </summary>
        public const int PARTY_MEMBER_NUM = 9;
        public const int MENU_DECIDE_WAIT_TIME = 2;

        /// <summary>
        /// The bag holds 30 belongings, the box 10 and the post 30. The shop's bag-size items are
        /// separate ids and cannot alter these values, which are fixed at compile time.
        /// </summary>
        public const int BELONGING_NUM_IN_BAG = 30;
        public const int BELONGING_NUM_IN_BOX = 10;
        public const int BELONGING_NUM_IN_POST = 30;

        #endregion

        #region ■■■ アイテムの種類 ■■■

        // 番号が変わると作り直しなので注意
        public const int ITEM_TYPE_NONE = 0;

        // 武器
        public const int ITEM_TYPE_WEAPON_HAMMER = 1;
        /// <summary>
        /// Weapon ids run from 1 to 7, with the hammer at 1.
        /// </summary>
        public const int ITEM_TYPE_WEAPON_WATER_GUN = 2;
        public const int ITEM_TYPE_WEAPON_SHOT_GUN = 3;
        public const int ITEM_TYPE_WEAPON_GRENADE_GUN = 4;
        public const int ITEM_TYPE_WEAPON_MAGNUM_GUN = 5;
        public const int ITEM_TYPE_WEAPON_FLAMETHROWER = 6;
        public const int ITEM_TYPE_WEAPON_ROCKET_LAUNCHER = 7;
        /// <summary>
        /// The infinite rocket launcher is 121, outside the 1 to 7 weapon run, so a range check
        /// over 1 to 7 does not include it.
        /// </summary>
        public const int ITEM_TYPE_WEAPON_INFINITE_ROCKET_LAUNCHER = 121;

        // 弾
        public const int ITEM_TYPE_BULLET_FOR_WATER_GUN = 8;
        /// <summary>
        /// Ammo ids 8 to 13 follow the weapons directly. The grenade gun has three ammo kinds: 10,
        /// 11 and 12.
        /// </summary>
        public const int ITEM_TYPE_BULLET_FOR_SHOT_GUN = 9;
        public const int ITEM_TYPE_BULLET1_FOR_GRENADE_GUN = 10;
        public const int ITEM_TYPE_BULLET2_FOR_GRENADE_GUN = 11;
        public const int ITEM_TYPE_BULLET3_FOR_GRENADE_GUN = 12;
        public const int ITEM_TYPE_BULLET_FOR_MAGNUM_GUN = 13;

        // アイテム
        public const int ITEM_TYPE_OINTMENT_SPRAY = 14;
        /// <summary>
        /// The ointment spray is 14 while its sample is 120, so related items do not share a block.
        /// Hairpin 24 and ink ribbon 46 also stand alone.
        /// </summary>
        public const int ITEM_TYPE_OINTMENT_SPRAY_SAMPLE = 120;
        public const int ITEM_TYPE_HAIRPIN = 24;
        public const int ITEM_TYPE_INKRIBBON = 46;
        /// <summary>
        /// Map items run from 80 to 90, and adding 700 gives the matching FLAG_MAP_xx_HAD number.
        /// For example, ITEM_TYPE_MAP_03 is 83, and 83 + 700 = 783, which is FLAG_MAP_03_HAD.
        /// </summary>
        public const int ITEM_TYPE_MAP_00 = 80;
        public const int ITEM_TYPE_MAP_01 = 81;
        public const int ITEM_TYPE_MAP_02 = 82;
        public const int ITEM_TYPE_MAP_03 = 83;
        public const int ITEM_TYPE_MAP_04 = 84;
        public const int ITEM_TYPE_MAP_05 = 85;
        public const int ITEM_TYPE_MAP_06 = 86;
        public const int ITEM_TYPE_MAP_07 = 87;
        public const int ITEM_TYPE_MAP_08 = 88;
        public const int ITEM_TYPE_MAP_09 = 89;
        public const int ITEM_TYPE_MAP_10 = 90;

        #endregion

        #region ■■■ ショップアイテムの種類 ■■■

        // enumパラメータ
        public const int SHOP_ITEM_CATEGORY_UNKNOWN = 0;
        /// <summary>
        /// Categories chain from UNKNOWN 0, giving FUNCTION 1, CONSUMED_ITEM 2, NOT_CONSUMED_ITEM
        /// 3, CONTINUE_CREDIT 4 and SET 5.
        /// </summary>
        public const int SHOP_ITEM_CATEGORY_FUNCTION = SHOP_ITEM_CATEGORY_UNKNOWN + 1;
        public const int SHOP_ITEM_CATEGORY_CONSUMED_ITEM = SHOP_ITEM_CATEGORY_FUNCTION + 1;
        public const int SHOP_ITEM_CATEGORY_NOT_CONSUMED_ITEM = SHOP_ITEM_CATEGORY_CONSUMED_ITEM + 1;
        public const int SHOP_ITEM_CATEGORY_CONTINUE_CREDIT = SHOP_ITEM_CATEGORY_NOT_CONSUMED_ITEM + 1;
        public const int SHOP_ITEM_CATEGORY_SET = SHOP_ITEM_CATEGORY_CONTINUE_CREDIT + 1;

        /// <summary>
        /// Shop item types chain from NONE 0 up to RESERVED_7 39, so a new entry placed mid-chain
        /// renumbers every later type.
        /// </summary>
        public const int SHOP_ITEM_TYPE_NONE = 0;
        public const int SHOP_ITEM_TYPE_CONTINUE_1 = SHOP_ITEM_TYPE_NONE + 1;
        public const int SHOP_ITEM_TYPE_DEFENSE_UP = SHOP_ITEM_TYPE_CONTINUE_1 + 1;
        public const int SHOP_ITEM_TYPE_MOVE_SPEED_UP = SHOP_ITEM_TYPE_DEFENSE_UP + 1;
        public const int SHOP_ITEM_TYPE_LIFE_GAUGE_SHOW = SHOP_ITEM_TYPE_MOVE_SPEED_UP + 1;
        /// <summary>
        /// The two bag-size upgrades are 5 (X2) and 6 (X3).
        /// </summary>
        public const int SHOP_ITEM_TYPE_ITEM_BAG_SIZE_UP_X2 = SHOP_ITEM_TYPE_LIFE_GAUGE_SHOW + 1;
        public const int SHOP_ITEM_TYPE_ITEM_BAG_SIZE_UP_X3 = SHOP_ITEM_TYPE_ITEM_BAG_SIZE_UP_X2 + 1;
        public const int SHOP_ITEM_TYPE_SAVE_SLOT_UP = SHOP_ITEM_TYPE_ITEM_BAG_SIZE_UP_X3 + 1;
        public const int SHOP_ITEM_TYPE_HAMMER_POWER_UP = SHOP_ITEM_TYPE_SAVE_SLOT_UP + 1;
        public const int SHOP_ITEM_TYPE_GRENADE_GUN = SHOP_ITEM_TYPE_HAMMER_POWER_UP + 1;
        /// <summary>
        /// The infinite ink ribbon is 10 and the ordinary ink ribbon 11.
        /// </summary>
        public const int SHOP_ITEM_TYPE_INK_RIBBON_INFINITE = SHOP_ITEM_TYPE_GRENADE_GUN + 1;
        public const int SHOP_ITEM_TYPE_INK_RIBBON = SHOP_ITEM_TYPE_INK_RIBBON_INFINITE + 1;
        public const int SHOP_ITEM_TYPE_MEDICINE = SHOP_ITEM_TYPE_INK_RIBBON + 1;
        public const int SHOP_ITEM_TYPE_WATER_BOTTLE = SHOP_ITEM_TYPE_MEDICINE + 1;
        public const int SHOP_ITEM_TYPE_BULLET_FOR_SHOT_GUN = SHOP_ITEM_TYPE_WATER_BOTTLE + 1;
        /// <summary>
        /// The three grenade ammo goods take 15 to 17, in the same order as the item ids 10 to 12.
        /// </summary>
        public const int SHOP_ITEM_TYPE_BULLET1_FOR_GRENADE_GUN = SHOP_ITEM_TYPE_BULLET_FOR_SHOT_GUN + 1;
        public const int SHOP_ITEM_TYPE_BULLET2_FOR_GRENADE_GUN = SHOP_ITEM_TYPE_BULLET1_FOR_GRENADE_GUN + 1;
        public const int SHOP_ITEM_TYPE_BULLET3_FOR_GRENADE_GUN = SHOP_ITEM_TYPE_BULLET2_FOR_GRENADE_GUN + 1;
        public const int SHOP_ITEM_TYPE_BULLET_FOR_MAGNUM_GUN = SHOP_ITEM_TYPE_BULLET3_FOR_GRENADE_GUN + 1;
        public const int SHOP_ITEM_TYPE_HAIRPIN = SHOP_ITEM_TYPE_BULLET_FOR_MAGNUM_GUN + 1;
        /// <summary>
        /// The four save point boosts take 20 to 23, and the pack takes 24.
        /// </summary>
        public const int SHOP_ITEM_TYPE_SAVE_POINT_UP_1 = SHOP_ITEM_TYPE_HAIRPIN + 1;
        public const int SHOP_ITEM_TYPE_SAVE_POINT_UP_2 = SHOP_ITEM_TYPE_SAVE_POINT_UP_1 + 1;
        public const int SHOP_ITEM_TYPE_SAVE_POINT_UP_3 = SHOP_ITEM_TYPE_SAVE_POINT_UP_2 + 1;
        public const int SHOP_ITEM_TYPE_SAVE_POINT_UP_4 = SHOP_ITEM_TYPE_SAVE_POINT_UP_3 + 1;
        public const int SHOP_ITEM_TYPE_SAVE_POINT_PACK = SHOP_ITEM_TYPE_SAVE_POINT_UP_4 + 1;
        public const int SHOP_ITEM_TYPE_AD_REMOVE = SHOP_ITEM_TYPE_SAVE_POINT_PACK + 1;
        /// <summary>
        /// The two sets are 26 and 27, and the three kelp types follow at 28 to 30.
        /// </summary>
        public const int SHOP_ITEM_TYPE_BIGINNER_SET = SHOP_ITEM_TYPE_AD_REMOVE + 1;
        public const int SHOP_ITEM_TYPE_SPECIAL_SET = SHOP_ITEM_TYPE_BIGINNER_SET + 1;
        public const int SHOP_ITEM_TYPE_KELP_G = SHOP_ITEM_TYPE_SPECIAL_SET + 1;
        public const int SHOP_ITEM_TYPE_KELP_R = SHOP_ITEM_TYPE_KELP_G + 1;
        public const int SHOP_ITEM_TYPE_KELP_B = SHOP_ITEM_TYPE_KELP_R + 1;
        /// <summary>
        /// CONTINUE_2 is 31 and CONTINUE_3 is 32, far from CONTINUE_1 at 1, so the continue goods
        /// do not form one run.
        /// </summary>
        public const int SHOP_ITEM_TYPE_CONTINUE_2 = SHOP_ITEM_TYPE_KELP_B + 1;
        public const int SHOP_ITEM_TYPE_CONTINUE_3 = SHOP_ITEM_TYPE_CONTINUE_2 + 1;
        /// <summary>
        /// Seven reserved slots take 33 to 39. Renaming one keeps every number in place, while
        /// inserting a new line shifts the rest.
        /// </summary>
        public const int SHOP_ITEM_TYPE_RESERVED_1 = SHOP_ITEM_TYPE_CONTINUE_3 + 1;
        public const int SHOP_ITEM_TYPE_RESERVED_2 = SHOP_ITEM_TYPE_RESERVED_1 + 1;
        public const int SHOP_ITEM_TYPE_RESERVED_3 = SHOP_ITEM_TYPE_RESERVED_2 + 1;
        public const int SHOP_ITEM_TYPE_RESERVED_4 = SHOP_ITEM_TYPE_RESERVED_3 + 1;
        public const int SHOP_ITEM_TYPE_RESERVED_5 = SHOP_ITEM_TYPE_RESERVED_4 + 1;
        public const int SHOP_ITEM_TYPE_RESERVED_6 = SHOP_ITEM_TYPE_RESERVED_5 + 1;
        public const int SHOP_ITEM_TYPE_RESERVED_7 = SHOP_ITEM_TYPE_RESERVED_6 + 1;
        /// <summary>
        /// The type count is 40: one past RESERVED_7, including NONE at 0. An array indexed by shop
        /// type therefore needs this length.
        /// </summary>
        public const int SHOP_ITEM_TYPE_NUM = SHOP_ITEM_TYPE_RESERVED_7 + 1;

        #endregion

        #region ■■■ BGM、SEの番号の定義 ■■■

        /// <summary>
        /// BGM_TITLE and BGM_ANXIETY are both 0, so the title and that track share one id.
        /// </summary>
        public const int BGM_TITLE = 0;               // 公園

        /// <summary>
        /// BGM ids run from 0 to 16, and the jingle and SE ids continue the same numbering from 17.
        /// BGM, jingles and sound effects therefore form one id space.
        /// </summary>
        public const int BGM_ANXIETY = 0;             // 不安
        public const int BGM_SONATA_AHONA = 1;        // ソナタアホナ
        public const int BGM_SONATA_NG = 2;           // ソナタNG
        public const int BGM_SONATA_OK = 3;           // ソナタOK
        public const int BGM_TENSION = 4;             // テンション
        public const int BGM_POWERCHAMBER = 5;        // パワーチャンバー
        public const int BGM_OUTDOORS = 6;            // 野外
        public const int BGM_ITEMROOM = 7;            // アイテムRoom
        public const int BGM_LABORATORY = 8;          // 研究所！！！
        public const int BGM_SUSPICIOUS = 9;          // SUSPICIOUS！？
        public const int BGM_UNDERGROUND = 10;        // Underground
        public const int BGM_TYRANT_S = 11;           // Tyrant S
        public const int BGM_YAWN = 12;               // ヤワーン着地
        public const int BGM_CULTURETANK = 13;        // カルチャータンク
        public const int BGM_TRAGEDY = 14;            // トラジディ
        public const int BGM_ENDING = 15;             // エンディング
        public const int BGM_OUTDOORS_2 = 16;         // 野外2

        /// <summary>
        /// Jingles take 17 to 21, before the first SE at 22. JINGLE_GAMEOVER later takes 124 among
        /// the SE ids.
        /// </summary>
        public const int JINGLE_FIRSTENCOUNTER = 17;	// FIRST ENCOUNTER＆ジャンプスケア
        public const int JINGLE_TRAGEDY = 18;	        // Tragedy♪
        public const int JINGLE_CHARAMELA = 19;      	// チャラメラ調律了(オプション選択)
        public const int JINGLE_RINGTONE = 20;        // ふん着地(釣りで 木の箱ゲット)
        public const int JINGLE_UMBRELLA = 21;        // アンブレラビーケン着地(バケツゲット)
        public const int SE_CANCEL = 22;              // キャンセル1
        public const int SE_CLOCK = 23;               // 時計1
        public const int SE_CROW_CRY = 24;            // カラスの鳴き声1
        public const int SE_DECISION = 25;            // 決定1
        public const int SE_DOG_DAMAGE = 26;          // 犬のダメージ1
        public const int SE_DOG_DEATH = 27;           // 犬の死亡1
        public const int SE_DOG_GROWL = 28;           // 犬の唸り声1
        public const int SE_DOG_HOWL = 29;            // 犬の遠吠え1
        public const int SE_STEEL_DOOR_OPEN = 30;     // 鉄蓋を開ける
        public const int SE_FELL = 31;                // フォール1
        public const int SE_FIT = 32;                 // 発作1
        public const int SE_FOOTSTEPS_1 = 33;         // 足音1（走）
        public const int SE_FOOTSTEPS_2 = 34;         // 足音2（走）
        public const int SE_FOOTSTEPS_3 = 35;         // 足音3（歩き）
        public const int SE_GLASS_BROKEN = 36;        // ガラスなどが割れる音
        public const int SE_KEY = 37;                 // 鍵1
        public const int SE_MOVE = 38;                // 選択
        public const int SE_PAGE = 39;                // メモ帳聞かせ

        /// <summary>
        /// SE ids continue without a break from 39 to 40.
        /// </summary>
        public const int SE_PUT = 40;                 // 置く
        public const int SE_SELECTION = 41;           // 選択1
        public const int SE_TALK = 42;                // 会話1
        public const int SE_TRICK = 43;               // ギミック1
        public const int SE_TYPEWRITER = 44;          // タイプライター（CRTを受け取った時）
        public const int SE_ZOMBIE_BITE = 45;         // 捕食
        public const int SE_ZOMBIE_CHEWING = 46;      // 咀嚼1
        public const int SE_ZOMBIE_GROWL_1 = 47;      // ゾンビ呻き声1
        public const int SE_ZOMBIE_GROWL_2 = 48;      // ゾンビ呻き声2
        public const int SE_ZOMBIE_GROWL_3 = 49;      // ゾンビ呻き声3
        public const int SE_ZOMBIE_VOMIT = 50;        // 嘔吐1

        public const int SE_DOOR_CLOSE = 51;          // ドア閉
        public const int SE_DOOR_OPEN = 52;           // ドア開
        public const int SE_EXCLAMATION = 53;         // ビックリ
        public const int SE_FINDITEMS = 54;           // GoodEnd入手
        public const int SE_HELICOPTER = 55;          // ヘリ到着
        public const int SE_HUNTER_DAMAGE = 56;       // ハンター喘ぎ声
        public const int SE_HUNTER_GROWL = 57;        // ハンター唸り声
        public const int SE_JOY = 58;                 // 喜怒哀楽
        public const int SE_QUESTION = 59;            // 疑問1
        public const int SE_SHOCK = 60;               // ショック1
        public const int SE_SWEATS = 61;              // 発汗1
        public const int SE_WARNING = 62;             // 警報
        public const int SE_YAWN_DAMAGE = 63;         // ヤワラン反応
        public const int SE_YAWN_GROWL = 64;          // ヤワラン喘ぎ声
        public const int SE_CHARA_DAMAGE = 65;  	    // キャラ攻撃（ボーイ含む）
        public const int SE_CHIMERA_DAMAGE = 66;	    // キメラ反応
        public const int SE_BUS = 67;                 // バス
        public const int SE_ANGER = 68;               // おこスタンプ
        public const int SE_STEEL_DOOR_CLOSE = 69;    // 鉄蓋を閉じる
        public const int SE_FLAMETHROWER = 70;        // 火炎放射器
        public const int SE_GRENADE_GUN = 71;         // グレネード射撃
        public const int SE_HAMMER = 72;              // ハンマー
        public const int SE_MAGNUM_GUN = 73;          // マグナム射撃
        public const int SE_ROCKET_LAUNCHER = 74;     // ロケットランチャー射撃
        public const int SE_ROCKET_LAUNCHER_HIT = 75; // ロケットランチャー接触
        public const int SE_SHOT_GUN = 76;            // ショットガン射撃
        public const int SE_WATER_GUN = 77;           // 水鉄砲発射
        public const int SE_SWEATS_2 = 78;            // 発汗2
        public const int SE_DOOR_LOCKED = 79;         // 施錠ドア
        /// <summary>
        /// Ids 80 to 96 carry a (TSFC) tag in their trailing comments.
        /// </summary>
        public const int SE_BAKARANT_GROWL = 80;      // バカラント音声(TSFC)
        public const int SE_BROKEN = 81;              // 壊れる(TSFC)
        public const int SE_CANAL = 82;               // 落下(TSFC)
        public const int SE_CASHREGISTER = 83;        // レジ(TSFC)
        public const int SE_CRANK = 84;               // カラカラカラ(TSFC)
        public const int SE_EARTHQUAKE = 85;          // 地震(TSFC)
        public const int SE_ELEVATOR = 86;            // エレベーター(TSFC)
        public const int SE_FOUNTAIN = 87;            // ファウンテン(TSFC)
        public const int SE_GAS = 88;                 // ガス噴射(TSFC)
        public const int SE_LADDER = 89;              // 昇降音(TSFC)
        public const int SE_SIGNALFLARE = 90;         // 発煙筒(TSFC)
        public const int SE_WALK_BAKARANT_1 = 91;     // 走行(TSFC)
        public const int SE_WALK_BAKARANT_2 = 92;     // 走行(TSFC)
        public const int SE_WALK_TUSSOCK = 93;        // 足音(TSFC)
        public const int SE_WALK_WATER = 94;          // 足音(TSFC)
        public const int SE_WATERDROPLETS = 95;       // 水滴(TSFC)
        public const int SE_WIND = 96;                // 風(TSFC)
        public const int SE_FELLOW = 97;              // フェローキャットのロブスター攻撃
        /// <summary>
        /// From 98 onward the entries carry no description, but the numbering stays unbroken.
        /// </summary>
        public const int SE_FOOTSTEP_4_1 = 98;
        public const int SE_FOOTSTEP_4_2 = 99;
        public const int SE_CULTURETANK = 100;

        /// <summary>
        /// Ids 101 to 103 continue right after SE_CULTURETANK at 100.
        /// </summary>
        public const int SE_FELL_WATER = 101;        
        public const int SE_WATERRECEDE = 102;
        public const int SE_GAS_2 = 103;
        
        public const int SE_TALK_2 = 104;
        public const int SE_WALK_TUSSOCK2 = 105;
        public const int SE_WALK_WATER2 = 106;
        public const int SE_EMPTY = 107;
        public const int SE_42_DEATH = 108;
        public const int SE_BEEBUZZ = 109;
        public const int SE_BLACK_YARN = 110;
        public const int SE_CHARA_DAMAGE_VO = 111;
        public const int SE_CLOCK_TIMESOUND = 112;
        public const int SE_CROW_FLUTTER = 113;
        public const int SE_DOOR_AUTOMATIC = 114;
        public const int SE_DOOR_FENCE_OPEN = 115;
        public const int SE_DOOR_FENCE_CLOSE = 116;
        public const int SE_DRAINAGE = 117;
        public const int SE_ERROR = 118;
        public const int SE_FIREPLACE = 119;
        public const int SE_FOOTSTEPS_SPIDER = 120;
        public const int SE_BUS_HORN = 121;
        public const int SE_BROKEN_2 = 122;
        public const int SE_FIREPLACE_2 = 123;

        /// <summary>
        /// The game-over jingle takes 124 inside the SE block. The whole list covers every number
        /// from 0 to 130 with no gap, 131 ids in all.
        /// </summary>
        public const int JINGLE_GAMEOVER = 124;
        public const int SE_BEE_TREAD = 125;
        public const int SE_ELEVATOR_MINI = 126;
        public const int SE_FIREPLACE_3 = 127;
        public const int SE_TALK_3 = 128;
        public const int SE_HUNTER_DAMAGE_2 = 129;
        public const int SE_FELL_2 = 130;

        #endregion

        #region ■■■ イベント進行用のフラグの番号の定義 ■■■

        /// <summary>
        /// Flag numbers 0 to 16 are global switches, and flag 0 is a dummy.
        /// </summary>
        public const int FLAG_DUMY = 0;
        public const int FLAG_GAME_PLAYED = 1;            // ゲームを始めから1周以上した
        public const int FLAG_GAME_CLEARED = 2;           // 一度でも初期装備でグットエンドクリアした
        public const int FLAG_INFINITE_ROCKET_LAUNCHER_ENABLED = 3;  // ロケットランチャー無限を使用
        public const int FLAG_AD_AREA_INVALID = 4;        // 広告エリアを無効化
        public const int FLAG_DEBUG_SCREEN_SHOWN = 5;     // デバッグ画面を表示
        public const int FLAG_EVENT_MARK_SHOWN = 6;       // イベントマークを表示
        public const int FLAG_EVENT_REACTION_ENABLED = 7; // イベントが起動
        public const int FLAG_ENEMY_ENTRY_ENABLED = 8;    // 敵の出現デモ可
        public const int FLAG_ENEMY_ATTACK_ENABLED = 9;   // 敵の攻撃可
        public const int FLAG_GUIDE_SHOWN = 10;           // ガイドを表示
        public const int FLAG_LIFE_GAUGE_SHOWN = 11;      // 体力ゲージを表示
        public const int FLAG_MOVE_SPEED_UP_ENABLED = 12; // 移動速度アップを適用
        public const int FLAG_DEFENSE_UP_ENABLED = 13;    // 防御力アップを適用
        public const int FLAG_HAMMER_POWER_UP_ENABLED = 14;    // ハンマーパワーアップを適用
        public const int FLAG_MOVIE_AD_INVALID = 15;      // 動画広告を利用不能に
        /// <summary>
        /// 16 is the last const in this group. The next number, 17, is declared only in the Flag
        /// enum below.
        /// </summary>
        public const int FLAG_GOOD_END_CLEARED = 16;      // 一度でもグットエンドクリアした

        /// <summary>
        /// This nested enum holds flag 17. An enum member does not convert to int implicitly, so
        /// using it with the int flag numbers needs a cast such as (int)Flag.IsDifficalutyHard.
        /// </summary>
        public enum Flag
        {
            IsDifficalutyHard = 17,                       // 難易度ハード
        }

        /// <summary>
        /// The comment here reserves 64 onward for door numbers, and 64 and 65 are the two door
        /// flags named.
        /// </summary>
        public const int FLAG_DOOR_OPEN = 64;             // ６４以降：ドア番号固定
        public const int FLAG_DOOR_DEMO_ENABLED = 65;     // 長いドアデモの再生可

        /// <summary>
        /// The comment here reserves 128 onward for map events. No consts are named between 128 and
        /// 549.
        /// </summary>
        public const int FLAG_EVENT = 128;                // １２８以降：マップイベント固定

        /// <summary>
        /// The tutorial range spans 550 to 599, 50 flags.
        /// </summary>
        public const int FLAG_TUTORIAL_START = 550;       // まだチュートリアルの表示可（初めて画面に入る前TRUE）
        public const int FLAG_TUTORIAL_END = 599;         // チュートリアルが表示された（TRUE）

        /// <summary>
        /// The map-entered range spans 600 to 779, 180 flags, and ends just before FLAG_MAP_00_HAD
        /// at 780.
        /// </summary>
        public const int FLAG_MAP_ENTERED_START = 600;    // 一度でも、ここから一定数離れたフラグ番号のマップに入った場合TRUE
        public const int FLAG_MAP_ENTERED_END = 779;      // ★★隣り合ったマップを訪問するとフラグが立つように設定（オプションの画面が開きやすいように）★★

        /// <summary>
        /// Map-owned flags 780 to 790 line up with map items 80 to 90 plus 700.
        /// </summary>
        public const int FLAG_MAP_00_HAD = 780;           // マップ00を取得
        public const int FLAG_MAP_01_HAD = 781;           // マップ01を取得
        public const int FLAG_MAP_02_HAD = 782;           // マップ02を取得
        public const int FLAG_MAP_03_HAD = 783;           // マップ03を取得
        public const int FLAG_MAP_04_HAD = 784;           // マップ04を取得
        public const int FLAG_MAP_05_HAD = 785;           // マップ05を取得
        public const int FLAG_MAP_06_HAD = 786;           // マップ06を取得
        public const int FLAG_MAP_07_HAD = 787;           // マップ07を取得
        public const int FLAG_MAP_08_HAD = 788;           // マップ08を取得
        public const int FLAG_MAP_09_HAD = 789;           // マップ09を取得
        public const int FLAG_MAP_10_HAD = 790;           // マップ10を取得

        /// <summary>
        /// Document flags run from 800 to 820, 21 in all. Each is 800 plus the index in its name,
        /// so DOCUMENT_12 is 812.
        /// </summary>
        public const int FLAG_DOCUMENT_00_HAD = 800;      // ファイルNo.01を取得
        public const int FLAG_DOCUMENT_01_HAD = 801;      // ファイルNo.02を取得
        public const int FLAG_DOCUMENT_02_HAD = 802;      // ファイルNo.03を取得
        public const int FLAG_DOCUMENT_03_HAD = 803;      // ファイルNo.04を取得
        public const int FLAG_DOCUMENT_04_HAD = 804;      // ファイルNo.05を取得
        public const int FLAG_DOCUMENT_05_HAD = 805;      // ファイルNo.06を取得
        public const int FLAG_DOCUMENT_06_HAD = 806;      // ファイルNo.07を取得
        public const int FLAG_DOCUMENT_07_HAD = 807;      // ファイルNo.08を取得
        public const int FLAG_DOCUMENT_08_HAD = 808;      // ファイルNo.09を取得
        public const int FLAG_DOCUMENT_09_HAD = 809;      // ファイルNo.01を取得
        public const int FLAG_DOCUMENT_10_HAD = 810;      // ファイルNo.02を取得
        public const int FLAG_DOCUMENT_11_HAD = 811;      // ファイルNo.03を取得
        public const int FLAG_DOCUMENT_12_HAD = 812;      // ファイルNo.04を取得
        public const int FLAG_DOCUMENT_13_HAD = 813;      // ファイルNo.05を取得
        public const int FLAG_DOCUMENT_14_HAD = 814;      // ファイルNo.06を取得
        public const int FLAG_DOCUMENT_15_HAD = 815;      // ファイルNo.07を取得
        public const int FLAG_DOCUMENT_16_HAD = 816;      // ファイルNo.08を取得
        public const int FLAG_DOCUMENT_17_HAD = 817;      // ファイルNo.09を取得
        public const int FLAG_DOCUMENT_18_HAD = 818;      // ファイルNo.09を取得
        public const int FLAG_DOCUMENT_19_HAD = 819;      // ファイルNo.10を取得
        public const int FLAG_DOCUMENT_20_HAD = 820;      // ファイルNo.11を取得

        /// <summary>
        /// Item-checked flags run from 840 to 960. Each is 840 plus the three-digit index in its
        /// name, so FLAG_ITEM_046 is 886, giving 121 flags.
        /// </summary>
        public const int FLAG_ITEM_000_CHECKED = 840;     // 封筒を調べておくようぼんのう手紙を取得し──を見る。
        public const int FLAG_ITEM_001_CHECKED = 841;     // スローボールを調べた
        public const int FLAG_ITEM_002_CHECKED = 842;     // にんふの鍵を調べた
        public const int FLAG_ITEM_003_CHECKED = 843;     // 火炎放射器を調べた
        public const int FLAG_ITEM_004_CHECKED = 844;     // 鉄製の鍵を調べた
        public const int FLAG_ITEM_005_CHECKED = 845;     // 扉の鍵を調べた
        public const int FLAG_ITEM_006_CHECKED = 846;     // 煙突友の鍵を調べた
        public const int FLAG_ITEM_007_CHECKED = 847;     // ポーチを調べた
        public const int FLAG_ITEM_008_CHECKED = 848;     // 消防分の鍵を調べた
        public const int FLAG_ITEM_009_CHECKED = 849;     // メガA（B分類）を調べた
        public const int FLAG_ITEM_010_CHECKED = 850;     // ファイルNo.09を調べた
        public const int FLAG_ITEM_011_CHECKED = 851;     // カルチャー鍵のヒントを調べた
        public const int FLAG_ITEM_012_CHECKED = 852;     // シェルジャケットを調べた
        public const int FLAG_ITEM_013_CHECKED = 853;     // 石化解除の薬を調べた
        public const int FLAG_ITEM_014_CHECKED = 854;     // 冒険録を調べた
        public const int FLAG_ITEM_015_CHECKED = 855;     // メモ帳を調べた
        public const int FLAG_ITEM_016_CHECKED = 856;     // MOの手帳を調べた
        public const int FLAG_ITEM_017_CHECKED = 857;     // AOクリアファイルを調べた
        public const int FLAG_ITEM_018_CHECKED = 858;     // MOの写真を調べた
        public const int FLAG_ITEM_019_CHECKED = 859;     // 丸型コードを調べた
        public const int FLAG_ITEM_020_CHECKED = 860;     // 記念撮影写真を調べた
        public const int FLAG_ITEM_021_CHECKED = 861;     // ４２の法則を今すぐ鑑定する　”１”を調べた
        public const int FLAG_ITEM_022_CHECKED = 862;     // マグナム弾を調べた
        public const int FLAG_ITEM_023_CHECKED = 863;     // 研究所の鍵を調べた
        public const int FLAG_ITEM_024_CHECKED = 864;     // 2Fペンチを調べた
        public const int FLAG_ITEM_025_CHECKED = 865;     // カルチャーからの便り　フェローキャットを調べた
        public const int FLAG_ITEM_026_CHECKED = 866;     // ボタン鍵を調べた
        public const int FLAG_ITEM_027_CHECKED = 867;     // 事務所案内を調べた
        public const int FLAG_ITEM_028_CHECKED = 868;     // キルマーク章を調べた
        public const int FLAG_ITEM_029_CHECKED = 869;     // 地図00を調べた
        public const int FLAG_ITEM_030_CHECKED = 870;     // 空き瓶を調べた
        public const int FLAG_ITEM_031_CHECKED = 871;     // クラフトドライバーを調べた
        public const int FLAG_ITEM_032_CHECKED = 872;     // 放送室の鍵を調べた
        public const int FLAG_ITEM_033_CHECKED = 873;     // 水タンクの鍵を調べた
        public const int FLAG_ITEM_034_CHECKED = 874;     // 保管室の鍵を調べた
        public const int FLAG_ITEM_035_CHECKED = 875;     // 展示室の鍵を調べた
        public const int FLAG_ITEM_036_CHECKED = 876;     // ロケットランチャーを調べた
        public const int FLAG_ITEM_037_CHECKED = 877;     // トカレフ銃を調べた
        public const int FLAG_ITEM_038_CHECKED = 878;     // 会議室の鍵を調べた
        public const int FLAG_ITEM_039_CHECKED = 879;     // 傷薬を調べた
        public const int FLAG_ITEM_040_CHECKED = 880;     // 消毒薬を調べた
        public const int FLAG_ITEM_041_CHECKED = 881;     // 琥珀の霊芝を調べた
        public const int FLAG_ITEM_042_CHECKED = 882;     // タンドリーーチキンを調べた
        public const int FLAG_ITEM_043_CHECKED = 883;     // ベヒーモスエイ賞を調べた
        public const int FLAG_ITEM_044_CHECKED = 884;     // 閉鎖区画の鍵を調べた
        public const int FLAG_ITEM_045_CHECKED = 885;     // 真貝さんの宝箱を調べた
        public const int FLAG_ITEM_046_CHECKED = 886;     // インクリボンを調べた
        public const int FLAG_ITEM_047_CHECKED = 887;     // ファイルNo.11を調べた
        public const int FLAG_ITEM_048_CHECKED = 888;     // ファイルNo.01を調べた
        public const int FLAG_ITEM_049_CHECKED = 889;     // ファイルNo.07を調べた
        public const int FLAG_ITEM_050_CHECKED = 890;     // ファイルNo.10を調べた
        public const int FLAG_ITEM_051_CHECKED = 891;     // ファイルNo.09を調べた
        public const int FLAG_ITEM_052_CHECKED = 892;     // ファイルNo.08を調べた
        public const int FLAG_ITEM_053_CHECKED = 893;     // ファイルNo.06を調べた
        public const int FLAG_ITEM_054_CHECKED = 894;     // ファイルNo.05を調べた
        public const int FLAG_ITEM_055_CHECKED = 895;     // ファイルNo.04を調べた
        public const int FLAG_ITEM_056_CHECKED = 896;     // ファイルNo.03を調べた
        public const int FLAG_ITEM_057_CHECKED = 897;     // ファイルNo.02を調べた
        public const int FLAG_ITEM_058_CHECKED = 898;     // ファイルNo.09を調べた
        public const int FLAG_ITEM_059_CHECKED = 899;     // 地図03を調べた
        public const int FLAG_ITEM_060_CHECKED = 900;     // 地図06を調べた
        public const int FLAG_ITEM_061_CHECKED = 901;     // 地図08を調べた
        public const int FLAG_ITEM_062_CHECKED = 902;     // 地図10を調べた
        public const int FLAG_ITEM_063_CHECKED = 903;     // 地図09を調べた
        public const int FLAG_ITEM_064_CHECKED = 904;     // 地図07を調べた
        public const int FLAG_ITEM_065_CHECKED = 905;     // 地図05を調べた
        public const int FLAG_ITEM_066_CHECKED = 906;     // 地図04を調べた
        public const int FLAG_ITEM_067_CHECKED = 907;     // 地図02を調べた
        public const int FLAG_ITEM_068_CHECKED = 908;     // 地図01を調べた
        public const int FLAG_ITEM_069_CHECKED = 909;     // 正面扉の鍵を調べた
        public const int FLAG_ITEM_070_CHECKED = 910;     // 工場の鍵を調べた
        public const int FLAG_ITEM_071_CHECKED = 911;     // ハイGENっち赤を調べた
        public const int FLAG_ITEM_072_CHECKED = 912;     // ハウス鍵を調べた
        public const int FLAG_ITEM_073_CHECKED = 913;     // ハルキの鍵を調べた
        public const int FLAG_ITEM_074_CHECKED = 914;     // バルブレバーを調べた
        public const int FLAG_ITEM_075_CHECKED = 915;     // パンサー碑＆香盤を調べた
        public const int FLAG_ITEM_076_CHECKED = 916;     // ひつじの鍵を調べた
        public const int FLAG_ITEM_077_CHECKED = 917;     // ビッグマフを調べた
        public const int FLAG_ITEM_078_CHECKED = 918;     // フェロー鍵を調べた
        public const int FLAG_ITEM_079_CHECKED = 919;     // 奥手ムラサキの鍵を調べた
        public const int FLAG_ITEM_080_CHECKED = 920;     // リッカー赤を調べた
        public const int FLAG_ITEM_081_CHECKED = 921;     // 水鉄砲を調べた
        public const int FLAG_ITEM_082_CHECKED = 922;     // 研究室の鍵を調べた
        public const int FLAG_ITEM_083_CHECKED = 923;     // 通風口の鍵を調べた
        public const int FLAG_ITEM_084_CHECKED = 924;     // カルチャーの鍵を調べた
        public const int FLAG_ITEM_085_CHECKED = 925;     // クロスボウを調べた
        public const int FLAG_ITEM_086_CHECKED = 926;     // グレネード射撃を調べた
        public const int FLAG_ITEM_087_CHECKED = 927;     // ケースの鍵を調べた
        public const int FLAG_ITEM_088_CHECKED = 928;     // この兄本の鍵を調べた
        public const int FLAG_ITEM_089_CHECKED = 929;     // スリーA赤を調べた
        public const int FLAG_ITEM_090_CHECKED = 930;     // タイラントを調べた
        public const int FLAG_ITEM_091_CHECKED = 931;     // タイラント赤を調べた
        public const int FLAG_ITEM_092_CHECKED = 932;     // 展望台の鍵を調べた
        public const int FLAG_ITEM_093_CHECKED = 933;     // 東の鍵を調べた
        public const int FLAG_ITEM_094_CHECKED = 934;     // ドライバーを調べた
        public const int FLAG_ITEM_095_CHECKED = 935;     // 踊場の鍵を調べた
        public const int FLAG_ITEM_096_CHECKED = 936;     // 火炎ビン＆薬莢を調べた
        public const int FLAG_ITEM_097_CHECKED = 937;     // 待合室の鍵を調べた
        public const int FLAG_ITEM_098_CHECKED = 938;     // 豆蔵涙の鍵を調べた
        public const int FLAG_ITEM_099_CHECKED = 939;     // 水槽友の鍵を調べた
        public const int FLAG_ITEM_100_CHECKED = 940;     // 屋上への鍵を調べた
        public const int FLAG_ITEM_101_CHECKED = 941;     // ロングマグナムを調べた
        public const int FLAG_ITEM_102_CHECKED = 942;     // 珊瑚蘭を調べた
        public const int FLAG_ITEM_103_CHECKED = 943;     // プラス線を調べた
        public const int FLAG_ITEM_104_CHECKED = 944;     // 真海さんの手箱を調べた
        public const int FLAG_ITEM_105_CHECKED = 945;     // ターンテーブルを調べた
        public const int FLAG_ITEM_106_CHECKED = 946;     // ゲート１の鍵を調べた
        public const int FLAG_ITEM_107_CHECKED = 947;     // 地図01を調べた
        public const int FLAG_ITEM_108_CHECKED = 948;     // ２９６番ダイアルを調べた
        public const int FLAG_ITEM_109_CHECKED = 949;     // カルチャー赤を調べた
        public const int FLAG_ITEM_110_CHECKED = 950;     // 地図06を調べた
        public const int FLAG_ITEM_111_CHECKED = 951;     // プレゼントBOXを調べた
        public const int FLAG_ITEM_112_CHECKED = 952;     // ファイルNo.06を調べた
        public const int FLAG_ITEM_113_CHECKED = 953;     // 持ち運び用ハンドルを調べた
        public const int FLAG_ITEM_114_CHECKED = 954;     // 突起レバーを調べた
        public const int FLAG_ITEM_115_CHECKED = 955;     // １２４コードを調べた
        public const int FLAG_ITEM_116_CHECKED = 956;     // 地図02を調べた
        public const int FLAG_ITEM_117_CHECKED = 957;     // 記念撮影フィルムを調べた
        public const int FLAG_ITEM_118_CHECKED = 958;     // デビルの鍵を調べた
        public const int FLAG_ITEM_119_CHECKED = 959;     // ファイルNo.08を調べた
        public const int FLAG_ITEM_120_CHECKED = 960;     // 天文部のバッジを調べた

        /// <summary>
        /// The hammer flag at 1004 sits outside all the ranges above.
        /// </summary>
        public const int FLAG_EVENT_HAMMER_GOT = 1004;     //　ハンマーを入手した。（序盤のイベントフタンで、とマ出たのがけでフタの扉をこじ開けるイベントを）

        /// <summary>
        /// FLAG_END is the highest valid flag number, 4095.
        /// </summary>
        public const int FLAG_END = 4095;

        /// <summary>
        /// FLAG_NUM is 4096, the count of numbers 0 through 4095, so it is the length a flag array
        /// needs. Any flag above 4095 falls outside it.
        /// </summary>
        public const int FLAG_NUM = (FLAG_END + 1);

        #endregion

        #region ■■■ イベントの番号の定義 ■■■

        /// <summary>
        /// Event ids are six-digit values from 100000. The save point and its four special variants
        /// take 100000 to 100004.
        /// </summary>
        public const int EVENT_ID_SAVE_POINT = 100000;
        public const int EVENT_ID_SAVE_POINT_SP_1 = 100001;
        public const int EVENT_ID_SAVE_POINT_SP_2 = 100002;
        public const int EVENT_ID_SAVE_POINT_SP_3 = 100003;
        public const int EVENT_ID_SAVE_POINT_SP_4 = 100004;
        /// <summary>
        /// The item box, item use and game over events take 100010, 100150 and 100300.
        /// </summary>
        public const int EVENT_ID_ITEM_BOX = 100010;
        public const int EVENT_ID_ITEM_USE = 100150;
        public const int EVENT_ID_GAME_OVER = 100300;
        /// <summary>
        /// Story events start at 110000. The two deaths below share the same trailing comment yet
        /// have distinct ids, 110430 and 110830.
        /// </summary>
        public const int EVENT_ID_OPENING = 110000;
        public const int EVENT_ID_BAKABON_DIED_OF_POISON = 110430; // 解毒薬を使い忘れて
        public const int EVENT_ID_BAKABON_DIED_OF_PLANT = 110830;  // 解毒薬を使い忘れて
        /// <summary>
        /// The two endings take 112010 and 112030, with the house-blast death at 112020 between
        /// them.
        /// </summary>
        public const int EVENT_ID_ENDING_1 = 112010;  // ヘリ腕の鍵
        public const int EVENT_ID_ENDING_2 = 112030;  // ヘリ腕の鍵
        public const int EVENT_ID_BAKABON_DIED_OF_HOUSE_BLAST = 112020; // 屋上の鍵を使い忘れて
        public const int EVENT_ID_BAKABON_DIED_OF_WALL = 170191;

        /// <summary>
        /// The three timer events are 178080, 178110 and 178170.
        /// </summary>
        public const int EVENT_ID_POISON_TIMER = 178080;
        public const int EVENT_ID_PLANT_TIMER = 178110;
        public const int EVENT_ID_HOUSE_BLAST_TIMER = 178170;

        /// <summary>
        /// The alarm event id, 900020, is the largest event id here.
        /// </summary>
        public const int EVENT_ID_ALARM_STRAT = 900020;

        #endregion

        #region ■■■ システム変数の番号の定義 ■■■

        /// <summary>
        /// System parameter ids step by 10 from 1000 to 1040.
        /// </summary>
        public const int SYSTEM_PARAM_LIFE_RECOVERY_TIME = 1000; // バカボンの体力が自然回復する秒数
        public const int SYSTEM_PARAM_LIFE_RECOVERY_QUANTITY = 1010;// バカボンの体力の自然回復量
        public const int SYSTEM_PARAM_NO_DAMAGE_TIME = 1020;     // バカボンのダメージ後無敵時間
        /// <summary>
        /// The continue variant is 1030, next to the ordinary no-damage time at 1020.
        /// </summary>
        public const int SYSTEM_PARAM_NO_DAMAGE_TIME_AT_CONTINUE = 1030;// バカボンのダメージ後無敵時間
        /// <summary>
        /// 1040 is a parameter id, not a duration. The int LIFE_GAUGE_SHOW_TIME near the top of the
        /// class is a separate constant.
        /// </summary>
        public const int SYSTEM_PARAM_LIFE_GAUGE_SHOW_TIME = 1040;// 体力ゲージが見える時間（残り50秒から30秒）

        /// <summary>
        /// Time-limit ids start at 9000: poison at 9000 and plant at 9010. The house-blast limit is
        /// split across three consecutive ids, 9020 to 9022.
        /// </summary>
        public const int SYSTEM_PARAM_TIME_LIMIT_OF_POISON = 9000;
        public const int SYSTEM_PARAM_TIME_LIMIT_OF_PLANT = 9010;
        public const int SYSTEM_PARAM_TIME_LIMIT_OF_HOUSE_BLAST_1 = 9020;
        public const int SYSTEM_PARAM_TIME_LIMIT_OF_HOUSE_BLAST_2 = 9021;
        public const int SYSTEM_PARAM_TIME_LIMIT_OF_HOUSE_BLAST_3 = 9022;

        #endregion
    }
}
