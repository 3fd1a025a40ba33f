/*
 * Runs an in-game debug menu as a phase machine. OnUpdate sends each frame to the handler for the
 * current phase. Each handler builds its page once, when phase time is 0, and then polls the menu
 * sprite's buttons on every later frame. Open pauses the game's pause groups and records which
 * were already paused, so that Close can resume only the others. Menus share a page number per
 * menu through f_pageNos; the numeric keypad phase hands edited values back to whichever parameter
 * view called it. Viewer phases create temporary Character, Enemy, Stage, FaceWindow or
 * EventPicture tasks and exit them on Close, while the server phases send the local play_data file
 * to a debug server as hex text and fetch it back.
 */
namespace Evlelia
{
    /// <summary>
    /// Every handler uses GetPhaseTime() == 0 as its one-time setup step, so calling
    /// SetPhaseTime(0) after a change is how a page redraws its labels with the new state.
    /// </summary>
    public class DebugMode : Task
    {
        /// <summary>
        /// Ten list buttons per page. Every paged menu maps a button to a serial number as pageNo *
        /// 10 + button index, so button 3 on page 2 is serial 23.
        /// </summary>
        private const int ITEMS_PER_PAGE = 10;
        /// <summary>
        /// Phase 0 means debug mode is closed: OnUpdate has no case for it, and IsOpen, IsActive
        /// and IsClosed all test against it.
        /// </summary>
        private const int PHASE_IDLE = 0;
        private const int PHASE_OPEN = 1;
        private const int PHASE_MENU_TOP = 2;
        private const int PHASE_MENU_SUPPORT = 3;
        private const int PHASE_MENU_EVENT_TEST = 4;
        private const int PHASE_MENU_FLAG_MANAGEMENT = 5;
        private const int PHASE_MENU_CHARACTER_VIEW = 6;
        private const int PHASE_MENU_ENEMY_VIEW = 7;
        private const int PHASE_MENU_MAP_VIEW = 8;
        private const int PHASE_MENU_FACE_VIEW = 9;
        private const int PHASE_MENU_SOUND_TEST = 10;
        private const int PHASE_MENU_EFFECT_TEST = 11;
        /// <summary>
        /// Phase numbers are not contiguous; they only need to be distinct and to match a case in
        /// OnUpdate.
        /// </summary>
        private const int PHASE_MENU_PICTURE_VIEW = 13;
        private const int PHASE_MENU_CONFIG = 14;
        private const int PHASE_MENU_CHARACTER_MANAGEMENT = 15;
        private const int PHASE_MENU_ENEMY_MANAGEMENT = 16;
        private const int PHASE_MENU_PARTY_MEMBER = 17;
        private const int PHASE_MENU_INAPP_BILLING = 18;
        private const int PHASE_MENU_ITEM_BAG_MANAGEMENT = 20;
        private const int PHASE_MENU_ITEM_BOX_MANAGEMENT = 21;
        private const int PHASE_MENU_ITEM_SELECT = 27;
        private const int PHASE_CHARACTER_PARAMETER_VIEW = 29;
        private const int PHASE_ENEMY_PARAMETER_VIEW = 30;
        /// <summary>
        /// Shared by both parameter views. _ValueChange returns to GetLastPhase(), so this phase
        /// must only be entered directly from the view whose field is being edited.
        /// </summary>
        private const int PHASE_VALUE_CHANGE = 31;
        private const int PHASE_CHARACTER_VIEW = 32;
        private const int PHASE_ENEMY_VIEW = 33;
        private const int PHASE_PICTURE_VIEW = 34;
        private const int PHASE_MAP_VIEW = 35;
        private const int PHASE_FACE_VIEW = 36;
        /// <summary>
        /// The three server phases run outside the menu pages and hide the sprite's screen part
        /// while they work.
        /// </summary>
        private const int PHASE_SERVER_SAVE = 50;
        private const int PHASE_SERVER_LOAD_NO_INPUT = 51;
        private const int PHASE_SERVER_LOAD = 52;
        /// <summary>
        /// The highest phase value. IsOpened treats every phase from PHASE_MENU_TOP up to, but not
        /// including, this one as open, so any new phase must use a value from 2 to 98 to count as
        /// opened.
        /// </summary>
        private const int PHASE_CLOSE = 99;

        /// <summary>
        /// The debug server that keeps play data for the server save and load menus: the
        /// EVLELIA_DEBUG_SERVER environment variable, else this machine.
        /// </summary>
        private static readonly string SERVER_URL = GetServerUrl("EVLELIA_DEBUG_SERVER", "http://127.0.0.1:8080/bk/");

        /// <summary>
        /// Each value indexes f_pageNos, so each menu remembers its own page between visits; Num
        /// sizes that array, so a value added before Num gets a slot automatically.
        /// </summary>
        private enum Menu
        {
            Top = 0,
            EventTest,
            FlagManagement,
            CharacterView,
            EnemyView,
            MapView,
            FaceView,
            SoundTest,
            EffectTest,
            ItemBagManagement,
            ItemBoxManagement,
            ItemSelect,
            PictureView,
            Config,
            PartyMember,
            InAppBilling,

            Num,
        };



        /// <summary>
        /// The order must match ButtonNames and TextNames, because (int)button indexes both.
        /// Casting a loop index 0 to 9 to Button gives Item0 to Item9, which the paged menus rely
        /// on.
        /// </summary>
        private enum Button
        {
            Item0 = 0,
            Item1,
            Item2,
            Item3,
            Item4,
            Item5,
            Item6,
            Item7,
            Item8,
            Item9,
            Prev,
            Next,
            Close,

            Num,
        };



        /// <summary>
        /// Indexes Scales and MagnificationNames; the viewers cycle it with ++ and wrap at Num.
        /// </summary>
        private enum Magnification
        {
            x1 = 0,
            x2,

            Num,
        };



        /// <summary>
        /// Indexes BaseColors. Data records store a colorNo that is cast straight to this enum, so
        /// a record's colorNo must stay within the BaseColors array.
        /// </summary>
        private enum BaseColor
        {
            Black = 0,
            Blue,
            Red,
            Magenta,
            Green,
            Cyan,
            Yellow,
            DarkGray,
            LightGray,

            Num,
        };



        /// <summary>
        /// The order matters twice: it indexes MapViewModeNames, and _MapView's cycle table is
        /// indexed by the current mode to find the next one.
        /// </summary>
        private enum MapViewMode
        {
            Full = 0,
            Base,
            Base_Back,
            Base_Back_Front,

            Num,
        };



        /// <summary>
        /// Tints indexed by (int)BaseColor. The array holds ten entries for nine named colors, so a
        /// colorNo of 9 casts to an unnamed value that still finds the last entry.
        /// </summary>
        private static readonly UnityEngine.Color[] BaseColors = { new UnityEngine.Color(0.0f, 0.0f, 0.0f), new UnityEngine.Color(0.0f, 0.0f, 0.6f), new UnityEngine.Color(0.6f, 0.0f, 0.0f), new UnityEngine.Color(0.6f, 0.0f, 0.6f), new UnityEngine.Color(0.0f, 0.6f, 0.0f), new UnityEngine.Color(0.0f, 0.6f, 0.6f), new UnityEngine.Color(0.6f, 0.6f, 0.0f), new UnityEngine.Color(0.4f, 0.4f, 0.4f), new UnityEngine.Color(0.6f, 0.6f, 0.6f), new UnityEngine.Color(0.8f, 0.8f, 0.8f) };
        /// <summary>
        /// Names of the button objects in the menu prefab, in Button order; used for status checks,
        /// enabling, showing and tinting.
        /// </summary>
        private static readonly string[] ButtonNames = { "button_0", "button_1", "button_2", "button_3", "button_4", "button_5", "button_6", "button_7", "button_8", "button_9", "button_prev", "button_next", "button_close" };
        /// <summary>
        /// Text objects exist only for Item0 to Item9. Prev, Next and Close have empty names here,
        /// and nothing in this class sets a label on them.
        /// </summary>
        private static readonly string[] TextNames = { "text_0", "text_1", "text_2", "text_3", "text_4", "text_5", "text_6", "text_7", "text_8", "text_9", "", "", "" };
        /// <summary>
        /// Indexed by (int)Direction, so the order must match that enum's values.
        /// </summary>
        private static readonly string[] DirectionNames = { "UP", "DOWN", "LEFT", "RIGHT" };
        /// <summary>
        /// Index 0 is shown for an unset state and 1 for a set one, always chosen as condition ? 1
        /// : 0.
        /// </summary>
        private static readonly string[] FlagNames = { "×", "○" };
        private static readonly string[] MagnificationNames = { "x1", "x2" };
        private static readonly string[] TextResolutionNames = { "LOW", "HIGH" };
        /// <summary>
        /// Eleven bars indexed by volume / 10. Volumes move in steps of 10 from 0 to 100, so index
        /// 10 is full volume.
        /// </summary>
        private static readonly string[] VolumeNames = { "..........", "|.........", "||........", "|||.......", "||||......", "|||||.....", "||||||....", "|||||||...", "||||||||..", "|||||||||.", "||||||||||" };
        private static readonly string[] EnemyNames = { "---", "ZOMBIE", "---", "---", "---", "UNAGIINU" };
        /// <summary>
        /// Indexed by (int)MapObject.Action. The views cycle Action up to its Num, so there must be
        /// one name for each Action value.
        /// </summary>
        private static readonly string[] ActionNames = { "WAIT", "MOVE", "DAMAGE", "DEAD_1", "DEAD_2", "ATTACK_1", "ATTACK_2", "ATTACK_3", "ANGRY", "GLAD", "SAD", "SURPRISE", "SPECIAL_1", "SPECIAL_2", "SPECIAL_3", "SPECIAL_4", "SPECIAL_5", "ATTACK_4", "ATTACK_5", "ATTACK_6", "ATTACK_7" };
        /// <summary>
        /// Used for both MapObject.Feeling in the character view and FaceWindow.Feeling in the face
        /// view, so both enums are assumed to share this order.
        /// </summary>
        private static readonly string[] FeelingNames = { "NORMAL", "ANGRY", "GLAD", "QUESTION", "SILENT", "SURPRISE", "SWEAT1", "SWEAT2" };
        private static readonly string[] SaveModeNames = { "AUTO", "MANUAL" };
        /// <summary>
        /// Three names, matching the wrap at 3 when _MenuConfig cycles message speed.
        /// </summary>
        private static readonly string[] MessageSpeedNames = { "NORMAL", "FAST", "FASTEST" };
        private static readonly string[] TextResNames = { "LOW", "HIGH" };
        private static readonly string[] ShowNames = { "HIDE", "SHOW" };
        private static readonly string[] EnableNames = { "DISABLE", "ENABLE" };
        private static readonly string[] MapViewModeNames = { "FULL", "BASE ONLY", "BASE + BACK", "BASE + BACK + FRONT" };
        /// <summary>
        /// One scale for each Magnification. x2 doubles X and Y and leaves Z at 1.
        /// </summary>
        private static readonly UnityEngine.Vector3[] Scales = { new UnityEngine.Vector3(1.0f, 1.0f, 1.0f), new UnityEngine.Vector3(2.0f, 2.0f, 1.0f) };
        private static readonly string[] ZenNumbers = { "０", "１", "２", "３", "４", "５", "６", "７", "８", "９" };

        /// <summary>
        /// Created once in OnAwake through CreateSprite and removed in OnDestroy; every label,
        /// tint, button and visibility change goes through it.
        /// </summary>
        private MenuSprite f_sprite;
        private Menu f_menu;
        /// <summary>
        /// The current page of each Menu. It persists for the life of the task, and the map and
        /// picture viewers update it on Prev/Next so the list reopens on the page that holds the
        /// last item viewed.
        /// </summary>
        private int[] f_pageNos = new int[(int)Menu.Num];
        /// <summary>
        /// Character, action and feeling shown by the character viewer; reset to Wait and Normal
        /// each time a character is picked from its list.
        /// </summary>
        private Character.Type f_characterType;
        private MapObject.Action f_characterAction;
        private MapObject.Feeling f_characterFeeling;
        /// <summary>
        /// Enemy type and action shown by the enemy viewer; the action is reset to Wait on each
        /// pick.
        /// </summary>
        private Enemy.Type f_enemyType;
        private MapObject.Action f_enemyAction;
        private Magnification f_magnification;
        /// <summary>
        /// A serial index into the map info list, not a map ID; GetMapID and the page title convert
        /// it through GetMapInfoBySerialNo.
        /// </summary>
        private int f_mapNo;
        /// <summary>
        /// Chip index of the move event the map view centred on; read from outside through
        /// GetMapChipNo.
        /// </summary>
        private int f_mapChipNo;
        private MapViewMode f_mapViewMode;
        /// <summary>
        /// False after a new map is loaded, which makes _MapView run its move-event search once
        /// before the user can pan.
        /// </summary>
        private bool f_viewPositionSet;
        private FaceWindow.Type f_faceType;
        private FaceWindow.Feeling f_faceFeeling;
        private EventPicture.Scene f_eventPictureScene = EventPicture.Scene.Dummy;
        /// <summary>
        /// Shared by the character viewer, the enemy viewer and the map view. The map view
        /// overwrites it with the first direction of the move event it finds, and GetDirection
        /// returns it.
        /// </summary>
        private Direction f_direction = Direction.Down;
        /// <summary>
        /// The map currently loaded into f_stage. _MenuMapView sets 999 before opening a view, so
        /// that the new Stage task always loads its map.
        /// </summary>
        private int f_lastMapNo = 1;
        /// <summary>
        /// The touch point of the previous frame; each drag frame pans by the difference to the
        /// current point.
        /// </summary>
        private UnityEngine.Vector2 f_lastTouchPosition = new UnityEngine.Vector2();
        /// <summary>
        /// Set by JUMP TO MAP, which closes debug mode. Cleared at each map view setup and by
        /// CancelMapJumpRequest.
        /// </summary>
        private bool f_mapJumpRequest;
        private MapObject f_targetMapObject;
        /// <summary>
        /// The object chosen on a management page; the parameter view reads and writes its fields.
        /// </summary>
        private Character f_targetCharacter;
        private Enemy f_targetEnemy;
        /// <summary>
        /// Fields used to edit a value. The parameter view stores the start value and the upper
        /// limit, _ValueChange opens the keypad with them and writes the result to f_inputValue,
        /// and on return the parameter view applies that result.
        /// </summary>
        private int f_inputValueMax;
        private int f_initValue;
        private int f_inputValue;
        /// <summary>
        /// The button pressed in a parameter view. It chooses which field to edit and, after the
        /// keypad returns, which setter receives f_inputValue.
        /// </summary>
        private int f_no;
        /// <summary>
        /// The type and count being edited for one bag or box slot; item select changes them, and
        /// the management page writes them back to the slot.
        /// </summary>
        private int f_itemType;
        private int f_itemCount;
        /// <summary>
        /// Maps a button index on the management pages to the character or enemy listed there. Only
        /// entries for enabled buttons are read.
        /// </summary>
        private MapObject[] f_mapObjects = new MapObject[10];
        /// <summary>
        /// The bag or box slot being edited, or -1 for none. When it is not -1 at page setup, the
        /// edited type and count are written back to that slot.
        /// </summary>
        private int f_itemTrayNo = -1;
        private FaceWindow f_faceWindow;
        private Character f_character;
        private Enemy f_enemy;
        private EventPicture f_eventPicture;
        private Stage f_stage;
        private HttpConnector f_httpConnector;
        private OKDialog f_okDialog;
        /// <summary>
        /// The save number typed for a server load; -1 means the keypad was cancelled.
        /// </summary>
        private int f_loadNo;
        private bool f_loadSuccess;
        /// <summary>
        /// Pause state of each group, filled when debug mode opens and read when it closes; indexed
        /// by casting i to PauseGroup, so it covers groups 0 to 26.
        /// </summary>
        private bool[] f_paused = new bool[27];
        /// <summary>
        /// Story events with debugPlayable set, in data order; a button's serial number is its
        /// index in this list.
        /// </summary>
        private System.Collections.Generic.List<StoryEventInfo> f_storyEventInfoList = new System.Collections.Generic.List<StoryEventInfo>();
        /// <summary>
        /// Items with visibleInDebugMode set, sorted by sortNoForDebugMode; item select pages
        /// through this list.
        /// </summary>
        private System.Collections.Generic.List<ItemInfo> f_itemInfoList = new System.Collections.Generic.List<ItemInfo>();



        public override void OnAwake()
        {
            SetName("DebugMode");
            SetPauseGroup(PauseGroup.I, false);
            ContainValidStoryEventInfo();
            ContainValidItemInfo();
            CreateSprite();
        }



        public override void OnStart()
        {
        }



        /// <summary>
        /// PHASE_IDLE has no case, so a closed debug mode does nothing per frame.
        /// </summary>
        public override void OnUpdate()
        {
            switch (GetPhase())
            {
                case PHASE_OPEN: _Open(); break;

                case PHASE_MENU_TOP: _MenuTop(); break;
                case PHASE_MENU_SUPPORT: _MenuSupport(); break;
                case PHASE_MENU_EVENT_TEST: _MenuEventTest(); break;
                case PHASE_MENU_FLAG_MANAGEMENT: _MenuFlagManagement(); break;
                case PHASE_MENU_CHARACTER_VIEW: _MenuCharacterView(); break;
                case PHASE_MENU_ENEMY_VIEW: _MenuEnemyView(); break;
                case PHASE_MENU_MAP_VIEW: _MenuMapView(); break;
                case PHASE_MENU_FACE_VIEW: _MenuFaceView(); break;
                case PHASE_MENU_SOUND_TEST: _MenuSoundTest(); break;
                case PHASE_MENU_EFFECT_TEST: _MenuEffectTest(); break;
                case PHASE_MENU_ITEM_BAG_MANAGEMENT: _MenuItemBagManagement(); break;
                case PHASE_MENU_ITEM_BOX_MANAGEMENT: _MenuItemBoxManagement(); break;
                case PHASE_MENU_PICTURE_VIEW: _MenuPictureView(); break;
                case PHASE_MENU_CONFIG: _MenuConfig(); break;
                case PHASE_MENU_CHARACTER_MANAGEMENT: _MenuCharacterManagement(); break;
                case PHASE_MENU_ENEMY_MANAGEMENT: _MenuEnemyManagement(); break;
                case PHASE_MENU_PARTY_MEMBER: _MenuPartyMember(); break;
                case PHASE_MENU_INAPP_BILLING: _MenuInAppBilling(); break;
                case PHASE_MENU_ITEM_SELECT: _MenuItemSelect(); break;

                case PHASE_CHARACTER_PARAMETER_VIEW: _CharacterParameterView(); break;
                case PHASE_ENEMY_PARAMETER_VIEW: _EnemyParameterView(); break;
                case PHASE_VALUE_CHANGE: _ValueChange(); break;
                case PHASE_CHARACTER_VIEW: _CharacterView(); break;
                case PHASE_ENEMY_VIEW: _EnemyView(); break;
                case PHASE_PICTURE_VIEW: _PictureView(); break;
                case PHASE_MAP_VIEW: _MapView(); break;
                case PHASE_FACE_VIEW: _FaceView(); break;

                case PHASE_SERVER_SAVE: _ServerSave(); break;
                case PHASE_SERVER_LOAD_NO_INPUT: _ServerLoadNoInput(); break;
                case PHASE_SERVER_LOAD: _ServerLoad(); break;

                case PHASE_CLOSE: _Close(); break;
            }
        }



        public override void OnDestroy()
        {
            DeleteSprite();
        }



        /// <summary>
        /// メニュースプライトの生成
        /// </summary>
        private void CreateSprite()
        {
            // Guarded so that a second call keeps the existing sprite instead of adding another
            // one to graphic.
            if (f_sprite == null)
            {
                f_sprite = graphic.AddMenuSprite(typeof(MenuSprite));
                f_sprite.SetName("DebugMenu_sprite");
                f_sprite.SetRenderTarget(Define.LAYER_DEBUG, true);
                f_sprite.SetData("MenuPrefabs/Systems/debug_menu");
                f_sprite.SetTextFilterMode(MenuSprite.TextFilterMode.Point);
                f_sprite.SetDepth(10, false);
                f_sprite.SetPosition(0, 0, Define.Z_DEBUG_MODE);
                // Stays hidden until the second frame of _Open.
                f_sprite.Hide();
                // Starts with every button blank, disabled and hidden; the buttons get their
                // sounds next.
                ResetAllButtonLabel();
                SetButtonSound();
            }
        }



        /// <summary>
        /// メニュースプライトの削除
        /// </summary>
        private void DeleteSprite()
        {
            // Clears the field after removal so that a later CreateSprite would build a new
            // sprite.
            if (f_sprite != null)
            {
                graphic.RemoveMenuSprite(f_sprite);
                f_sprite = null;
            }
        }



        /// <summary>
        /// 開く
        /// </summary>
        public void Open()
        {
            // Only switches the phase; pausing and showing the menu happen over the next two
            // frames in _Open.
            SetPhase(PHASE_OPEN);
        }



        /// <summary>
        /// 閉じる
        /// </summary>
        public void Close()
        {
            // Can be called from any phase. _Close resumes the saved pause states and returns to
            // idle.
            SetPhase(PHASE_CLOSE);
        }



        /// <summary>
        /// アクティブか
        /// </summary>
        public bool IsOpen()
        {
            // True in every phase other than idle, including while debug mode is opening or
            // closing.
            return GetPhase() != PHASE_IDLE;
        }



        /// <summary>
        /// Runs over two frames. The first saves pause states and sets up cameras and layers; the
        /// second shows the menu and moves to the top page.
        /// </summary>
        private void _Open()
        {
            // Pause states are recorded before anything is paused, so the snapshot holds the
            // game's own state and _Close can leave groups that were already paused as they were.
            if (GetPhaseTime() == 0)
            {
                // ポーズ状態の保存
                for (int i = 0; i < f_paused.Length; i++) f_paused[i] = CheckPause((PauseGroup)i);

                // 全タスクを一時停止
                Pause(PauseGroup.A);
                Pause(PauseGroup.B);
                Pause(PauseGroup.C);
                Pause(PauseGroup.D);
                Pause(PauseGroup.E);
                Pause(PauseGroup.F);
                Pause(PauseGroup.G);
                Pause(PauseGroup.H);
                // The debug overlay is hidden while the menu is up and shown again in _Close.
                if (Work.debugScreen != null) Work.debugScreen.Hide();

                // 再生状態初期化
                Work.cameras[0].SetBackGroundColor(Convert.ToColor(0, 0, 0));
                // Sets the far clip plane of cameras 0, 1 and 4 to -3400; _Close sets them back to
                // Define.Z_FAR.
                Work.cameras[0].SetFarClipPlane(-3400f);
                Work.cameras[1].SetFarClipPlane(-3400f);
                Work.cameras[4].SetFarClipPlane(-3400f);
                // Switches the UI layer to the debug layer; _Close restores Define.LAYER_UI.
                Work.layerUI = Define.LAYER_DEBUG;
            }
            // Second frame: group A is paused again before the menu appears.
            if (GetPhaseTime() == 1)
            {
                Pause(PauseGroup.A);

                f_sprite.Show();
                SetPhase(PHASE_MENU_TOP);
            }
        }



        /// <summary>
        /// The top menu has two fixed pages of entries; its page number is kept in
        /// f_pageNos[Menu.Top] like every other menu.
        /// </summary>
        private void _MenuTop()
        {
            int pageCount = 2;
            int pageNo = f_pageNos[(int)Menu.Top];

            // Labels and button states are built only on the first frame of the phase; later
            // frames only poll for input.
            if (GetPhaseTime() == 0)
            {
                SetPageTitle("DEBUG MODE " + (pageNo + 1) + "/" + pageCount);
                ResetAllButtonLabel();

                switch (pageNo)
                {
                    // Page 0 fills all ten buttons. Page 1 leaves Item5 and Item6 disabled,
                    // because ResetAllButtonLabel disabled them and nothing enables them again.
                    case 0:
                        SetButtonLabel(DebugMode.Button.Item0, "0 EVENT TEST");
                        SetButtonLabel(DebugMode.Button.Item1, "1 FLAG MANAGEMENT");
                        SetButtonLabel(DebugMode.Button.Item2, "2 MAP VIEW");
                        SetButtonLabel(DebugMode.Button.Item3, "3 ITEM BAG MANAGEMENT");
                        SetButtonLabel(DebugMode.Button.Item4, "4 ITEM BOX MANAGEMENT");
                        SetButtonLabel(DebugMode.Button.Item5, "5 SUPPORT");
                        SetButtonLabel(DebugMode.Button.Item6, "6 CONFIG");
                        SetButtonLabel(DebugMode.Button.Item7, "7 PARTY MEMBER");
                        SetButtonLabel(DebugMode.Button.Item8, "8 CHARACTER MANAGEMENT");
                        SetButtonLabel(DebugMode.Button.Item9, "9 ENEMY MANAGEMENT");
                        EnableButton(DebugMode.Button.Item0);
                        EnableButton(DebugMode.Button.Item1);
                        EnableButton(DebugMode.Button.Item2);
                        EnableButton(DebugMode.Button.Item3);
                        EnableButton(DebugMode.Button.Item4);
                        EnableButton(DebugMode.Button.Item5);
                        EnableButton(DebugMode.Button.Item6);
                        EnableButton(DebugMode.Button.Item7);
                        EnableButton(DebugMode.Button.Item8);
                        EnableButton(DebugMode.Button.Item9);
                        break;
                    case 1:
                        SetButtonLabel(DebugMode.Button.Item0, "0 CHARACTER VIEW");
                        SetButtonLabel(DebugMode.Button.Item1, "1 ENEMY VIEW");
                        SetButtonLabel(DebugMode.Button.Item2, "2 FACE VIEW");
                        SetButtonLabel(DebugMode.Button.Item3, "3 PICTURE VIEW");
                        SetButtonLabel(DebugMode.Button.Item4, "4 SOUND TEST");
                        SetButtonLabel(DebugMode.Button.Item7, "7 INAPP BILLING", BaseColor.Red);
                        SetButtonLabel(DebugMode.Button.Item8, "8 SERVER SAVE", BaseColor.Yellow);
                        SetButtonLabel(DebugMode.Button.Item9, "9 SERVER LOAD", BaseColor.Yellow);
                        EnableButton(DebugMode.Button.Item0);
                        EnableButton(DebugMode.Button.Item1);
                        EnableButton(DebugMode.Button.Item2);
                        EnableButton(DebugMode.Button.Item3);
                        EnableButton(DebugMode.Button.Item4);
                        EnableButton(DebugMode.Button.Item7);
                        EnableButton(DebugMode.Button.Item8);
                        EnableButton(DebugMode.Button.Item9);
                        break;
                }

                EnableButton(DebugMode.Button.Next);
                EnableButton(DebugMode.Button.Prev);
                EnableButton(DebugMode.Button.Close);
            }
            // Close is checked before Prev, Next and the items, and each branch returns, so a
            // frame acts on at most one of these groups.
            if (IsButtonDecided(DebugMode.Button.Close))
            {
                SetPhase(PHASE_CLOSE);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Prev))
            {
                // Pages wrap in both directions: Prev on page 0 goes to the last page, and Next on
                // the last page goes to page 0.
                if (--pageNo < 0) pageNo = pageCount - 1;
                f_pageNos[(int)Menu.Top] = pageNo;
                SetPhaseTime(0);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Next))
            {
                if (++pageNo >= pageCount) pageNo = 0;
                f_pageNos[(int)Menu.Top] = pageNo;
                SetPhaseTime(0);
                return;
            }
            // -1 means no item button was decided this frame.
            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                switch (pageNo)
                {
                    case 0:
                        switch (GetButtonNo())
                        {
                            case 0: SetPhase(PHASE_MENU_EVENT_TEST); break;
                            case 1: SetPhase(PHASE_MENU_FLAG_MANAGEMENT); break;
                            case 2: SetPhase(PHASE_MENU_MAP_VIEW); break;
                            case 3: SetPhase(PHASE_MENU_ITEM_BAG_MANAGEMENT); break;
                            case 4: SetPhase(PHASE_MENU_ITEM_BOX_MANAGEMENT); break;
                            case 5: SetPhase(PHASE_MENU_SUPPORT); break;
                            case 6: SetPhase(PHASE_MENU_CONFIG); break;
                            case 7: SetPhase(PHASE_MENU_PARTY_MEMBER); break;
                            case 8: SetPhase(PHASE_MENU_CHARACTER_MANAGEMENT); break;
                            case 9: SetPhase(PHASE_MENU_ENEMY_MANAGEMENT); break;
                        }
                        break;
                    case 1:
                        switch (GetButtonNo())
                        {
                            case 0: SetPhase(PHASE_MENU_CHARACTER_VIEW); break;
                            case 1: SetPhase(PHASE_MENU_ENEMY_VIEW); break;
                            case 2: SetPhase(PHASE_MENU_FACE_VIEW); break;
                            case 3: SetPhase(PHASE_MENU_PICTURE_VIEW); break;
                            // Before the sound test opens, the item buttons' click sounds are
                            // removed and all audio is stopped, so a preview is the only sound
                            // playing.
                            case 4:
                                SetButtonSoundForSoundTest();
                                sound.stream.StopAll(0.0f);
                                sound.effect.StopAll(0.0f);
                                SetPhase(PHASE_MENU_SOUND_TEST);
                                break;
                            case 7: SetPhase(PHASE_MENU_INAPP_BILLING); break;
                            // Save goes straight to the upload phase; load first asks for a save
                            // number on the keypad.
                            case 8: SetPhase(PHASE_SERVER_SAVE); break;
                            case 9: SetPhase(PHASE_SERVER_LOAD_NO_INPUT); break;
                        }
                        break;
                }
            }
        }



        private void _MenuInAppBilling()
        {
            // Ceiling division: 35 shop items give (35 + 9) / 10 = 4 pages.
            int shopItemInfoCount = Data.GetShopItemInfoList().Count;
            int pageCount = (shopItemInfoCount + 10 - 1) / 10;
            int pageNo = f_pageNos[(int)Menu.InAppBilling];

            if (GetPhaseTime() == 0)
            {
                SetPageTitle("INAPP BILLING " + (pageNo + 1) + "/" + pageCount);
                ResetAllButtonLabel();

                for (int i = 0; i < 10; i++)
                {
                    int serialNo = pageNo * 10 + i;
                    // Serial numbers of 40 and above are never shown, so pages past the fourth
                    // stay blank.
                    if (serialNo >= 40) break;  // 今のところ40まで

                    // Shop items are matched on their no field rather than on their list position.
                    var shopItemInfo = Data.GetShopItemInfoList().Find(c => c.no == serialNo);
                    // Zero-pads to two digits: "00" + 7 is "007", and the last two characters give
                    // "07".
                    string serial = "00" + serialNo;
                    // Serial 0 is the reset entry. It has no shop item; pressing it clears all
                    // purchases and the post box.
                    if (serialNo == 0)
                    {
                        SetButtonLabel((DebugMode.Button)i, "初期化（ウケトリボックスも含む）", DebugMode.BaseColor.Red);
                    }
                    else if (shopItemInfo != null)
                    {
                        SetButtonLabel((DebugMode.Button)i, serial.Substring(serial.Length - 2, 2) + " " + FlagNames[Work.playData.shopItemPurchaseds[serialNo] ? 1 : 0] + " " + shopItemInfo.name, DebugMode.BaseColor.Black);
                    }
                    // Every slot on the page is enabled, including one with no matching shop item,
                    // whose label stays blank.
                    EnableButton((DebugMode.Button)i);
                }

                // With a single page, Prev and Next are hidden, since they would only redraw the
                // same page.
                if (pageCount == 1)
                {
                    DisableButton(DebugMode.Button.Prev);
                    DisableButton(DebugMode.Button.Next);
                }
                else
                {
                    EnableButton(DebugMode.Button.Prev);
                    EnableButton(DebugMode.Button.Next);
                }
                EnableButton(DebugMode.Button.Close);
            }
            if (IsButtonDecided(DebugMode.Button.Close))
            {
                SetPhase(PHASE_MENU_TOP);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Prev))
            {
                if (--pageNo < 0) pageNo = pageCount - 1;
                f_pageNos[(int)Menu.InAppBilling] = pageNo;
                SetPhaseTime(0);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Next))
            {
                if (++pageNo >= pageCount) pageNo = 0;
                f_pageNos[(int)Menu.InAppBilling] = pageNo;
                SetPhaseTime(0);
                return;
            }

            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                // Converts the button to a serial: button 4 on page 1 is serial 14.
                buttonNo += pageNo * 10;
                if (buttonNo == 0)
                {
                    // 0番は初期化ボタンだよ
                    sound.effect.Play(Define.SE_WARNING, false, 0, 0, 0, Sound.Effect.Channel.Error);
                    // The reset clears the purchased flags for as many indexes as there are shop
                    // items, empties every post box slot, and saves to slot 0, so the reset is
                    // written to storage at once.
                    for (int i = 0; i < Data.GetShopItemInfoList().Count; i++)
                        Work.playData.shopItemPurchaseds[i] = false;
                    for (int i = 0; i < Work.playData.belongingsInPost.Length; i++)
                    {
                        Work.playData.belongingsInPost[i].itemType = 0;
                        Work.playData.belongingsInPost[i].count = 0;
                        Work.playData.belongingsInPost[i].moved = false;
                    }
                    Work.playData.Save(0);
                }
                else
                {
                    // Any other serial flips that purchase flag in memory only; no save is made
                    // here.
                    Work.playData.shopItemPurchaseds[buttonNo] = !Work.playData.shopItemPurchaseds[buttonNo];
                }
                SetPhaseTime(0);
            }
        }



        private void _MenuPartyMember()
        {
            // A fixed three pages, enough for serial numbers 0 to 29.
            int pageCount = 3;
            int pageNo = f_pageNos[(int)Menu.PartyMember];

            if (GetPhaseTime() == 0)
            {
                SetPageTitle("PARTY MEMBER " + (pageNo + 1) + "/" + pageCount);
                ResetAllButtonLabel();

                for (int i = 0; i < ITEMS_PER_PAGE; i++)
                {
                    int serialNo = pageNo * ITEMS_PER_PAGE + i;
                    // Stops at Character.Type.Num, so unused slots at the end of the last page
                    // stay disabled.
                    if (serialNo >= (int)Character.Type.Num) break;     // Num行ったらもうない
                    if (serialNo == 0) continue;                        // 空行
                    // The player character cannot be toggled, so its slot is left disabled.
                    if (serialNo == (int)Work.playData.playerCharacterType) continue;   // 主人公

                    var characterInfo = Data.GetCharacterInfoBySerialNo(serialNo);
                    // Only characters marked partyMemberAddable get a button; the others stay
                    // blank and disabled.
                    if (characterInfo != null && characterInfo.partyMemberAddable)
                    {
                        string t = "00" + serialNo;
                        string flag = Work.game.ExistsMemberInParty((Character.Type)serialNo) ? FlagNames[1] : FlagNames[0];
                        SetButtonLabel((DebugMode.Button)i, t.Substring(t.Length - 2, 2) + " " + flag + " " + characterInfo.name, DebugMode.BaseColor.Red);
                        EnableButton((DebugMode.Button)i);
                    }
                }

                if (pageCount == 1)
                {
                    DisableButton(DebugMode.Button.Prev);
                    DisableButton(DebugMode.Button.Next);
                }
                else
                {
                    EnableButton(DebugMode.Button.Prev);
                    EnableButton(DebugMode.Button.Next);
                }
                EnableButton(DebugMode.Button.Close);
            }
            if (IsButtonDecided(DebugMode.Button.Close))
            {
                SetPhase(PHASE_MENU_TOP);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Prev))
            {
                if (--pageNo < 0) pageNo = pageCount - 1;
                f_pageNos[(int)Menu.PartyMember] = pageNo;
                SetPhaseTime(0);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Next))
            {
                if (++pageNo >= pageCount) pageNo = 0;
                f_pageNos[(int)Menu.PartyMember] = pageNo;
                SetPhaseTime(0);
                return;
            }

            int characterType = GetButtonNo();
            if (characterType != -1)
            {
                // The button becomes a character type, pageNo * 10 + button, and membership flips:
                // present members are removed and absent ones are added.
                characterType = f_pageNos[(int)Menu.PartyMember] * ITEMS_PER_PAGE + characterType;

                if (Work.game.ExistsMemberInParty((Character.Type)characterType))
                {
                    Work.game.RemoveMemberFromParty((Character.Type)characterType);
                }
                else
                {
                    Work.game.AddMemberToParty((Character.Type)characterType);
                }
                SetPhaseTime(0);
            }
        }



        private void _MenuCharacterManagement()
        {
            if (GetPhaseTime() == 0)
            {
                SetPageTitle("CHARACTER MANAGEMENT");
                ResetAllButtonLabel();

                // Buttons are numbered over the non-null entries only, so button k shows the k-th
                // live character, and f_mapObjects[k] keeps it for lookup when the button is
                // pressed.
                int ii = 0;
                foreach (Character character in Work.characters)
                {
                    if (character != null)
                    {
                        BaseColor baseColor = BaseColor.Black;
                        // Dead characters are tinted red.
                        if (character.IsDead()) baseColor = BaseColor.Red;
                        var characterInfo = Data.GetCharacterInfoBySerialNo((int)character.GetType());
                        // The label shows the button index, the character's name and its current
                        // life points.
                        SetButtonLabel((DebugMode.Button)ii, "" + ii + " " + characterInfo.name + " " + character.GetLifePoint(), baseColor);
                        EnableButton((DebugMode.Button)ii);
                        f_mapObjects[ii] = character;
                        ii++;
                    }
                }
                EnableButton(DebugMode.Button.Close);
            }
            if (IsButtonDecided(DebugMode.Button.Close))
            {
                SetPhase(PHASE_MENU_TOP);
                return;
            }

            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                // The stored entry is cast back to Character, because f_mapObjects is shared with
                // the enemy list.
                f_targetCharacter = (Character)f_mapObjects[buttonNo];
                SetPhase(PHASE_CHARACTER_PARAMETER_VIEW);
            }
        }



        private void _MenuEnemyManagement()
        {
            if (GetPhaseTime() == 0)
            {
                SetPageTitle("ENEMY MANAGEMENT");
                ResetAllButtonLabel();

                int ii = 0;
                // Same scheme as the character list: button k is the k-th non-null enemy, dead
                // ones are tinted red, and the object is kept in f_mapObjects[k].
                foreach (Enemy enemy in Work.enemies)
                {
                    if (enemy != null)
                    {
                        BaseColor baseColor = BaseColor.Black;
                        if (enemy.IsDead()) baseColor = BaseColor.Red;
                        var enemyInfo = Data.GetEnemyInfoBySerialNo((int)enemy.GetType());
                        SetButtonLabel((DebugMode.Button)ii, "" + ii + " " + enemyInfo.name + " " + enemy.GetLifePoint(), baseColor);
                        EnableButton((DebugMode.Button)ii);
                        f_mapObjects[ii] = enemy;
                        ii++;
                    }
                }
                EnableButton(DebugMode.Button.Close);
            }
            if (IsButtonDecided(DebugMode.Button.Close))
            {
                SetPhase(PHASE_MENU_TOP);
                return;
            }

            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                // The stored entry is cast back to Enemy for the enemy parameter view.
                f_targetEnemy = (Enemy)f_mapObjects[buttonNo];
                SetPhase(PHASE_ENEMY_PARAMETER_VIEW);
            }
        }



        private void _MenuSupport()
        {
            if (GetPhaseTime() == 0)
            {
                SetPageTitle("SUPPORT");
                ResetAllButtonLabel();

                // Each label shows the current state of its play-data flag, so the page must be
                // rebuilt after every toggle to stay accurate.
                SetButtonLabel(DebugMode.Button.Item0, "0 DEBUG SCREEN     - " + ShowNames[Work.playData.IsFlagSet(Define.FLAG_DEBUG_SCREEN_SHOWN) ? 1 : 0], DebugMode.BaseColor.Blue);
                SetButtonLabel(DebugMode.Button.Item1, "1 EVENT MARK       - " + ShowNames[Work.playData.IsFlagSet(Define.FLAG_EVENT_MARK_SHOWN) ? 1 : 0], DebugMode.BaseColor.Blue);
                SetButtonLabel(DebugMode.Button.Item2, "2 EVENT REACTION   - " + EnableNames[Work.playData.IsFlagSet(Define.FLAG_EVENT_REACTION_ENABLED) ? 1 : 0], DebugMode.BaseColor.Blue);
                SetButtonLabel(DebugMode.Button.Item3, "3 ENEMY ENTRY      - " + EnableNames[Work.playData.IsFlagSet(Define.FLAG_ENEMY_ENTRY_ENABLED) ? 1 : 0], DebugMode.BaseColor.Blue);
                SetButtonLabel(DebugMode.Button.Item4, "4 GUIDE            - " + ShowNames[Work.playData.IsFlagSet(Define.FLAG_GUIDE_SHOWN) ? 1 : 0], DebugMode.BaseColor.Blue);
                SetButtonLabel(DebugMode.Button.Item5, "5 LIFE GAUGE       - " + ShowNames[Work.playData.IsFlagSet(Define.FLAG_LIFE_GAUGE_SHOWN) ? 1 : 0], DebugMode.BaseColor.Blue);
                SetButtonLabel(DebugMode.Button.Item6, "6 ENEMY ATTACK     - " + EnableNames[Work.playData.IsFlagSet(Define.FLAG_ENEMY_ATTACK_ENABLED) ? 1 : 0], DebugMode.BaseColor.Blue);
                SetButtonLabel(DebugMode.Button.Item9, "9 SAVE DATA DELETE", DebugMode.BaseColor.Red);
                EnableButton(DebugMode.Button.Item0);
                EnableButton(DebugMode.Button.Item1);
                EnableButton(DebugMode.Button.Item2);
                EnableButton(DebugMode.Button.Item3);
                EnableButton(DebugMode.Button.Item4);
                EnableButton(DebugMode.Button.Item5);
                EnableButton(DebugMode.Button.Item6);
                EnableButton(DebugMode.Button.Item9);
                EnableButton(DebugMode.Button.Close);
            }
            if (IsButtonDecided(DebugMode.Button.Close))
            {
                SetPhase(PHASE_MENU_TOP);
                return;
            }

            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                switch (buttonNo)
                {
                    case 0:
                        // The debug screen and event mark flags are also applied at once to the
                        // live objects when they exist; the other flags are only flipped in play
                        // data.
                        Work.playData.ReverseFlag(Define.FLAG_DEBUG_SCREEN_SHOWN);
                        if (Work.debugScreen != null)
                        {
                            if (Work.playData.IsFlagSet(Define.FLAG_DEBUG_SCREEN_SHOWN))
                            {
                                Work.debugScreen.Show();
                            }
                            else
                            {
                                Work.debugScreen.Hide();
                            }
                        }
                        break;
                    case 1:
                        Work.playData.ReverseFlag(Define.FLAG_EVENT_MARK_SHOWN);
                        if (Work.stage != null)
                        {
                            if (Work.playData.IsFlagSet(Define.FLAG_EVENT_MARK_SHOWN))
                            {
                                Work.stage.EnableEventMark();
                            }
                            else
                            {
                                Work.stage.DisableEventMark();
                            }
                        }
                        break;
                    case 2: Work.playData.ReverseFlag(Define.FLAG_EVENT_REACTION_ENABLED); break;
                    case 3: Work.playData.ReverseFlag(Define.FLAG_ENEMY_ENTRY_ENABLED); break;
                    case 4: Work.playData.ReverseFlag(Define.FLAG_GUIDE_SHOWN); break;
                    case 5: Work.playData.ReverseFlag(Define.FLAG_LIFE_GAUGE_SHOWN); break;
                    case 6: Work.playData.ReverseFlag(Define.FLAG_ENEMY_ATTACK_ENABLED); break;
                    // Deleting save data plays a warning sound, reinitialises play data, asks for
                    // a reboot and closes debug mode.
                    case 9:
                        sound.effect.Play(Define.SE_WARNING, false, 0, 0, 0, Sound.Effect.Channel.Error);
                        Work.playData.Init();
                        Work.rebootRequest = true;
                        SetPhase(PHASE_CLOSE);
                        break;
                }
                // Rebuilds the page so the toggled flag shows its new state.
                SetPhaseTime(0);
            }
        }



        private void _MenuEventTest()
        {
            // Pages are counted over the filtered story list, for example 23 playable events give
            // 3 pages.
            int pageCount = (f_storyEventInfoList.Count + ITEMS_PER_PAGE - 1) / ITEMS_PER_PAGE;
            int pageNo = f_pageNos[(int)Menu.EventTest];

            if (GetPhaseTime() == 0)
            {
                // The page numbers in the title are zero-padded to two digits: page 3 of 12 shows
                // "03/12".
                string number1 = "00" + (pageNo + 1);
                string number2 = "00" + pageCount;
                SetPageTitle("EVENT TEST " + number1.Substring(number1.Length - 2, 2) + "/" + number2.Substring(number2.Length - 2, 2));
                ResetAllButtonLabel();

                for (int i = 0; i < ITEMS_PER_PAGE; i++)
                {
                    int serialNo = pageNo * ITEMS_PER_PAGE + i;
                    if (serialNo >= f_storyEventInfoList.Count) break;  // 番号足りなかったらもうないから
                    string t = "00" + serialNo;
                    // The tint comes from the event record's colorNo, cast to BaseColor.
                    DebugMode.BaseColor baseColor = (DebugMode.BaseColor)f_storyEventInfoList[serialNo].colorNo;
                    // The serial is padded to three digits: 5 shows as "005".
                    SetButtonLabel((DebugMode.Button)i, t.Substring(t.Length - 3, 3) + " " + f_storyEventInfoList[serialNo].remarks, baseColor);
                    EnableButton((DebugMode.Button)i);
                }

                if (pageCount == 1)
                {
                    DisableButton(DebugMode.Button.Prev);
                    DisableButton(DebugMode.Button.Next);
                }
                else
                {
                    EnableButton(DebugMode.Button.Prev);
                    EnableButton(DebugMode.Button.Next);
                }
                EnableButton(DebugMode.Button.Close);
            }
            if (IsButtonDecided(DebugMode.Button.Close))
            {
                SetPhase(PHASE_MENU_TOP);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Prev))
            {
                if (--pageNo < 0) pageNo = pageCount - 1;
                f_pageNos[(int)Menu.EventTest] = pageNo;
                SetPhaseTime(0);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Next))
            {
                if (++pageNo >= pageCount) pageNo = 0;
                f_pageNos[(int)Menu.EventTest] = pageNo;
                SetPhaseTime(0);
                return;
            }

            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                // The chosen event's map and ID go into Work with a play request, and debug mode
                // closes. These Work fields are the only thing passed out of debug mode for an
                // event test.
                int infoNo = pageNo * ITEMS_PER_PAGE + buttonNo;
                Work.debugScriptPlayRequest = true;
                Work.debugMapID = f_storyEventInfoList[infoNo].mapID;
                Work.debugEventID = f_storyEventInfoList[infoNo].ID;
                Close();
            }
        }



        private void _MenuFlagManagement()
        {
            // Flags are listed in the order of the flag info list. The number shown and toggled is
            // each record's no field, not its list position.
            int flagCount = Data.GetFlagInfoList().Count;
            int pageCount = (flagCount + ITEMS_PER_PAGE - 1) / ITEMS_PER_PAGE;
            int pageNo = f_pageNos[(int)Menu.FlagManagement];

            if (GetPhaseTime() == 0)
            {
                string number1 = "00" + (pageNo + 1);
                string number2 = "00" + pageCount;
                // Page numbers in the title are padded to three digits.
                SetPageTitle("FLAG MANAGEMENT " + number1.Substring(number1.Length - 3, 3) + "/" + number2.Substring(number2.Length - 3, 3));
                ResetAllButtonLabel();

                for (int i = 0; i < ITEMS_PER_PAGE; i++)
                {
                    int serialNo = pageNo * ITEMS_PER_PAGE + i;
                    if (serialNo >= Data.GetFlagInfoList().Count) break;    // 番号足りなかったらもうないから

                    var flagInfoList = Data.GetFlagInfoList();
                    int flagNo = flagInfoList[serialNo].no;
                    // The flag number is padded to four digits: "000" + 42 is "00042", and the
                    // last four characters give "0042".
                    string t = "000" + flagNo;
                    // A filled mark means the flag is set, a hollow one that it is clear.
                    string flag = Work.playData.IsFlagSet(flagNo) ? "●" : "○";
                    string description = flagInfoList[serialNo].description;
                    DebugMode.BaseColor baseColor = (DebugMode.BaseColor)flagInfoList[serialNo].colorNo;

                    // Long descriptions are cut to fit the button, and shorter ones are kept
                    // whole, so Substring never goes past the end.
                    int descriptionLength = description.Length < 12 ? description.Length : 12;       // 説明文は最大12文字まで
                    SetButtonLabel((DebugMode.Button)i, t.Substring(t.Length - 4, 4) + " " + flag + " " + description.Substring(0, descriptionLength), baseColor);
                    EnableButton((DebugMode.Button)i);
                }

                if (pageCount == 1)
                {
                    DisableButton(DebugMode.Button.Prev);
                    DisableButton(DebugMode.Button.Next);
                }
                else
                {
                    EnableButton(DebugMode.Button.Prev);
                    EnableButton(DebugMode.Button.Next);
                }
                EnableButton(DebugMode.Button.Close);
            }
            if (IsButtonDecided(DebugMode.Button.Close))
            {
                SetPhase(PHASE_MENU_TOP);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Prev))
            {
                if (--pageNo < 0) pageNo = pageCount - 1;
                f_pageNos[(int)Menu.FlagManagement] = pageNo;
                SetPhaseTime(0);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Next))
            {
                if (++pageNo >= pageCount) pageNo = 0;
                f_pageNos[(int)Menu.FlagManagement] = pageNo;
                SetPhaseTime(0);
                return;
            }

            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                var flagInfoList = Data.GetFlagInfoList();
                // The button is turned back into a list index to find the flag number, and the
                // flag is then flipped between set and clear.
                int flagNo = flagInfoList[pageNo * ITEMS_PER_PAGE + buttonNo].no;
                if (Work.playData.IsFlagSet(flagNo))
                {
                    Work.playData.ResetFlag(flagNo);
                }
                else
                {
                    Work.playData.SetFlag(flagNo);
                }
                SetPhaseTime(0);
            }
        }



        private void _CharacterParameterView()
        {
            // Setup also runs when the keypad phase returns. In that case the value typed is
            // applied first, so the labels built afterwards show the new value.
            if (GetPhaseTime() == 0)
            {
                // A cancelled keypad leaves f_inputValue equal to the start value, so this step
                // then writes back the value the field already had.
                if (GetLastPhase() == PHASE_VALUE_CHANGE)
                {
                    switch (f_no)
                    {
                        case 0: f_targetCharacter.SetLifePoint(f_inputValue); break;
                        case 1: f_targetCharacter.SetOriginalAttackPoint(f_inputValue); break;
                        // Speed is edited in hundredths: an input of 150 sets both the original
                        // and the current move speed to 1.5.
                        case 2: f_targetCharacter.SetOriginalMoveSpeed(f_inputValue * 0.01f); f_targetCharacter.SetMoveSpeed(f_inputValue * 0.01f); break;
                        // Changing X keeps the current Y and the reverse, so editing one axis
                        // moves the object along that axis only.
                        case 3: var pos1 = f_targetCharacter.GetPositionOfMapChip(); f_targetCharacter.SetPositionOfMapChip(f_inputValue, pos1.y); break;
                        case 4: var pos2 = f_targetCharacter.GetPositionOfMapChip(); f_targetCharacter.SetPositionOfMapChip(pos2.x, f_inputValue); break;
                    }
                }

                var characterInfo = Data.GetCharacterInfoBySerialNo((int)f_targetCharacter.GetType());
                SetPageTitle(characterInfo.name + " PARAMETER VIEW");
                ResetAllButtonLabel();
                SetButtonLabel(DebugMode.Button.Item0, "LIFE POINT    - " + f_targetCharacter.GetLifePoint() + " / " + f_targetCharacter.GetLifePointMax());
                SetButtonLabel(DebugMode.Button.Item1, "ATTACK POINT  - " + f_targetCharacter.GetAttackPoint());
                // Speed is shown in hundredths and truncated: 1.257 shows as 125.
                SetButtonLabel(DebugMode.Button.Item2, "MOVE SPEED    - " + (int)(f_targetCharacter.GetMoveSpeed() * 100));
                SetButtonLabel(DebugMode.Button.Item3, "POSITION X    - " + f_targetCharacter.GetPositionOfMapChip().x);
                SetButtonLabel(DebugMode.Button.Item4, "POSITION Y    - " + f_targetCharacter.GetPositionOfMapChip().y);
                SetButtonLabel(DebugMode.Button.Item5, "DIRECTION     - " + DirectionNames[(int)f_targetCharacter.GetDirection()]);
                SetButtonLabel(DebugMode.Button.Item6, "ACTION        - " + ActionNames[(int)f_targetCharacter.GetAction()]);
                EnableButton(DebugMode.Button.Item0);
                EnableButton(DebugMode.Button.Item1);
                EnableButton(DebugMode.Button.Item2);
                EnableButton(DebugMode.Button.Item3);
                EnableButton(DebugMode.Button.Item4);
                EnableButton(DebugMode.Button.Item5);
                EnableButton(DebugMode.Button.Item6);
                EnableButton(DebugMode.Button.Close);
            }

            if (IsButtonDecided(DebugMode.Button.Close))
            {
                SetPhase(PHASE_MENU_CHARACTER_MANAGEMENT);
                return;
            }

            // Written every frame and -1 when nothing is pressed. The keypad phase does not touch
            // it, so on return it still holds the button that started the edit.
            f_no = GetButtonNo();
            if (f_no != -1)
            {
                switch (f_no)
                {
                    case 0:
                        f_initValue = f_targetCharacter.GetLifePoint();
                        f_inputValue = f_initValue;
                        f_inputValueMax = f_targetCharacter.GetLifePointMax();
                        SetPhase(PHASE_VALUE_CHANGE);
                        break;
                    case 1:
                        f_initValue = f_targetCharacter.GetAttackPoint();
                        f_inputValue = f_initValue;
                        // Attack point is capped at 999 on the keypad.
                        f_inputValueMax = 999;
                        SetPhase(PHASE_VALUE_CHANGE);
                        break;
                    case 2:
                        f_initValue = (int)(f_targetCharacter.GetMoveSpeed() * 100);
                        f_inputValue = f_initValue;
                        // A limit of 1000 hundredths allows a move speed of up to 10.0.
                        f_inputValueMax = 1000;
                        SetPhase(PHASE_VALUE_CHANGE);
                        break;
                    case 3:
                        var mapSize1 = Work.stage.GetMapSize(Stage.Layer.FloorAndWall);
                        f_initValue = f_targetCharacter.GetPositionOfMapChip().x;
                        f_inputValue = f_initValue;
                        // Position limits come from the floor and wall layer's map size: the width
                        // in chips for X, the height for Y.
                        f_inputValueMax = mapSize1.w;
                        SetPhase(PHASE_VALUE_CHANGE);
                        break;
                    case 4:
                        var mapSize2 = Work.stage.GetMapSize(Stage.Layer.FloorAndWall);
                        f_initValue = f_targetCharacter.GetPositionOfMapChip().y;
                        f_inputValue = f_initValue;
                        f_inputValueMax = mapSize2.h;
                        SetPhase(PHASE_VALUE_CHANGE);
                        break;
                    case 5:
                        // Direction and action cycle forward and wrap at Num. They apply at once
                        // without the keypad, and the page is rebuilt to show them.
                        int direction = (int)f_targetCharacter.GetDirection();
                        if (++direction >= (int)Direction.Num) direction = 0;
                        f_targetCharacter.SetDirection((Direction)direction);
                        SetPhaseTime(0);
                        break;
                    case 6:
                        int action = (int)f_targetCharacter.GetAction();
                        if (++action >= (int)MapObject.Action.Num) action = 0;
                        f_targetCharacter.SetAction((MapObject.Action)action);
                        SetPhaseTime(0);
                        break;
                }
            }
        }



        private void _EnemyParameterView()
        {
            if (GetPhaseTime() == 0)
            {
                if (GetLastPhase() == PHASE_VALUE_CHANGE)
                {
                    switch (f_no)
                    {
                        case 0: f_targetEnemy.SetLifePoint(f_inputValue); break;
                        case 1: f_targetEnemy.SetOriginalAttackPoint(f_inputValue); break;
                        case 2: f_targetEnemy.SetOriginalMoveSpeed(f_inputValue * 0.01f); f_targetEnemy.SetMoveSpeed(f_inputValue * 0.01f); break;
                        case 3: var pos1 = f_targetEnemy.GetPositionOfMapChip(); f_targetEnemy.SetPositionOfMapChip(f_inputValue, pos1.y); break;
                        case 4: var pos2 = f_targetEnemy.GetPositionOfMapChip(); f_targetEnemy.SetPositionOfMapChip(pos2.x, f_inputValue); break;
                    }
                }

                var enemyInfo = Data.GetEnemyInfoBySerialNo((int)f_targetEnemy.GetType());
                SetPageTitle(enemyInfo.name + " PARAMETER VIEW");
                ResetAllButtonLabel();
                // Shows the time remaining: recovery time minus play time, floored at 0. A
                // recovery time of 500 at play time 320 shows 180.
                int time = f_targetEnemy.GetRecoveryTime() - Work.playData.playTime;
                if (time < 0) time = 0;
                SetButtonLabel(DebugMode.Button.Item0, "LIFE POINT    - " + f_targetEnemy.GetLifePoint() + " / " + f_targetEnemy.GetLifePointMax());
                SetButtonLabel(DebugMode.Button.Item1, "ATTACK POINT  - " + f_targetEnemy.GetAttackPoint());
                SetButtonLabel(DebugMode.Button.Item2, "MOVE SPEED    - " + (int)(f_targetEnemy.GetMoveSpeed() * 100));
                SetButtonLabel(DebugMode.Button.Item3, "POSITION X    - " + f_targetEnemy.GetPositionOfMapChip().x);
                SetButtonLabel(DebugMode.Button.Item4, "POSITION Y    - " + f_targetEnemy.GetPositionOfMapChip().y);
                SetButtonLabel(DebugMode.Button.Item5, "DIRECTION     - " + DirectionNames[(int)f_targetEnemy.GetDirection()]);
                SetButtonLabel(DebugMode.Button.Item6, "ACTION        - " + ActionNames[(int)f_targetEnemy.GetAction()]);
                SetButtonLabel(DebugMode.Button.Item7, "RECOVERY TIME - " + time);
                EnableButton(DebugMode.Button.Item0);
                EnableButton(DebugMode.Button.Item1);
                EnableButton(DebugMode.Button.Item2);
                EnableButton(DebugMode.Button.Item3);
                EnableButton(DebugMode.Button.Item4);
                EnableButton(DebugMode.Button.Item5);
                EnableButton(DebugMode.Button.Item6);
                EnableButton(DebugMode.Button.Item7);
                EnableButton(DebugMode.Button.Close);
            }

            if (IsButtonDecided(DebugMode.Button.Close))
            {
                SetPhase(PHASE_MENU_ENEMY_MANAGEMENT);
                return;
            }

            f_no = GetButtonNo();
            if (f_no != -1)
            {
                switch (f_no)
                {
                    case 0:
                        f_initValue = f_targetEnemy.GetLifePoint();
                        f_inputValue = f_initValue;
                        f_inputValueMax = f_targetEnemy.GetLifePointMax();
                        SetPhase(PHASE_VALUE_CHANGE);
                        break;
                    case 1:
                        f_initValue = f_targetEnemy.GetAttackPoint();
                        f_inputValue = f_initValue;
                        f_inputValueMax = 999;
                        SetPhase(PHASE_VALUE_CHANGE);
                        break;
                    case 2:
                        f_initValue = (int)(f_targetEnemy.GetMoveSpeed() * 100);
                        f_inputValue = f_initValue;
                        f_inputValueMax = 1000;
                        SetPhase(PHASE_VALUE_CHANGE);
                        break;
                    case 3:
                        var mapSize1 = Work.stage.GetMapSize(Stage.Layer.FloorAndWall);
                        f_initValue = f_targetEnemy.GetPositionOfMapChip().x;
                        f_inputValue = f_initValue;
                        f_inputValueMax = mapSize1.w;
                        SetPhase(PHASE_VALUE_CHANGE);
                        break;
                    case 4:
                        var mapSize2 = Work.stage.GetMapSize(Stage.Layer.FloorAndWall);
                        f_initValue = f_targetEnemy.GetPositionOfMapChip().y;
                        f_inputValue = f_initValue;
                        f_inputValueMax = mapSize2.h;
                        SetPhase(PHASE_VALUE_CHANGE);
                        break;
                    case 5:
                        int direction = (int)f_targetEnemy.GetDirection();
                        if (++direction >= (int)Direction.Num) direction = 0;
                        f_targetEnemy.SetDirection((Direction)direction);
                        SetPhaseTime(0);
                        break;
                    case 6:
                        int action = (int)f_targetEnemy.GetAction();
                        if (++action >= (int)MapObject.Action.Num) action = 0;
                        f_targetEnemy.SetAction((MapObject.Action)action);
                        SetPhaseTime(0);
                        break;
                    case 7:
                        // The keypad edits the absolute recovery time, not the remaining time
                        // shown on the label, with an upper limit of 60 * 60 * 30 = 108000.
                        f_initValue = f_targetEnemy.GetRecoveryTime();
                        f_inputValue = f_initValue;
                        f_inputValueMax = 60 * 60 * 30;
                        SetPhase(PHASE_VALUE_CHANGE);
                        break;
                }
            }
        }



        private void _ValueChange()
        {
            // The first frame creates the keypad in Work.numericKeypad and puts it in this task's
            // pause group, so it runs while the game is paused. _ServerLoadNoInput uses the same
            // Work field.
            if (Work.numericKeypad == null)
            {
                Work.numericKeypad = AddTask(typeof(NumericKeypad)) as NumericKeypad;
                Work.numericKeypad.SetPauseGroup(GetPauseGroup());
                Work.numericKeypad.Open(f_initValue, f_inputValueMax);
            }
            else
            {
                // After input ends the keypad is first closed, then watched until it reports
                // closed, and only then is its value read, so the value is taken once the keypad
                // has closed.
                if (Work.numericKeypad.IsInputCompleted() || Work.numericKeypad.IsInputCanceled())
                {
                    if (Work.numericKeypad.IsOpened())
                    {
                        Work.numericKeypad.Close();
                    }
                    else if (Work.numericKeypad.IsClosed())
                    {
                        if (Work.numericKeypad.IsInputCompleted())
                        {
                            f_inputValue = Work.numericKeypad.GetInputValue();
                        }
                        // On cancel the start value is restored, so the caller writes back the
                        // unchanged value.
                        if (Work.numericKeypad.IsInputCanceled())
                        {
                            f_inputValue = f_initValue;
                        }
                        Work.numericKeypad.Exit();
                        Work.numericKeypad = null;
                        // Goes back to the phase that opened the keypad and resets its phase time,
                        // so that view's setup step sees GetLastPhase() == PHASE_VALUE_CHANGE and
                        // applies f_inputValue.
                        SetPhase(GetLastPhase());
                        SetPhaseTime(0);
                    }
                }
            }
        }



        private void _MenuCharacterView()
        {
            // Page count comes from the enum, so it also covers types with no character info; for
            // example 23 types give 3 pages.
            int pageCount = ((int)Character.Type.Num + ITEMS_PER_PAGE - 1) / ITEMS_PER_PAGE;
            int pageNo = f_pageNos[(int)Menu.CharacterView];

            if (GetPhaseTime() == 0)
            {
                SetPageTitle("CHARACTER VIEW " + (pageNo + 1) + "/" + pageCount);
                ResetAllButtonLabel();

                // 背景色０（黒）の時、テキスト見えなくなるので注意
                for (int i = 0; i < ITEMS_PER_PAGE; i++)
                {
                    // Types with no character info keep a blank, disabled button.
                    int serialNo = pageNo * ITEMS_PER_PAGE + i;
                    if (serialNo >= (int)Character.Type.Num) break;     // Num行ったらもうない
                    var characterInfo = Data.GetCharacterInfoBySerialNo(serialNo);
                    if (characterInfo != null)
                    {
                        string t = "00" + serialNo;
                        SetButtonLabel((DebugMode.Button)i, t.Substring(t.Length - 2, 2) + " " + characterInfo.name, DebugMode.BaseColor.Blue);
                        EnableButton((DebugMode.Button)i);
                    }
                }

                if (pageCount == 1)
                {
                    DisableButton(DebugMode.Button.Prev);
                    DisableButton(DebugMode.Button.Next);
                }
                else
                {
                    EnableButton(DebugMode.Button.Prev);
                    EnableButton(DebugMode.Button.Next);
                }
                EnableButton(DebugMode.Button.Close);
            }
            if (IsButtonDecided(DebugMode.Button.Close))
            {
                SetPhase(PHASE_MENU_TOP);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Prev))
            {
                if (--pageNo < 0) pageNo = pageCount - 1;
                f_pageNos[(int)Menu.CharacterView] = pageNo;
                SetPhaseTime(0);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Next))
            {
                if (++pageNo >= pageCount) pageNo = 0;
                f_pageNos[(int)Menu.CharacterView] = pageNo;
                SetPhaseTime(0);
                return;
            }
            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                // Picking a character resets action, feeling and direction and starts at double
                // scale.
                f_characterType = (Character.Type)(pageNo * ITEMS_PER_PAGE + buttonNo);
                f_characterAction = MapObject.Action.Wait;
                f_characterFeeling = MapObject.Feeling.Normal;
                f_direction = Direction.Down;
                f_magnification = Magnification.x2;

                SetPhase(PHASE_CHARACTER_VIEW);
            }
        }



        private void _MenuEnemyView()
        {
            // Paged over the enemy info list; serial numbers with no info record keep a blank
            // button.
            int enemyCount = Data.GetEnemyInfoList().Count;
            int pageCount = (enemyCount + ITEMS_PER_PAGE - 1) / ITEMS_PER_PAGE;
            int pageNo = f_pageNos[(int)Menu.EnemyView];

            if (GetPhaseTime() == 0)
            {
                SetPageTitle("ENEMY VIEW " + (pageNo + 1) + "/" + pageCount);
                ResetAllButtonLabel();

                for (int i = 0; i < ITEMS_PER_PAGE; i++)
                {
                    int serialNo = pageNo * ITEMS_PER_PAGE + i;
                    if (serialNo >= enemyCount) break;    // 番号足りなかったらもうないから
                    var enemyInfo = Data.GetEnemyInfoBySerialNo(serialNo);
                    if (enemyInfo != null)
                    {
                        string t = "00" + serialNo;
                        SetButtonLabel((DebugMode.Button)i, t.Substring(t.Length - 2, 2) + " " + enemyInfo.name, DebugMode.BaseColor.Green);
                        EnableButton((DebugMode.Button)i);
                    }
                }

                if (pageCount == 1)
                {
                    DisableButton(DebugMode.Button.Prev);
                    DisableButton(DebugMode.Button.Next);
                }
                else
                {
                    EnableButton(DebugMode.Button.Prev);
                    EnableButton(DebugMode.Button.Next);
                }
                EnableButton(DebugMode.Button.Close);
            }
            if (IsButtonDecided(DebugMode.Button.Close))
            {
                SetPhase(PHASE_MENU_TOP);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Prev))
            {
                if (--pageNo < 0) pageNo = pageCount - 1;
                f_pageNos[(int)Menu.EnemyView] = pageNo;
                SetPhaseTime(0);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Next))
            {
                if (++pageNo >= pageCount) pageNo = 0;
                f_pageNos[(int)Menu.EnemyView] = pageNo;
                SetPhaseTime(0);
                return;
            }
            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                // Picking an enemy resets action and direction and starts at double scale.
                f_enemyType = (Enemy.Type)(pageNo * ITEMS_PER_PAGE + buttonNo);
                f_enemyAction = MapObject.Action.Wait;
                f_direction = Direction.Down;
                f_magnification = Magnification.x2;
                SetPhase(PHASE_ENEMY_VIEW);
            }
        }



        private void _MenuMapView()
        {
            // Both the title numbers and the button serials count positions in the map info list,
            // not map IDs.
            int mapCount = Data.GetMapInfoList().Count;
            int pageCount = (mapCount + ITEMS_PER_PAGE - 1) / ITEMS_PER_PAGE;
            int pageNo = f_pageNos[(int)Menu.MapView];

            if (GetPhaseTime() == 0)
            {
                string number1 = "00" + (pageNo + 1);
                string number2 = "00" + pageCount;
                SetPageTitle("MAP VIEW " + number1.Substring(number1.Length - 2, 2) + "/" + number2.Substring(number2.Length - 2, 2));
                ResetAllButtonLabel();

                for (int i = 0; i < ITEMS_PER_PAGE; i++)
                {
                    int serialNo = pageNo * ITEMS_PER_PAGE + i;
                    if (serialNo >= Data.GetMapInfoList().Count) break;    // 番号足りなかったらもうないから
                    var mapInfo = Data.GetMapInfoBySerialNo(serialNo);
                    if (mapInfo != null)
                    {
                        string name = mapInfo.name;
                        // Map names are cut to fit the button; shorter names are kept whole.
                        int nameLength = name.Length < 14 ? name.Length : 14;       // マップ名は最大14文字まで
                        DebugMode.BaseColor baseColor = (DebugMode.BaseColor)mapInfo.colorNo;
                        // The label shows the map's ID, while the button serial is its list
                        // position.
                        SetButtonLabel((DebugMode.Button)i, "" + mapInfo.ID + " " + name.Substring(0, nameLength), baseColor);
                        EnableButton((DebugMode.Button)i);
                    }
                }

                if (pageCount == 1)
                {
                    DisableButton(DebugMode.Button.Prev);
                    DisableButton(DebugMode.Button.Next);
                }
                else
                {
                    EnableButton(DebugMode.Button.Prev);
                    EnableButton(DebugMode.Button.Next);
                }
                EnableButton(DebugMode.Button.Close);
            }
            if (IsButtonDecided(DebugMode.Button.Close))
            {
                SetPhase(PHASE_MENU_TOP);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Prev))
            {
                if (--pageNo < 0) pageNo = pageCount - 1;
                f_pageNos[(int)Menu.MapView] = pageNo;
                SetPhaseTime(0);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Next))
            {
                if (++pageNo >= pageCount) pageNo = 0;
                f_pageNos[(int)Menu.MapView] = pageNo;
                SetPhaseTime(0);
                return;
            }
            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                // Stores the list position and sets f_lastMapNo to 999 so that the viewer's new
                // Stage task loads the map on its first frame.
                f_mapNo = pageNo * ITEMS_PER_PAGE + buttonNo;
                f_lastMapNo = 999;
                f_mapViewMode = MapViewMode.Full;
                SetPhase(PHASE_MAP_VIEW);
            }
        }



        private void _MenuFaceView()
        {
            // Paged over FaceWindow.Type, but each label uses the character info with the same
            // serial number, so face types and character serials share numbering.
            int pageCount = ((int)FaceWindow.Type.Num + ITEMS_PER_PAGE - 1) / ITEMS_PER_PAGE;
            int pageNo = f_pageNos[(int)Menu.FaceView];

            if (GetPhaseTime() == 0)
            {
                string number1 = "" + (pageNo + 1);
                string number2 = "" + pageCount;
                SetPageTitle("FACE VIEW " + number1 + "/" + number2);
                ResetAllButtonLabel();

                for (int i = 0; i < ITEMS_PER_PAGE; i++)
                {
                    int serialNo = pageNo * ITEMS_PER_PAGE + i;
                    if (serialNo >= (int)FaceWindow.Type.Num) break;     // Num行ったらもうない
                    var characterInfo = Data.GetCharacterInfoBySerialNo(serialNo);
                    if (characterInfo != null)
                    {
                        string t = "00" + serialNo;
                        SetButtonLabel((DebugMode.Button)i, t.Substring(t.Length - 2, 2) + " " + characterInfo.name, DebugMode.BaseColor.Blue);
                        EnableButton((DebugMode.Button)i);
                    }
                }

                if (pageCount == 1)
                {
                    DisableButton(DebugMode.Button.Prev);
                    DisableButton(DebugMode.Button.Next);
                }
                else
                {
                    EnableButton(DebugMode.Button.Prev);
                    EnableButton(DebugMode.Button.Next);
                }
                EnableButton(DebugMode.Button.Close);
            }
            if (IsButtonDecided(DebugMode.Button.Close))
            {
                SetPhase(PHASE_MENU_TOP);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Prev))
            {
                if (--pageNo < 0) pageNo = pageCount - 1;
                f_pageNos[(int)Menu.FaceView] = pageNo;
                SetPhaseTime(0);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Next))
            {
                if (++pageNo >= pageCount) pageNo = 0;
                f_pageNos[(int)Menu.FaceView] = pageNo;
                SetPhaseTime(0);
                return;
            }
            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                // Picking a face starts it with the normal feeling at double scale.
                f_faceType = (FaceWindow.Type)(pageNo * ITEMS_PER_PAGE + buttonNo);
                f_faceFeeling = FaceWindow.Feeling.Normal;
                f_magnification = Magnification.x2;
                SetPhase(PHASE_FACE_VIEW);
            }
        }



        private void _MenuSoundTest()
        {
            // BGM and SE form one numbered list, BGM first. For example 12 BGM and 30 SE give (42
            // + 9) / 10 = 5 pages.
            int bgmNum = Data.GetBgmInfoList().Count;
            int seNum = Data.GetSeInfoList().Count;
            int pageCount = (bgmNum + seNum + ITEMS_PER_PAGE - 1) / ITEMS_PER_PAGE;
            int pageNo = f_pageNos[(int)Menu.SoundTest];

            if (GetPhaseTime() == 0)
            {
                string number1 = "00" + (pageNo + 1);
                string number2 = "00" + pageCount;
                SetPageTitle("SOUND TEST " + number1.Substring(number1.Length - 2, 2) + "/" + number2.Substring(number2.Length - 2, 2));
                ResetAllButtonLabel();

                for (int i = 0; i < ITEMS_PER_PAGE; i++)
                {
                    int serialNo = pageNo * ITEMS_PER_PAGE + i;
                    if (serialNo >= bgmNum + seNum) break;

                    // Serial numbers up to bgmNum are looked up as BGM; later ones are SE numbered
                    // from serial minus bgmNum, so with 12 BGM serial 15 is SE 3.
                    if (serialNo <= bgmNum)
                    {
                        var soundInfo = Data.GetBgmInfoBySerialNo(serialNo);
                        if (soundInfo != null)
                        {
                            // Padded to three digits, so serial 7 shows as "007".
                            string t = "000" + serialNo;
                            SetButtonLabel((DebugMode.Button)i, t.Substring(t.Length - 3, 3) + " BGM " + soundInfo.name, DebugMode.BaseColor.Blue);
                            EnableButton((DebugMode.Button)i);
                        }
                    }
                    else
                    {
                        var soundInfo = Data.GetSeInfoBySerialNo(serialNo - bgmNum);
                        if (soundInfo != null)
                        {
                            string t = "000" + serialNo;
                            SetButtonLabel((DebugMode.Button)i, t.Substring(t.Length - 3, 3) + "  SE " + soundInfo.name, DebugMode.BaseColor.Red);
                        EnableButton((DebugMode.Button)i);
                        }
                    }
                }

                if (pageCount == 1)
                {
                    DisableButton(DebugMode.Button.Prev);
                    DisableButton(DebugMode.Button.Next);
                }
                else
                {
                    EnableButton(DebugMode.Button.Prev);
                    EnableButton(DebugMode.Button.Next);
                }
                EnableButton(DebugMode.Button.Close);
            }
            if (IsButtonDecided(DebugMode.Button.Close))
            {
                // Leaving the sound test stops every preview and gives the item buttons their
                // decision sound back before returning to the top menu.
                sound.stream.StopAll(0.0f);
                sound.effect.StopAll(0.0f);
                SetButtonSound();
                SetPhase(PHASE_MENU_TOP);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Prev))
            {
                if (--pageNo < 0) pageNo = pageCount - 1;
                f_pageNos[(int)Menu.SoundTest] = pageNo;
                SetPhaseTime(0);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Next))
            {
                if (++pageNo >= pageCount) pageNo = 0;
                f_pageNos[(int)Menu.SoundTest] = pageNo;
                SetPhaseTime(0);
                return;
            }
            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                // The same split as the labels, so the button pressed plays the entry its label
                // names.
                buttonNo = pageNo * ITEMS_PER_PAGE + buttonNo;
                if (buttonNo <= bgmNum)
                {
                    // BGMの試聴
                    SoundInfo soundInfo = Data.GetBgmInfoBySerialNo(buttonNo);
                    if (soundInfo != null)
                    {
                        // All stream and effect audio is stopped before the preview, so only one
                        // sound plays at a time; the file is looked up under the Sounds folder.
                        sound.stream.StopAll(0.0f);
                        sound.effect.StopAll(0.0f);
                        sound.stream.Play("Sounds/" + soundInfo.fileName, false, 0.0f, 0.0f, 0.0f, Sound.Stream.Channel.Error);
                    }
                }
                else
                {
                    // SEの試聴
                    var soundInfo = Data.GetSeInfoBySerialNo(buttonNo - bgmNum);
                    // SE previews follow the same path, but through the effect player.
                    if (soundInfo != null)
                    {
                        sound.stream.StopAll(0.0f);
                        sound.effect.StopAll(0.0f);
                        sound.effect.Play("Sounds/" + soundInfo.fileName, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                    }
                }
            }
        }



        private void _MenuEffectTest()
        {
            // No page is built in this phase; it only watches Close and returns to the top menu.
            if (IsButtonDecided(DebugMode.Button.Close))
            {
                SetPhase(PHASE_MENU_TOP);
                return;
            }
        }



        private void _MenuItemBagManagement()
        {
            // Three fixed pages of ten, so the menu covers bag slots 0 to 29 of
            // Work.belongingsInBag.
            int pageCount = 3;
            int pageNo = f_pageNos[(int)Menu.ItemBagManagement];
            var inventory = Work.belongingsInBag;

            if (GetPhaseTime() == 0)
            {
                SetPageTitle("ITEM BAG MANAGEMENT " + (1 + pageNo) + "/" + pageCount);
                ResetAllButtonLabel();

                // Returning from item select with a slot recorded assigns the edited type and
                // count to that slot's Belonging before the labels are drawn.
                if (f_itemTrayNo != -1)
                {
                    Belonging b = inventory[f_itemTrayNo];
                    b.itemType = f_itemType;
                    b.count = f_itemCount;
                }
                for (int i = 0; i < ITEMS_PER_PAGE; i++)
                {
                    int serialNo = pageNo * ITEMS_PER_PAGE + i;
                    BaseColor baseColor = BaseColor.Black;
                    // The slot just edited is tinted yellow for one redraw, since f_itemTrayNo is
                    // cleared below.
                    if (f_itemTrayNo == serialNo) baseColor = BaseColor.Yellow;

                    Belonging belonging = inventory[serialNo];
                    // Item type 0 marks an empty slot, shown only by its button index.
                    if (belonging.itemType == 0)
                    {
                        SetButtonLabel((DebugMode.Button)i, "" + i, baseColor);
                    }
                    else
                    {
                        ItemInfo itemInfo = Data.GetItemInfoBySerialNo(belonging.itemType);
                        // Items flagged haveMany are labelled by name alone; the others add their
                        // count in parentheses.
                        if (itemInfo.haveMany)
                        {
                            SetButtonLabel((DebugMode.Button)i, "" + i + " " + itemInfo.name2, baseColor);
                        }
                        else
                        {
                            SetButtonLabel((DebugMode.Button)i, "" + i + " " + itemInfo.name2 + " (" + belonging.count + ")", baseColor);
                        }
                    }
                    EnableButton((DebugMode.Button)i);
                }
                // Clearing the slot after the redraw makes the write-back and the highlight happen
                // once; a later page change does not write again.
                f_itemTrayNo = -1;
                EnableButton(DebugMode.Button.Prev);
                EnableButton(DebugMode.Button.Next);
                EnableButton(DebugMode.Button.Close);
            }

            if (IsButtonDecided(DebugMode.Button.Close))
            {
                f_itemTrayNo = -1;
                SetPhase(PHASE_MENU_TOP);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Prev))
            {
                if (--pageNo < 0) pageNo = pageCount - 1;
                f_pageNos[(int)Menu.ItemBagManagement] = pageNo;
                SetPhaseTime(0);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Next))
            {
                if (++pageNo >= pageCount) pageNo = 0;
                f_pageNos[(int)Menu.ItemBagManagement] = pageNo;
                SetPhaseTime(0);
                return;
            }

            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                // Records the slot, copies its contents, and opens item select on the page that
                // holds the current item: list index 37 opens page 3, and an empty or unlisted
                // type opens page 0.
                f_itemTrayNo = pageNo * ITEMS_PER_PAGE + buttonNo;
                Belonging b = inventory[f_itemTrayNo];
                f_itemType = b.itemType;
                f_itemCount = b.count;
                f_pageNos[(int)Menu.ItemSelect] = GetItemInfoListNo(f_itemType) / ITEMS_PER_PAGE;

                SetPhase(PHASE_MENU_ITEM_SELECT);
            }
        }



        private void _MenuItemBoxManagement()
        {
            // Nothing in this class changes the ItemBoxManagement page, so it stays 0 and this
            // menu covers box slots 0 to 9 of play data.
            int pageNo = f_pageNos[(int)Menu.ItemBoxManagement];

            if (GetPhaseTime() == 0)
            {
                SetPageTitle("ITEM BOX MANAGEMENT");
                ResetAllButtonLabel();

                // The same write-back as the bag menu, but into Work.playData.belongingsInBox.
                if (f_itemTrayNo != -1)
                {
                    var itemTray = Work.playData.belongingsInBox[f_itemTrayNo];
                    itemTray.itemType = f_itemType;
                    itemTray.count = f_itemCount;
                }

                for (int i = 0; i < 10; i++)
                {
                    int serialNo = pageNo * 10 + i;
                    BaseColor baseColor = BaseColor.Black;
                    if (f_itemTrayNo == serialNo) baseColor = BaseColor.Yellow;

                    Belonging belonging = Work.playData.belongingsInBox[serialNo];
                    if (belonging.itemType == 0)
                    {
                        SetButtonLabel((DebugMode.Button)i, "" + i, baseColor);
                    }
                    else
                    {
                        ItemInfo itemInfo = Data.GetItemInfoBySerialNo(belonging.itemType);
                        if (itemInfo.haveMany)
                        {
                            SetButtonLabel((DebugMode.Button)i, "" + i + " " + itemInfo.name2, baseColor);
                        }
                        else
                        {
                            SetButtonLabel((DebugMode.Button)i, "" + i + " " + itemInfo.name2 + " (" + belonging.count + ")", baseColor);
                        }
                    }
                    EnableButton((DebugMode.Button)i);
                }
                f_itemTrayNo = -1;
                EnableButton(DebugMode.Button.Close);
            }

            if (IsButtonDecided(DebugMode.Button.Close))
            {
                f_itemTrayNo = -1;
                SetPhase(PHASE_MENU_TOP);
                return;
            }
            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                // Pressing a slot records it and opens item select on the page of its current
                // item, as in the bag menu.
                f_itemTrayNo = pageNo * 10 + buttonNo;
                Belonging b = Work.playData.belongingsInBox[f_itemTrayNo];
                f_itemType = b.itemType;
                f_itemCount = b.count;
                f_pageNos[(int)Menu.ItemSelect] = GetItemInfoListNo(f_itemType) / ITEMS_PER_PAGE;

                SetPhase(PHASE_MENU_ITEM_SELECT);
            }
        }



        private void _MenuItemSelect()
        {
            // Pages over the filtered, sorted item list built in OnAwake, so list positions here
            // are not item serial numbers.
            var itemInfoList = f_itemInfoList;
            int pageCount = (itemInfoList.Count + ITEMS_PER_PAGE - 1) / ITEMS_PER_PAGE;
            int pageNo = f_pageNos[(int)Menu.ItemSelect];

            if (GetPhaseTime() == 0)
            {
                string number1 = "00" + (pageNo + 1);
                string number2 = "00" + pageCount;
                SetPageTitle("ITEM SELECT " + number1.Substring(number1.Length - 2, 2) + "/" + number2.Substring(number2.Length - 2, 2));
                ResetAllButtonLabel();

                for (int i = 0; i < ITEMS_PER_PAGE; i++)
                {
                    int serialNo = pageNo * ITEMS_PER_PAGE + i;
                    if (serialNo >= itemInfoList.Count) break;

                    var itemInfo = itemInfoList[serialNo];
                    string t = "000" + serialNo;
                    // Each item's tint comes from its colorNo; all three branches below build the
                    // same label text.
                    DebugMode.BaseColor baseColor = (DebugMode.BaseColor)itemInfo.colorNo;
                    if (serialNo == GetItemInfoListNo(f_itemType))
                    {
                        SetButtonLabel((DebugMode.Button)i, t.Substring(t.Length - 3, 3) + " " + itemInfo.name2, baseColor);
                    }
                    else if (itemInfo.category == Item.Category.Map || itemInfo.category == Item.Category.File)
                    {
                        SetButtonLabel((DebugMode.Button)i, t.Substring(t.Length - 3, 3) + " " + itemInfo.name2, baseColor);
                    }
                    else
                    {
                        SetButtonLabel((DebugMode.Button)i, t.Substring(t.Length - 3, 3) + " " + itemInfo.name2, baseColor);
                    }
                    EnableButton((DebugMode.Button)i);
                }

                if (pageCount == 1)
                {
                    DisableButton(DebugMode.Button.Prev);
                    DisableButton(DebugMode.Button.Next);
                }
                else
                {
                    EnableButton(DebugMode.Button.Prev);
                    EnableButton(DebugMode.Button.Next);
                }
                EnableButton(DebugMode.Button.Close);
            }
            if (IsButtonDecided(DebugMode.Button.Close))
            {
                // Close returns to whichever management menu opened this page. That menu then
                // writes back f_itemType and f_itemCount, which still hold the slot's contents
                // unless an item was picked.
                SetPhase(GetLastPhase());
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Prev))
            {
                if (--pageNo < 0) pageNo = pageCount - 1;
                f_pageNos[(int)Menu.ItemSelect] = pageNo;
                SetPhaseTime(0);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Next))
            {
                if (++pageNo >= pageCount) pageNo = 0;
                f_pageNos[(int)Menu.ItemSelect] = pageNo;
                SetPhaseTime(0);
                return;
            }
            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                // Picking stores the item's serial number as the type. For items other than Map
                // and File, the count is set to the item's num and the page returns; for Map and
                // File items the type is stored but the page stays open.
                int serialNo = pageNo * ITEMS_PER_PAGE + buttonNo;
                var itemInfo = itemInfoList[serialNo];
                f_itemType = itemInfo.serialNo;
                if (itemInfo.category != Item.Category.Map && itemInfo.category != Item.Category.File)
                {
                    f_itemCount = itemInfo.num;
                    SetPhase(GetLastPhase());
                }
            }
        }



        /// <summary>
        /// アイテムの所持数を返します
        /// </summary>
        private int CountHaveItem(int itemType)
        {
            // Map items count as held (1) or not (0) by the flag at FLAG_MAP_00_HAD plus their
            // position in mapItemTypeList; documents work the same way from FLAG_DOCUMENT_00_HAD.
            int mapItemNo = Work.mapItemTypeList.IndexOf(itemType);
            if (mapItemNo != -1)
            {
                return Work.playData.IsFlagSet(Define.FLAG_MAP_00_HAD + mapItemNo) ? 1 : 0;
            }
            mapItemNo = Work.documentItemTypeList.IndexOf(itemType);
            if (mapItemNo != -1)
            {
                return Work.playData.IsFlagSet(Define.FLAG_DOCUMENT_00_HAD + mapItemNo) ? 1 : 0;
            }

            // Other items are counted by the number of bag slots holding that type, not by the
            // counts inside them: two slots of 5 each give 2.
            Belonging[] items = Work.belongingsInBag;
            int sum = 0;
            for (int i = 0; i < Define.BELONGING_NUM_IN_BAG; i++)
            {
                if (items[i].itemType == itemType)
                {
                    sum++;
                }
            }
            return sum;
        }



        private void _MenuPictureView()
        {
            // Paged over the event picture info list; each button's serial is cast straight to
            // EventPicture.Scene.
            int sceneCount = Data.GetEventPictureInfoList().Count;
            int pageCount = (sceneCount + ITEMS_PER_PAGE - 1) / ITEMS_PER_PAGE;
            int pageNo = f_pageNos[(int)Menu.PictureView];

            if (GetPhaseTime() == 0)
            {
                string number1 = "" + (pageNo + 1);
                string number2 = "" + pageCount;
                SetPageTitle("PICTURE VIEW " + number1 + "/" + number2);
                ResetAllButtonLabel();

                for (int i = 0; i < ITEMS_PER_PAGE; i++)
                {
                    int serialNo = pageNo * ITEMS_PER_PAGE + i;
                    if (serialNo >= Data.GetEventPictureInfoList().Count) break;
                    string t = "00" + serialNo;
                    var eventPictureInfo = Data.GetEventPictureInfoBySerialNo(serialNo);
                    SetButtonLabel((DebugMode.Button)i, t.Substring(t.Length - 2, 2) + " " + eventPictureInfo.name, DebugMode.BaseColor.Blue);
                    EnableButton((DebugMode.Button)i);
                }

                if (pageCount == 1)
                {
                    DisableButton(DebugMode.Button.Prev);
                    DisableButton(DebugMode.Button.Next);
                }
                else
                {
                    EnableButton(DebugMode.Button.Prev);
                    EnableButton(DebugMode.Button.Next);
                }
                EnableButton(DebugMode.Button.Close);
            }
            if (IsButtonDecided(DebugMode.Button.Close))
            {
                SetPhase(PHASE_MENU_TOP);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Prev))
            {
                if (--pageNo < 0) pageNo = pageCount - 1;
                f_pageNos[(int)Menu.PictureView] = pageNo;
                SetPhaseTime(0);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Next))
            {
                if (++pageNo >= pageCount) pageNo = 0;
                f_pageNos[(int)Menu.PictureView] = pageNo;
                SetPhaseTime(0);
                return;
            }
            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                f_eventPictureScene = (EventPicture.Scene)(pageNo * ITEMS_PER_PAGE + buttonNo);
                SetPhase(PHASE_PICTURE_VIEW);
            }
        }



        private void _MenuConfig()
        {
            if (GetPhaseTime() == 0)
            {
                SetPageTitle("CONFIG");
                ResetAllButtonLabel();

                // Volumes run from 0 to 100 and are divided by 10 to pick a bar string: 70 shows
                // seven bars.
                int bgmVolume = Work.playData.soundVolumes[0] / 10;
                int seVolume = Work.playData.soundVolumes[1] / 10;
                SetButtonLabel(DebugMode.Button.Item0, "MESSAGE SPEED - " + MessageSpeedNames[(int)Work.playData.messageSpeed], DebugMode.BaseColor.Green);
                SetButtonLabel(DebugMode.Button.Item1, "TEXT RES      - " + TextResNames[(int)Work.playData.textResolution], DebugMode.BaseColor.Green);
                SetButtonLabel(DebugMode.Button.Item2, "BGM VOLUME    - " + VolumeNames[bgmVolume] + " " + bgmVolume, DebugMode.BaseColor.Red);
                SetButtonLabel(DebugMode.Button.Item3, "SE  VOLUME    - " + VolumeNames[seVolume] + " " + seVolume, DebugMode.BaseColor.Red);
                SetButtonLabel(DebugMode.Button.Item4, "NOTIFICATION  - " + EnableNames[(Work.playData.notificationEnabled) ? 1 : 0], BaseColor.Yellow);
                EnableButton(DebugMode.Button.Item0);
                EnableButton(DebugMode.Button.Item1);
                EnableButton(DebugMode.Button.Item2);
                EnableButton(DebugMode.Button.Item3);
                EnableButton(DebugMode.Button.Item4);
                EnableButton(DebugMode.Button.Close);
            }

            if (IsButtonDecided(DebugMode.Button.Close))
            {
                SetPhase(PHASE_MENU_TOP);
                return;
            }

            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                switch (buttonNo)
                {
                    case 0:
                        int messageSpeed = (int)Work.playData.messageSpeed;
                        // Message speed cycles through three values and text resolution through
                        // two. Both are only stored here; _Close pushes them into the running
                        // game.
                        if (++messageSpeed >= 3) messageSpeed = 0;
                        Work.playData.messageSpeed = (MessageSpeed)messageSpeed;
                        break;
                    case 1:
                        int textRes = (int)Work.playData.textResolution;
                        if (++textRes >= 2) textRes = 0;
                        Work.playData.textResolution = (TextResolution)textRes;
                        break;
                    case 2:
                        int bgmVolume = Work.playData.soundVolumes[0];
                        // Volume steps by 10 and wraps after 100: 90 becomes 100, and 100 becomes
                        // 110, which resets to 0. The master volume changes at once: 70 gives 0.7.
                        if ((bgmVolume += 10) > 100) bgmVolume = 0;
                        Work.playData.soundVolumes[0] = bgmVolume;
                        sound.stream.SetMasterVolume(bgmVolume * 0.01f);
                        break;
                    case 3:
                        int seVolume = Work.playData.soundVolumes[1];
                        if ((seVolume += 10) > 100) seVolume = 0;
                        Work.playData.soundVolumes[1] = seVolume;
                        sound.effect.SetMasterVolume(seVolume * 0.01f);
                        break;
                    case 4: Work.playData.notificationEnabled = !Work.playData.notificationEnabled; break;
                }
                SetPhaseTime(0);
            }
        }



        private void _CharacterView()
        {
            // One Character task is created on the first setup and reused for every later redraw,
            // so Prev, Next and option changes only reapply its settings.
            if (GetPhaseTime() == 0)
            {
                var characterInfo = Data.GetCharacterInfoBySerialNo((int)f_characterType);
                if (characterInfo != null)
                {
                    string number1 = "00" + (int)f_characterType;
                    SetPageTitle(number1.Substring(number1.Length - 2, 2) + " " + characterInfo.name);
                }
                ResetAllButtonLabel();
                SetButtonLabel(DebugMode.Button.Item0, "SCALE     - " + MagnificationNames[(int)f_magnification]);
                SetButtonLabel(DebugMode.Button.Item7, "FEELING   - " + FeelingNames[(int)f_characterFeeling]);
                SetButtonLabel(DebugMode.Button.Item8, "ACTION    - " + ActionNames[(int)f_characterAction]);
                SetButtonLabel(DebugMode.Button.Item9, "DIRECTION - " + DirectionNames[(int)f_direction]);
                EnableButton(DebugMode.Button.Item0);
                EnableButton(DebugMode.Button.Item7);
                EnableButton(DebugMode.Button.Item8);
                EnableButton(DebugMode.Button.Item9);
                EnableButton(DebugMode.Button.Prev);
                EnableButton(DebugMode.Button.Next);
                EnableButton(DebugMode.Button.Close);

                if (f_character == null)
                {
                    f_character = AddTask(typeof(Character)) as Character;
                    f_character.SetPauseGroup(GetPauseGroup());
                    // The preview is placed at a fixed point in front of the cameras, in this
                    // task's pause group so it animates while the game is paused.
                    f_character.SetPosition(0, -10, -3600);
                }
                // Type, action, feeling, direction and scale are all reapplied on every rebuild,
                // so any change made on the page shows on the next frame.
                f_character.SetType(f_characterType);
                f_character.SetAction(f_characterAction, true);
                f_character.SetFeeling(f_characterFeeling, false, true);
                f_character.SetDirection(f_direction, true);
                f_character.SetScale(Scales[(int)f_magnification]);
                // Only the body is shown; the shadow and life gauge are hidden.
                f_character.Show(MapObject.Parts.Body);
                f_character.Hide(MapObject.Parts.Shadow);
                f_character.Hide(MapObject.Parts.Gauge);

                // A dark blue background, with the sprite's screen part hidden so the character is
                // visible behind the buttons.
                Work.cameras[0].SetBackGroundColor(Convert.ToColor(0, 0, 128));
                f_sprite.Hide("screen");
            }

            if (IsButtonDecided(DebugMode.Button.Close))
            {
                // Closing restores the black background, exits the preview task and clears the
                // field, so the next visit creates a fresh one.
                Work.cameras[0].SetBackGroundColor(Convert.ToColor(0, 0, 0));
                if (f_character != null)
                {
                    f_character.Exit();
                    f_character = null;
                }
                f_sprite.Show("screen");
                SetPhase(PHASE_MENU_CHARACTER_VIEW);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Prev))
            {
                int type = (int)f_characterType;
                // Prev and Next step through every type up to Num and wrap; a type with no info
                // keeps the previous title.
                if (--type < 0) type = (int)Character.Type.Num - 1;
                f_characterType = (Character.Type)type;
                SetPhaseTime(0);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Next))
            {
                int type = (int)f_characterType;
                if (++type >= (int)Character.Type.Num) type = 0;
                f_characterType = (Character.Type)type;
                SetPhaseTime(0);
                return;
            }
            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                switch (buttonNo)
                {
                    // Each option cycles forward and wraps at its enum's Num.
                    case 0:
                        int magnification = (int)f_magnification;
                        if (++magnification >= (int)Magnification.Num) magnification = 0;
                        f_magnification = (Magnification)magnification;
                        break;
                    case 7:
                        int feeling = (int)f_characterFeeling;
                        if (++feeling >= (int)MapObject.Feeling.Num) feeling = 0;
                        f_characterFeeling = (MapObject.Feeling)feeling;
                        break;
                    case 8:
                        int action = (int)f_characterAction;
                        if (++action >= (int)MapObject.Action.Num) action = 0;
                        f_characterAction = (MapObject.Action)action;
                        break;
                    case 9:
                        int direction = (int)f_direction;
                        if (++direction >= (int)Direction.Num) direction = 0;
                        f_direction = (Direction)direction;
                        break;
                }
                SetPhaseTime(0);
            }
        }



        private void _EnemyView()
        {
            if (GetPhaseTime() == 0)
            {
                var enemyInfo = Data.GetEnemyInfoBySerialNo((int)f_enemyType);
                if (enemyInfo != null)
                {
                    string number1 = "00" + (int)f_enemyType;
                    SetPageTitle(number1.Substring(number1.Length - 2, 2) + " " + enemyInfo.name);
                }
                ResetAllButtonLabel();
                SetButtonLabel(DebugMode.Button.Item0, "MAG       - " + MagnificationNames[(int)f_magnification]);
                SetButtonLabel(DebugMode.Button.Item8, "ACTION    - " + ActionNames[(int)f_enemyAction]);
                SetButtonLabel(DebugMode.Button.Item9, "DIRECTION - " + DirectionNames[(int)f_direction]);
                EnableButton(DebugMode.Button.Item0);
                EnableButton(DebugMode.Button.Item8);
                EnableButton(DebugMode.Button.Item9);
                EnableButton(DebugMode.Button.Prev);
                EnableButton(DebugMode.Button.Next);
                EnableButton(DebugMode.Button.Close);

                // The same single-task preview as the character view, with a green background;
                // enemies have no feeling option.
                if (f_enemy == null)
                {
                    f_enemy = AddTask(typeof(Enemy)) as Enemy;
                    f_enemy.SetPauseGroup(GetPauseGroup());
                    f_enemy.SetPosition(0, -10, -3600);
                }
                f_enemy.SetType(f_enemyType);
                f_enemy.SetAction(f_enemyAction, true);
                f_enemy.SetDirection(f_direction, true);
                f_enemy.SetScale(Scales[(int)f_magnification]);
                f_enemy.Show(MapObject.Parts.Body);
                f_enemy.Hide(MapObject.Parts.Shadow);
                f_enemy.Hide(MapObject.Parts.Gauge);

                Work.cameras[0].SetBackGroundColor(Convert.ToColor(0, 128, 0));
                f_sprite.Hide("screen");
            }

            if (IsButtonDecided(DebugMode.Button.Close))
            {
                Work.cameras[0].SetBackGroundColor(Convert.ToColor(0, 0, 0));
                if (f_enemy != null)
                {
                    f_enemy.Exit();
                    f_enemy = null;
                }
                f_sprite.Show("screen");
                SetPhase(PHASE_MENU_ENEMY_VIEW);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Prev))
            {
                int type = (int)f_enemyType;
                // Enemy types wrap across the whole Enemy.Type range in both directions.
                if (--type < 0) type = (int)Enemy.Type.Num - 1;
                f_enemyType = (Enemy.Type)type;
                SetPhaseTime(0);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Next))
            {
                int type = (int)f_enemyType;
                if (++type >= (int)Enemy.Type.Num) type = 0;
                f_enemyType = (Enemy.Type)type;
                SetPhaseTime(0);
                return;
            }
            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                switch (buttonNo)
                {
                    case 0:
                        int magnification = (int)f_magnification;
                        if (++magnification >= (int)Magnification.Num) magnification = 0;
                        f_magnification = (Magnification)magnification;
                        break;
                    case 8:
                        int action = (int)f_enemyAction;
                        if (++action >= (int)MapObject.Action.Num) action = 0;
                        f_enemyAction = (MapObject.Action)action;
                        break;
                    case 9:
                        int direction = (int)f_direction;
                        if (++direction >= (int)Direction.Num) direction = 0;
                        f_direction = (Direction)direction;
                        break;
                }
                SetPhaseTime(0);
            }
        }



        private void _PictureView()
        {
            if (GetPhaseTime() == 0)
            {
                string number1 = "00" + (int)f_eventPictureScene;
                // The title comes from the picture info with the same serial as the scene value.
                SetPageTitle(number1.Substring(number1.Length - 2, 2) + " " + Data.GetEventPictureInfoBySerialNo((int)f_eventPictureScene).name);
                ResetAllButtonLabel();
                EnableButton(DebugMode.Button.Prev);
                EnableButton(DebugMode.Button.Next);
                EnableButton(DebugMode.Button.Close);

                Work.cameras[0].SetBackGroundColor(Convert.ToColor(32, 32, 32));
                f_sprite.Hide("screen");

                // One EventPicture task is reused across scenes; only SetScene runs on later
                // redraws.
                if (f_eventPicture == null)
                {
                    f_eventPicture = AddTask(typeof(EventPicture)) as EventPicture;
                    f_eventPicture.SetPauseGroup(GetPauseGroup());
                    f_eventPicture.SetPosition(0, 0, -3600);
                }
                f_eventPicture.SetScene(f_eventPictureScene);
            }

            if (IsButtonDecided(DebugMode.Button.Close))
            {
                Work.cameras[0].SetBackGroundColor(Convert.ToColor(0, 0, 0));
                f_sprite.Show("screen");
                if (f_eventPicture != null)
                {
                    f_eventPicture.Exit();
                    f_eventPicture = null;
                }
                SetPhase(PHASE_MENU_PICTURE_VIEW);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Prev))
            {
                int scene = (int)f_eventPictureScene;
                if (--scene < 0) scene = (int)EventPicture.Scene.Num - 1;
                f_eventPictureScene = (EventPicture.Scene)scene;
                // Keeps the list's page in step with the scene shown: scene 23 sets page 2, so
                // Close returns to that page.
                f_pageNos[(int)Menu.PictureView] = scene / ITEMS_PER_PAGE;
                SetPhaseTime(0);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Next))
            {
                int scene = (int)f_eventPictureScene;
                if (++scene >= (int)EventPicture.Scene.Num) scene = 0;
                f_eventPictureScene = (EventPicture.Scene)scene;
                f_pageNos[(int)Menu.PictureView] = scene / ITEMS_PER_PAGE;
                SetPhaseTime(0);
                return;
            }
        }



        private void _MapView()
        {
            if (GetPhaseTime() == 0)
            {
                // f_mapNo is a list position; the map's ID is used for loading and in the title.
                MapInfo mapInfo = Data.GetMapInfoBySerialNo(f_mapNo);
                SetPageTitle("" + mapInfo.ID + " " + mapInfo.name);
                // A stale jump request is cleared on every redraw; only a JUMP press during this
                // view sets it again.
                f_mapJumpRequest = false;
                ResetAllButtonLabel();
                // JUMP TO MAP is offered only while a game exists.
                if (Work.game != null)
                {
                    SetButtonLabel(DebugMode.Button.Item0, "JUMP TO MAP");
                    EnableButton(DebugMode.Button.Item0);
                }
                SetButtonLabel(DebugMode.Button.Item9, MapViewModeNames[(int)f_mapViewMode]);
                EnableButton(DebugMode.Button.Item9);
                EnableButton(DebugMode.Button.Prev);
                EnableButton(DebugMode.Button.Next);
                EnableButton(DebugMode.Button.Close);

                Work.cameras[0].SetBackGroundColor(Convert.ToColor(0, 0, 128));
                f_sprite.Hide("screen");

                // The Stage task is created once for the viewer and placed with its origin at
                // (-128, 190); the view maths below uses the same offsets.
                if (f_stage == null)
                {
                    f_stage = AddTask(typeof(Stage)) as Stage;
                    f_stage.SetPauseGroup(GetPauseGroup(), true);
                    f_stage.SetPosition(-128, 190, -3500);
                }
                // A map is loaded only when the selection differs from the loaded one. The stage
                // is hidden during loading, and the move-event search is queued again.
                if (f_mapNo != f_lastMapNo)
                {
                    f_stage.Hide();
                    f_stage.LoadMap(mapInfo.ID);
                    f_lastMapNo = f_mapNo;
                    f_viewPositionSet = false;
                }
                // Full shows every layer; the other modes hide everything and then show the floor
                // and wall layer plus the chosen object layers.
                switch (f_mapViewMode)
                {
                    case MapViewMode.Full:
                        f_stage.Show();
                        break;
                    case MapViewMode.Base:
                        f_stage.Hide();
                        f_stage.Show(Stage.Layer.FloorAndWall);
                        break;
                    case MapViewMode.Base_Back:
                        f_stage.Hide();
                        f_stage.Show(Stage.Layer.FloorAndWall);
                        f_stage.Show(Stage.Layer.ObjectBack);
                        break;
                    case MapViewMode.Base_Back_Front:
                        f_stage.Hide();
                        f_stage.Show(Stage.Layer.FloorAndWall);
                        f_stage.Show(Stage.Layer.ObjectBack);
                        f_stage.Show(Stage.Layer.ObjectFront);
                        break;
                }
            }

            // 読み込んでいる時とボタンをタッチしている時は視点を動かさない
            if (!f_stage.IsMapLoading() && !f_sprite.IsButtonTouched())
            {
                // 移動イベントのある場所へ視点移動
                if (!f_viewPositionSet)
                {
                    // Scans chip indexes from the last down to 1, and each move event found
                    // overwrites the view, so the one kept is the move event with the lowest index
                    // above 0. With a width of 40 and 16-pixel chips, index 85 is column 5, row 2:
                    // x = -128 + 80 = -48 and y = -190 + 32 = -158.
                    Size chipSize = f_stage.GetMapChipSize(Stage.Layer.FloorAndWall);
                    Size mapSize = f_stage.GetMapSize(Stage.Layer.FloorAndWall);
                    int mapChipNum = mapSize.w * mapSize.h;
                    for (int t = mapChipNum - 1; t > 0; t--)
                    {
                        MapData.Event e = f_stage.GetEvent(t, false);
                        if (e != null && e.type == MapData.Event.Type.Move)
                        {
                            float x = t % mapSize.w * chipSize.w;
                            float y = -(t / mapSize.w) * chipSize.h;
                            x = -128f + x;
                            y = -190f - y;
                            f_stage.SetViewPosition(x, y);
                            // The chip index and the event's first direction are kept for
                            // GetMapChipNo and GetDirection.
                            f_mapChipNo = t;
                            MoveEventInfo moveEventInfo = Data.GetMoveEventInfo(e.ID);
                            if (moveEventInfo != null)
                            {
                                f_direction = moveEventInfo.directions[0];
                            }
                        }
                    }
                    // The search runs once per loaded map. Every layer is then shown, whatever the
                    // current view mode.
                    f_viewPositionSet = true;
                    f_stage.Show();
                }
                // Dragging pans the map. A touch start hides the whole menu and records the point;
                // each later frame moves the view by the last point minus the current one on X and
                // the reverse on Y; lifting or losing the touch shows the menu again.
                TouchPanel.TouchStatus touchStatus = input.touchPanel.GetTouchStatus();
                UnityEngine.Vector2 position = (UnityEngine.Vector2)input.touchPanel.GetTouchPosition();
                switch (touchStatus)
                {
                    case TouchPanel.TouchStatus.Began:
                        f_sprite.Hide();
                        f_lastTouchPosition.x = position.x;
                        f_lastTouchPosition.y = position.y;
                        break;
                    case TouchPanel.TouchStatus.Moved:
                    case TouchPanel.TouchStatus.Stationary:
                        {
                            // For example, a finger moving from x 100 to x 110 gives delta.x =
                            // -10, so the view's x drops by 10.
                            UnityEngine.Vector2 delta = new UnityEngine.Vector2(f_lastTouchPosition.x - position.x, f_lastTouchPosition.y - position.y);
                            UnityEngine.Vector2 viewPosition = f_stage.GetViewPosition();
                            viewPosition.x += delta.x;
                            viewPosition.y -= delta.y;
                            f_lastTouchPosition.x = position.x;
                            f_lastTouchPosition.y = position.y;
                            f_stage.SetViewPosition(viewPosition);
                        }
                        break;
                    case TouchPanel.TouchStatus.Ended:
                    case TouchPanel.TouchStatus.Canceled:
                    case TouchPanel.TouchStatus.Out:
                        f_sprite.Show();
                        break;
                }
            }
            // Reached by Close or by a jump request set on an earlier frame. Both restore the
            // background and the sprite and exit the Stage task.
            if (IsButtonDecided(DebugMode.Button.Close) || f_mapJumpRequest)
            {
                Work.cameras[0].SetBackGroundColor(Convert.ToColor(0, 0, 0));
                f_sprite.Show("screen");
                if (f_stage != null)
                {
                    f_stage.Exit();
                    f_stage = null;
                }
                if (f_mapJumpRequest)
                {
                    // A jump resets play data's last map ID and closes debug mode; outside code
                    // then reads GetMapID, GetMapChipNo and GetDirection.
                    Work.playData.lastMapID = 0;
                    SetPhase(PHASE_CLOSE);
                }
                else
                {
                    SetPhase(PHASE_MENU_MAP_VIEW);
                }
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Prev))
            {
                // Prev and Next wrap over the map list and keep the list's page in step. f_mapNo
                // then differs from f_lastMapNo, so the new map loads on the next redraw.
                int no = f_mapNo;
                if (--no < 0) no = Data.GetMapInfoList().Count - 1;
                f_mapNo = no;
                f_pageNos[(int)Menu.MapView] = f_mapNo / ITEMS_PER_PAGE;
                SetPhaseTime(0);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Next))
            {
                int no = f_mapNo;
                if (++no >= Data.GetMapInfoList().Count) no = 0;
                f_mapNo = no;
                f_pageNos[(int)Menu.MapView] = f_mapNo / ITEMS_PER_PAGE;
                SetPhaseTime(0);
                return;
            }
            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                switch (buttonNo)
                {
                    case 9:
                        // Indexed by the current mode to get the next one: Full goes to Base, Base
                        // to Base_Back, Base_Back to Base_Back_Front, and Base_Back_Front back to
                        // Full.
                        MapViewMode[] mapViewModes = { MapViewMode.Base, MapViewMode.Base_Back, MapViewMode.Base_Back_Front, MapViewMode.Full };
                        f_mapViewMode = mapViewModes[(int)f_mapViewMode];
                        SetPhaseTime(0);
                        break;
                    case 0:
                        if (Work.player != null)
                        {
                            // Any pending player move is cancelled before the flag is set; the
                            // jump itself happens on the next frame in the Close block above.
                            Work.player.CancelMovePosition();
                        }
                        f_mapJumpRequest = true;
                        break;
                }
            }
        }



        private void _FaceView()
        {
            if (GetPhaseTime() == 0)
            {
                var characterInfo = Data.GetCharacterInfoBySerialNo((int)f_faceType);
                if (characterInfo != null)
                {
                    string number1 = "00" + (int)f_faceType;
                    SetPageTitle(number1.Substring(number1.Length - 2, 2) + " " + characterInfo.name);
                }
                ResetAllButtonLabel();
                SetButtonLabel(DebugMode.Button.Item9, "FEELING - " + FeelingNames[(int)f_faceFeeling]);
                EnableButton(DebugMode.Button.Item9);
                EnableButton(DebugMode.Button.Prev);
                EnableButton(DebugMode.Button.Next);
                EnableButton(DebugMode.Button.Close);

                Work.cameras[0].SetBackGroundColor(Convert.ToColor(0, 0, 0));
                f_sprite.Hide("screen");

                // The window is opened only when first created; later redraws just change its type
                // and feeling.
                if (f_faceWindow == null)
                {
                    f_faceWindow = AddTask(typeof(FaceWindow)) as FaceWindow;
                    f_faceWindow.SetPauseGroup(GetPauseGroup());
                    f_faceWindow.SetPosition(0, 0, -3600);
                    f_faceWindow.SetType(f_faceType);
                    f_faceWindow.SetFeeling(f_faceFeeling);
                    f_faceWindow.Open();
                }
                else
                {
                    f_faceWindow.SetType(f_faceType);
                    f_faceWindow.SetFeeling(f_faceFeeling);
                }
            }

            if (IsButtonDecided(DebugMode.Button.Close))
            {
                Work.cameras[0].SetBackGroundColor(Convert.ToColor(0, 0, 0));
                f_sprite.Show("screen");
                if (f_faceWindow != null)
                {
                    f_faceWindow.Exit();
                    f_faceWindow = null;
                }
                SetPhase(PHASE_MENU_FACE_VIEW);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Prev))
            {
                int type = (int)f_faceType;
                // Face types wrap over FaceWindow.Type in both directions; a type with no
                // character info keeps the previous title.
                if (--type < 0) type = (int)FaceWindow.Type.Num - 1;
                f_faceType = (FaceWindow.Type)type;
                SetPhaseTime(0);
                return;
            }
            if (IsButtonDecided(DebugMode.Button.Next))
            {
                int type = (int)f_faceType;
                if (++type >= (int)FaceWindow.Type.Num) type = 0;
                f_faceType = (FaceWindow.Type)type;
                SetPhaseTime(0);
                return;
            }
            int buttonNo = GetButtonNo();
            if (buttonNo != -1)
            {
                switch (buttonNo)
                {
                    case 9:
                        int feeling = (int)f_faceFeeling;
                        // The feeling cycles forward and wraps at FaceWindow.Feeling.Num.
                        if (++feeling >= (int)FaceWindow.Feeling.Num) feeling = 0;
                        f_faceFeeling = (FaceWindow.Feeling)feeling;
                        break;
                }
                SetPhaseTime(0);
            }
        }



        private void _ServerSave()
        {
            if (GetPhaseTime() == 0)
            {
                // 初期化処理
                ResetAllButtonLabel();
                // The first frame hides the screen part, creates a connector and, if play_data
                // exists, posts its bytes as "savedata=" plus the text from Convert.ByteToHex,
                // UTF-8 encoded, to save.php under SERVER_URL.
                f_sprite.Hide("screen");
                f_httpConnector = AddTask(typeof(HttpConnector)) as HttpConnector;
                f_httpConnector.SetPauseGroup(GetPauseGroup());

                // If there is no play_data file no request is sent, and the result dialog appears
                // as soon as the connector reports it is not connecting.
                if (File.Exists("play_data", File.DOCUMENT_DIRECTORY_NAME))
                {
                    byte[] playData = File.Read("play_data", File.DOCUMENT_DIRECTORY_NAME);
                    string postData = "savedata=" + Convert.ByteToHex(playData);
                    byte[] bytes = System.Text.Encoding.GetEncoding("utf-8").GetBytes(postData);
                    f_httpConnector.POST(SERVER_URL + "save.php", bytes, null);
                }
            }
            else
            {
                // 通信が終わった時
                if (!f_httpConnector.IsConnecting())
                {
                    if (f_okDialog == null)
                    {
                        // 結果表示
                        f_okDialog = AddTask(typeof(OKDialog)) as OKDialog;
                        // The dialog is created once, when the connection ends, and shows the
                        // server's response text inside the brackets.
                        f_okDialog.SetPauseGroup(GetPauseGroup());
                        f_okDialog.SetMessage("セーブしました！\n【" + f_httpConnector.GetDataToText() + "】");
                        f_okDialog.SetPosition(0, 0, -3600);
                        f_okDialog.Open(10);
                    }
                    // After OK, both the connector and the dialog are exited and cleared, so the
                    // next save starts with new ones.
                    if (f_okDialog.IsMenuDecided())
                    {
                        // OKが押された時の処理
                        f_httpConnector.Exit();
                        f_httpConnector = null;
                        f_okDialog.Exit();
                        f_okDialog = null;
                        SetPhase(PHASE_MENU_TOP);
                    }
                }
            }
        }



        private void _ServerLoadNoInput()
        {
            // Asks for a save number from 0 to 999999 on the shared keypad; f_loadNo starts at -1,
            // so a cancel can be told apart from a typed number.
            if (Work.numericKeypad == null)
            {
                ResetAllButtonLabel();
                f_sprite.Hide("screen");

                f_loadNo = -1;
                Work.numericKeypad = AddTask(typeof(NumericKeypad)) as NumericKeypad;
                Work.numericKeypad.SetPauseGroup(GetPauseGroup());
                Work.numericKeypad.Open(0, 999999);
            }
            else
            {
                // The same close-then-read handshake as _ValueChange. A completed entry moves on
                // to the download; a cancel returns to the top menu.
                if (Work.numericKeypad.IsInputCompleted() || Work.numericKeypad.IsInputCanceled())
                {
                    if (Work.numericKeypad.IsOpened())
                    {
                        Work.numericKeypad.Close();
                    }
                    else if (Work.numericKeypad.IsClosed())
                    {
                        if (Work.numericKeypad.IsInputCompleted())
                        {
                            f_loadNo = Work.numericKeypad.GetInputValue();
                        }
                        Work.numericKeypad.Exit();
                        Work.numericKeypad = null;
                        if (f_loadNo != -1)
                        {
                            SetPhase(PHASE_SERVER_LOAD);
                        }
                        else
                        {
                            SetPhase(PHASE_MENU_TOP);
                        }
                    }
                }
            }
        }



        private void _ServerLoad()
        {
            if (GetPhaseTime() == 0)
            {
                // 初期化処理
                f_httpConnector = AddTask(typeof(HttpConnector)) as HttpConnector;
                // Requests load.php with the typed number as its no parameter, for example no=42,
                // but only if a local play_data file already exists.
                f_httpConnector.SetPauseGroup(GetPauseGroup());
                if (File.Exists("play_data", File.DOCUMENT_DIRECTORY_NAME))
                {
                    f_httpConnector.GET(SERVER_URL + "load.php?no=" + f_loadNo, null);
                }
            }
            else
            {
                // 通信が終わった時
                if (!f_httpConnector.IsConnecting())
                {
                    if (f_okDialog == null)
                    {
                        // 結果表示
                        f_loadSuccess = false;
                        // The response is judged by its length: empty means failure, any length
                        // other than exactly 737280 is refused, and only that exact length counts
                        // as success.
                        string message = "";
                        int len = f_httpConnector.GetData().Length;
                        if (len <= 0)
                        {
                            message = "ロードに失敗しました";
                        }
                        else if (len != 737280)
                        {
                            message = "ファイルサイズが違います\nロードできませんでした";
                        }
                        else
                        {
                            f_loadSuccess = true;
                            message = "ロードしました\nタイトル画面へ戻ります。";
                        }
                        f_okDialog = AddTask(typeof(OKDialog)) as OKDialog;
                        f_okDialog.SetPauseGroup(GetPauseGroup());
                        f_okDialog.SetMessage(message);
                        f_okDialog.SetPosition(0, 0, -3600);
                        f_okDialog.Open(10);
                    }
                    if (f_okDialog.IsMenuDecided())
                    {
                        // OKが押された時の処理
                        if (f_loadSuccess)
                        {
                            // Only after the user confirms success is the response text decoded
                            // with Convert.HexToByte and written over play_data.
                            byte[] data = Convert.HexToByte(f_httpConnector.GetDataToText());
                            File.Write("play_data", File.DOCUMENT_DIRECTORY_NAME, data);
                        }
                        f_httpConnector.Exit();
                        f_httpConnector = null;
                        f_okDialog.Exit();
                        f_okDialog = null;
                        if (f_loadSuccess)
                        {
                            // セーブデータの読み直しのため再起動する
                            Work.rebootRequest = true;
                            // A reboot is requested and debug mode closes; a failed load just
                            // returns to the top menu without touching the file.
                            SetPhase(PHASE_CLOSE);
                        }
                        else
                        {
                            SetPhase(PHASE_MENU_TOP);
                        }
                    }
                }
            }
        }



        /// <summary>
        /// 閉じる
        /// </summary>
        private void _Close()
        {
            // Runs over two frames, mirroring _Open. The first resumes groups, shows the overlay,
            // hides the menu and restores cameras and layers; the second resumes group A and goes
            // idle.
            if (GetPhaseTime() == 0)
            {
                // ポーズ状態を戻す
                for (int i = 0; i < f_paused.Length; i++) if (!f_paused[i]) Pause((PauseGroup)i, false);

                // Groups that were already paused when debug mode opened stay paused, because only
                // those recorded as running are resumed.
                if (Work.debugScreen != null) Work.debugScreen.Show();
                f_sprite.Hide();

                // 再生状態初期化
                Work.cameras[0].SetBackGroundColor(Convert.ToColor(0, 0, 0));
                // Cameras 0, 1 and 4 get their normal far clip plane back, and the UI layer
                // returns to Define.LAYER_UI.
                Work.cameras[0].SetFarClipPlane(Define.Z_FAR);
                Work.cameras[1].SetFarClipPlane(Define.Z_FAR);
                Work.cameras[4].SetFarClipPlane(Define.Z_FAR);
                Work.layerUI = Define.LAYER_UI;
            }
            if (GetPhaseTime() == 1)
            {
                // Group A is resumed on the second frame whatever its recorded state.
                Pause(PauseGroup.A, false);
                // Message speed and text resolution changed in CONFIG are pushed into the running
                // game here.
                if (Work.game != null)
                {
                    Work.game.UpdateMessageSpeed();
                    Work.game.UpdateTextResolution();
                }
                SetPhase(PHASE_IDLE);
            }
        }



        /// <summary>
        /// 指定したメニューのボタンが押されたかを返します
        /// </summary>
        private bool IsButtonDecided(DebugMode.Button button)
        {
            // A button counts only when its status is Decided; any other status reads as not
            // pressed.
            return f_sprite.GetButtonStatus(ButtonNames[(int)button]) == MenuSprite.ButtonStatus.Decided;
        }



        /// <summary>
        /// 現在のページタイトルをセット
        /// </summary>
        private void SetPageTitle(string pageTitle)
        {
            // The title text object is separate from the ten item labels, so ResetAllButtonLabel
            // does not clear it.
            f_sprite.SetText(pageTitle, "text_title");
        }



        /// <summary>
        /// ボタンのラベルをセットし有効にする
        /// </summary>
        private void SetButtonLabel(DebugMode.Button button, string label, BaseColor baseColor = 0)
        {
            // Only sets the text and the tint of the button's color part; it does not enable the
            // button, so callers that want it active call EnableButton as well.
            f_sprite.SetText(label, TextNames[(int)button], null);
            f_sprite.SetColor(BaseColors[(int)baseColor], "color", ButtonNames[(int)button]);
        }



        /// <summary>
        /// ボタンを有効にして表示
        /// </summary>
        private void EnableButton(DebugMode.Button button)
        {
            // Enabling also shows the button, so an enabled button is always visible.
            f_sprite.EnableButton(ButtonNames[(int)button], null);
            f_sprite.Show(ButtonNames[(int)button], null);
        }



        /// <summary>
        /// ボタンを無効にして非表示
        /// </summary>
        private void DisableButton(DebugMode.Button button)
        {
            // Disabling also hides the button, so an unused slot is neither visible nor pressable.
            f_sprite.DisableButton(ButtonNames[(int)button], null);
            f_sprite.Hide(ButtonNames[(int)button], null);
        }



        /// <summary>
        /// 終了待ちか
        /// </summary>
        public bool IsActive()
        {
            // The same test as IsOpen: true in every phase but idle.
            return GetPhase() != PHASE_IDLE;
        }



        /// <summary>
        /// 全ボタンのラベルを一旦消去して無効にする
        /// </summary>
        private void ResetAllButtonLabel()
        {
            // Each page setup starts from this blank state and enables only the buttons it fills,
            // so slots a page leaves out can never be pressed.
            SetButtonLabel(DebugMode.Button.Item0, "");
            SetButtonLabel(DebugMode.Button.Item1, "");
            SetButtonLabel(DebugMode.Button.Item2, "");
            SetButtonLabel(DebugMode.Button.Item3, "");
            SetButtonLabel(DebugMode.Button.Item4, "");
            SetButtonLabel(DebugMode.Button.Item5, "");
            SetButtonLabel(DebugMode.Button.Item6, "");
            SetButtonLabel(DebugMode.Button.Item7, "");
            SetButtonLabel(DebugMode.Button.Item8, "");
            SetButtonLabel(DebugMode.Button.Item9, "");
            DisableButton(DebugMode.Button.Item0);
            DisableButton(DebugMode.Button.Item1);
            DisableButton(DebugMode.Button.Item2);
            DisableButton(DebugMode.Button.Item3);
            DisableButton(DebugMode.Button.Item4);
            DisableButton(DebugMode.Button.Item5);
            DisableButton(DebugMode.Button.Item6);
            DisableButton(DebugMode.Button.Item7);
            DisableButton(DebugMode.Button.Item8);
            DisableButton(DebugMode.Button.Item9);
            DisableButton(DebugMode.Button.Prev);
            DisableButton(DebugMode.Button.Next);
            DisableButton(DebugMode.Button.Close);
        }



        /// <summary>
        /// いずれかのボタンが押されたらボタン番号を返す(未決定の場合は-１)
        /// </summary>
        private int GetButtonNo()
        {
            // All ten item buttons are checked. If more than one is decided in the same frame, the
            // highest index wins because later checks overwrite the result.
            int buttonNo = -1;
            if (IsButtonDecided(DebugMode.Button.Item0)) buttonNo = 0;
            if (IsButtonDecided(DebugMode.Button.Item1)) buttonNo = 1;
            if (IsButtonDecided(DebugMode.Button.Item2)) buttonNo = 2;
            if (IsButtonDecided(DebugMode.Button.Item3)) buttonNo = 3;
            if (IsButtonDecided(DebugMode.Button.Item4)) buttonNo = 4;
            if (IsButtonDecided(DebugMode.Button.Item5)) buttonNo = 5;
            if (IsButtonDecided(DebugMode.Button.Item6)) buttonNo = 6;
            if (IsButtonDecided(DebugMode.Button.Item7)) buttonNo = 7;
            if (IsButtonDecided(DebugMode.Button.Item8)) buttonNo = 8;
            if (IsButtonDecided(DebugMode.Button.Item9)) buttonNo = 9;
            return buttonNo;
        }



        /// <summary>
        /// True from a JUMP press until the next map view redraw or a call to CancelMapJumpRequest.
        /// </summary>
        public bool IsMapJumpRequest()
        {
            return f_mapJumpRequest;
        }



        public void CancelMapJumpRequest()
        {
            f_mapJumpRequest = false;
        }



        public int GetMapID()
        {
            // Converts the stored list position to the map's ID.
            return Data.GetMapInfoBySerialNo(f_mapNo).ID;
        }



        public int GetMapChipNo()
        {
            // The move-event chip found by the last map view search.
            return f_mapChipNo;
        }



        public Direction GetDirection()
        {
            // Holds whatever the last character or enemy view choice or map view search left in
            // f_direction.
            return f_direction;
        }



        /// <summary>
        /// デバッグモードを起動している途中か？
        /// </summary>
        public bool IsOpening()
        {
            // True only during the two setup frames of _Open.
            return GetPhase() == PHASE_OPEN;
        }



        /// <summary>
        /// デバッグモードが起動している過程が終わっているか？
        /// </summary>
        public bool IsOpened()
        {
            // True for any phase from 2 to 98, which covers every menu, view, keypad and server
            // phase, but not opening, closing or idle.
            return GetPhase() >= PHASE_MENU_TOP && GetPhase() < PHASE_CLOSE;
        }



        /// <summary>
        /// デバッグモードを終了中か？
        /// </summary>
        public bool IsClosing()
        {
            // True only during the two frames of _Close.
            return GetPhase() == PHASE_CLOSE;
        }



        /// <summary>
        /// デバッグモードが終了中の場合、終了済かどうか
        /// </summary>
        public bool IsClosed()
        {
            // True once _Close has returned to idle, and also before debug mode is first opened.
            return GetPhase() == PHASE_IDLE;
        }

        /// <summary>
        /// Close gets the cancel sound; Prev, Next and all ten items get the decision sound.
        /// </summary>
        private void SetButtonSound()
        {
            f_sprite.SetButtonSound("Sounds/se_cancel", MenuSprite.ButtonStatus.Decided, "button_close");
            f_sprite.SetButtonSound("Sounds/se_decision", MenuSprite.ButtonStatus.Decided, "button_next");
            f_sprite.SetButtonSound("Sounds/se_decision", MenuSprite.ButtonStatus.Decided, "button_prev");
            f_sprite.SetButtonSound("Sounds/se_decision", MenuSprite.ButtonStatus.Decided, "button_0");
            f_sprite.SetButtonSound("Sounds/se_decision", MenuSprite.ButtonStatus.Decided, "button_1");
            f_sprite.SetButtonSound("Sounds/se_decision", MenuSprite.ButtonStatus.Decided, "button_2");
            f_sprite.SetButtonSound("Sounds/se_decision", MenuSprite.ButtonStatus.Decided, "button_3");
            f_sprite.SetButtonSound("Sounds/se_decision", MenuSprite.ButtonStatus.Decided, "button_4");
            f_sprite.SetButtonSound("Sounds/se_decision", MenuSprite.ButtonStatus.Decided, "button_5");
            f_sprite.SetButtonSound("Sounds/se_decision", MenuSprite.ButtonStatus.Decided, "button_6");
            f_sprite.SetButtonSound("Sounds/se_decision", MenuSprite.ButtonStatus.Decided, "button_7");
            f_sprite.SetButtonSound("Sounds/se_decision", MenuSprite.ButtonStatus.Decided, "button_8");
            f_sprite.SetButtonSound("Sounds/se_decision", MenuSprite.ButtonStatus.Decided, "button_9");
        }



        /// <summary>
        /// サウンドテストの時の決定ボタンの音設定
        /// </summary>
        private void SetButtonSoundForSoundTest()
        {
            // Item buttons get no sound so that a preview is the only thing heard; Close, Prev and
            // Next keep their sounds. SetButtonSound restores the rest when the sound test closes.
            f_sprite.SetButtonSound("Sounds/se_cancel", MenuSprite.ButtonStatus.Decided, "button_close");
            f_sprite.SetButtonSound("Sounds/se_decision", MenuSprite.ButtonStatus.Decided, "button_next");
            f_sprite.SetButtonSound("Sounds/se_decision", MenuSprite.ButtonStatus.Decided, "button_prev");
            f_sprite.SetButtonSound(null, MenuSprite.ButtonStatus.Decided, "button_0");
            f_sprite.SetButtonSound(null, MenuSprite.ButtonStatus.Decided, "button_1");
            f_sprite.SetButtonSound(null, MenuSprite.ButtonStatus.Decided, "button_2");
            f_sprite.SetButtonSound(null, MenuSprite.ButtonStatus.Decided, "button_3");
            f_sprite.SetButtonSound(null, MenuSprite.ButtonStatus.Decided, "button_4");
            f_sprite.SetButtonSound(null, MenuSprite.ButtonStatus.Decided, "button_5");
            f_sprite.SetButtonSound(null, MenuSprite.ButtonStatus.Decided, "button_6");
            f_sprite.SetButtonSound(null, MenuSprite.ButtonStatus.Decided, "button_7");
            f_sprite.SetButtonSound(null, MenuSprite.ButtonStatus.Decided, "button_8");
            f_sprite.SetButtonSound(null, MenuSprite.ButtonStatus.Decided, "button_9");
        }



        private void ContainValidStoryEventInfo()
        {
            // Clears first so the list is rebuilt from scratch, then keeps only events marked
            // debugPlayable, in data order.
            f_storyEventInfoList.Clear();
            var storyEventInfoList = Data.GetStoryEventInfoList();
            foreach (var storyEventInfo in storyEventInfoList)
            {
                if (storyEventInfo.debugPlayable)
                {
                    f_storyEventInfoList.Add(storyEventInfo);
                }
            }
        }



        private void ContainValidItemInfo()
        {
            // Keeps only items marked visibleInDebugMode, then sorts them in ascending order of
            // sortNoForDebugMode.
            f_itemInfoList.Clear();
            var itemInfoList = Data.GetItemInfoList();
            foreach (var itemInfo in itemInfoList)
            {
                if (itemInfo.visibleInDebugMode)
                {
                    f_itemInfoList.Add(itemInfo);
                }
            }
            // Subtraction gives the order: 3 against 7 gives -4, so the 3 comes first. List.Sort
            // is not stable, so items with equal sort numbers may come out in any order.
            f_itemInfoList.Sort(delegate(ItemInfo a, ItemInfo b) { return a.sortNoForDebugMode - b.sortNoForDebugMode; });
        }



        /// <summary>
        /// A linear search of the filtered list by item serial number. It returns 0 when nothing
        /// matches, so an empty or hidden item type opens item select on its first page.
        /// </summary>
        private int GetItemInfoListNo(int itemType)
        {
            int count = f_itemInfoList.Count;
            for (int i = 0; i < count; i++)
            {
                if (f_itemInfoList[i].serialNo == itemType) return i;
            }
            return 0;
        }



        /// <summary>
        /// Falls back to the default when the variable is unset or empty, and adds a trailing slash
        /// when it is missing, so a value ending in "bk" becomes "bk/" and "save.php" can be
        /// appended directly.
        /// </summary>
        private static string GetServerUrl(string variable, string defaultUrl)
        {
            string url = System.Environment.GetEnvironmentVariable(variable);
            if (string.IsNullOrEmpty(url))
            {
                url = defaultUrl;
            }
            return url.EndsWith("/") ? url : url + "/";
        }
    }
}
