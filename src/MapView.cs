/*
 * Runs the area map screen: a menu sprite holding four area tables of map buttons, and a map
 * sprite showing the selected floor. OnUpdate drives a phase machine from resource loading through
 * a fade-in, menu selection, ten-tick page or map transitions and a fade-out that ends with Exit;
 * once open it also blinks the player's current map every ten phase ticks. In browse mode (item
 * type 0) the page and map are restored from and saved back to the play data, and the cursor
 * starts on the current map. SetItemType switches to showing one map item, locking navigation and
 * skipping the save; it must be called after OnAwake, which overwrites page and map, and before
 * loading finishes.
 */
using UnityEngine;

namespace Evlelia {
    public class MapView : Task {
        // フェーズ
        private const int PHASE_RESOURCE_LOAD = 0;
        private const int PHASE_OPEN = 1;
        private const int PHASE_MENU_SELECT = 2;
        private const int PHASE_PAGE_CHANGE = 4;
        private const int PHASE_MAP_CHANGE = 5;
        private const int PHASE_CLOSE = 6;

        // スプライト
        private const int SPRITE_MENU = 0;      // メニュー
        private const int SPRITE_MAP = 1;       // マップ
        private const int SPRITE_NUM = 2;       // 数
        /// <summary>
        /// SPRITE_MENU holds the tables and buttons, SPRITE_MAP the floor map; each index also
        /// serves as that sprite's depth.
        /// </summary>
        private MenuSprite[] f_sprites;

        // メニュー
        public enum Menu {
            None = -1,

            /// <summary>
            /// Order must match ButtonNames, since _MenuSelect turns a button index straight into a
            /// Menu value, and Map_00 to Map_10 must stay contiguous because the map is found by
            /// subtracting Map_00.
            /// </summary>
            Close,
            Prev,
            Next,
            Map_00,
            Map_01,
            Map_02,
            Map_03,
            Map_04,
            Map_05,
            Map_06,
            Map_07,
            Map_08,
            Map_09,
            Map_10,

            Num,
        }
        private Menu f_selectedMenu = Menu.None;
        private static string[] ButtonNames = new string[] {
            "button_close",
            "button_prev",
            "button_next",
            "button_map_00",
            "button_map_01",
            "button_map_02",
            "button_map_03",
            "button_map_04",
            "button_map_05",
            "button_map_06",
            "button_map_07",
            "button_map_08",
            "button_map_09",
            "button_map_10",
        };

        // ページ
        public enum Page {
            None = -1,

            /// <summary>
            /// Order must match PageNames, and the page index is also used as the area serial
            /// number in UpdatePage.
            /// </summary>
            Area_1,     // 洋館
            Area_2,     // 中庭
            Area_3,     // 門番小屋
            Area_4,     // 地下研究所

            Num,
        }
        private Page f_currentPage;

        private static string[] PageNames = new string[] {
            "table_1",
            "table_2",
            "table_3",
            "table_4",
        };

        // マップ
        public enum Map {
            None = -1,

            /// <summary>
            /// Order indexes MapItemTypes, MapButtonNames, MapHadNames and MapPrefabNames, which
            /// all hold eleven entries, and the map-had flags run from FLAG_MAP_00_HAD in the same
            /// order.
            /// </summary>
            Mansion_B1,     // 洋館
            Mansion_1F, 
            Mansion_2F, 

            Courtyard_B1,   // 中庭
            Courtyard_1F, 

            GuardHouse_B1,  // 門番小屋
            GuardHouse_1F, 

            Laboratory_B1,  // 地下研究所
            Laboratory_B2, 
            Laboratory_B3, 
            Laboratory_B4, 

            Num,
        }
        private Map f_selectedMap = Map.None;
        /// <summary>
        /// The selection when loading finished; UpdateMap shows the current-location name only
        /// while the selection still equals it.
        /// </summary>
        private Map f_initMap = Map.None;
        private static int[] MapItemTypes = new int[] {
            Define.ITEM_TYPE_MAP_00, 
            Define.ITEM_TYPE_MAP_01, 
            Define.ITEM_TYPE_MAP_02, 
            Define.ITEM_TYPE_MAP_03, 
            Define.ITEM_TYPE_MAP_04, 
            Define.ITEM_TYPE_MAP_05, 
            Define.ITEM_TYPE_MAP_06, 
            Define.ITEM_TYPE_MAP_07, 
            Define.ITEM_TYPE_MAP_08, 
            Define.ITEM_TYPE_MAP_09, 
            Define.ITEM_TYPE_MAP_10, 
        };
        private static string[] MapButtonNames = new string[] {
            "button_map_00",
            "button_map_01",
            "button_map_02",
            "button_map_03",
            "button_map_04",
            "button_map_05",
            "button_map_06",
            "button_map_07",
            "button_map_08",
            "button_map_09",
            "button_map_10",
        };
        private static string[] MapHadNames = new string[] {
            "00_obtain",
            "01_obtain",
            "02_obtain",
            "03_obtain",
            "04_obtain",
            "05_obtain",
            "06_obtain",
            "07_obtain",
            "08_obtain",
            "09_obtain",
            "10_obtain",
        };
        /// <summary>
        /// Besides the floor art, each prefab is searched in _ResourceLoad for a part named after
        /// the current map ID to find which floor the player is on.
        /// </summary>
        private static string[] MapPrefabNames = new string[] {
            "MenuPrefabs/Subs/sub_map_mansion_b1",
            "MenuPrefabs/Subs/sub_map_mansion_1f",
            "MenuPrefabs/Subs/sub_map_mansion_2f",
            "MenuPrefabs/Subs/sub_map_courtyard_b1",
            "MenuPrefabs/Subs/sub_map_courtyard_1f",
            "MenuPrefabs/Subs/sub_map_guardhouse_b1",
            "MenuPrefabs/Subs/sub_map_guardhouse_1f",
            "MenuPrefabs/Subs/sub_map_laboratory_b1",
            "MenuPrefabs/Subs/sub_map_laboratory_b2",
            "MenuPrefabs/Subs/sub_map_laboratory_b3",
            "MenuPrefabs/Subs/sub_map_laboratory_b4",
        };
        // ページの移動距離
        private Vector3[] f_pagePositions = new Vector3[(int)Page.Num];

        // ページ訪問フラグ
        private bool[] f_pageVieweds = new bool[(int)Page.Num];
        // マップ訪問フラグ
        private bool[] f_mapVieweds = new bool[(int)Map.Num];

        // 要素拡散エリアの管理テーブル
        private static int[] AttachmentAreaInfos = new int[] {
            200470, 110560,
            200880, 170882,
        };

        // アイテムタイプ
        private int f_itemType;

        /// <summary>
        /// base.OnAwake is not called; the saved page and map are restored here, so SetItemType has
        /// to come after this to take effect.
        /// </summary>
        public override void OnAwake() {
            SetName("MapView");
            SetPauseGroup(PauseGroup.E);
            CreateSprite();

            f_currentPage = Work.playData.currentPageOnMapView;
            f_selectedMap = Work.playData.selectedMapOnMapView;
        }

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
            case PHASE_PAGE_CHANGE:
                _PageChange();
                break;
            case PHASE_MAP_CHANGE:
                _MapChange();
                break;
            case PHASE_CLOSE:
                _Close();
                break;
            }
            // ページとマップの点滅表示処理
            if (GetPhase() >= PHASE_OPEN) {
                // Blinking runs in every phase after loading, including the page, map and close
                // transitions.
                UpdateArea();
            }
        }

        public override void OnDestroy() {
            // Page and map are saved only in browse mode, so viewing a map item leaves the saved
            // position untouched.
            if (f_itemType == 0) {
                Work.playData.currentPageOnMapView = f_currentPage;
                Work.playData.selectedMapOnMapView = f_selectedMap;
            }
            DeleteSprite();
        }

        /// <summary>
        /// スプライトを生成する
        /// </summary>
        protected void CreateSprite() {
            // Sprites are allocated once and start hidden; the positions and depths below are
            // reapplied on every call, with the map sprite 10 units higher.
            if (f_sprites == null) {
                f_sprites = new MenuSprite[SPRITE_NUM];
                
                for (int i = 0; i < SPRITE_NUM; i++) {
                    f_sprites[i] = graphic.AddMenuSprite(typeof(MenuSprite));
                    f_sprites[i].SetName("MapView_sprite_" + i);
                    f_sprites[i].SetRenderTarget(Define.LAYER_UI, true);
                    f_sprites[i].SetTextFilterMode(MenuSprite.TextFilterMode.Point);
                    f_sprites[i].SetPosition(0, 0, Define.Z_SUB);
                    f_sprites[i].Hide();
                }
            }
            f_sprites[SPRITE_MENU].SetPosition(0, 0, Define.Z_SUB);
            f_sprites[SPRITE_MENU].SetDepth(SPRITE_MENU, false);

            f_sprites[SPRITE_MAP].SetPosition(0, 10, Define.Z_SUB);
            f_sprites[SPRITE_MAP].SetDepth(SPRITE_MAP, false);
        }

        /// <summary>
        /// スプライトを破棄する
        /// </summary>
        protected void DeleteSprite() {
            // The null check makes a second call do nothing.
            if (f_sprites != null) {
                for (int i = 0; i < SPRITE_NUM; i++) {
                    graphic.RemoveSprite(f_sprites[i]);
                    f_sprites[i] = null;
                }
                f_sprites = null;
            }
        }

        /// <summary>
        /// リソースが読み込まれるまでメッセージだけ表示しない
        /// </summary>
        private void _ResourceLoad() {
            // Loads are queued on the first tick only; later ticks wait until the loader is idle
            // before building anything.
            if (GetPhaseTime() == 0) {
                resourceLoader.LoadRsPrefab("MenuPrefabs/Subs/sub_map");
                resourceLoader.LoadRsPrefab(MapPrefabNames);
            }
            else if (!resourceLoader.IsLoading()) {
                // 訪問フラグを更新
                CreateMapViewed();


                // リソースビュー構築
                f_sprites[SPRITE_MENU].SetData("MenuPrefabs/Subs/sub_map");
                f_sprites[SPRITE_MENU].PlayAnimation("wait", true);
                // The base part is stretched to the screen size times the display scale.
                f_sprites[SPRITE_MENU].SetScale(Screen.width * display.GetScreenScale(), Screen.height * display.GetScreenScale(), 1, "base");
                // Table positions are captured before any page shift, so UpdatePage always offsets
                // from these originals.
                for (int i = 0; i < (int)Page.Num; i++) {
                    f_pagePositions[i] = f_sprites[SPRITE_MENU].GetPosition(PageNames[i]);
                }

                // 獲得ボタン作成
                for (int i = 0; i < (int)Map.Num; i++) {
                    // An obtained map shows its button with the obtained icon, a visited but
                    // unobtained one a plain button, and any other is hidden.
                    if (Work.playData.IsFlagSet(Define.FLAG_MAP_00_HAD + i)) {
                        f_sprites[SPRITE_MENU].SetSprite(MapHadNames[i], "item", MapButtonNames[i]);
                        f_sprites[SPRITE_MENU].Show(MapButtonNames[i]);
                    }
                    else if (f_mapVieweds[i]) {
                        f_sprites[SPRITE_MENU].Show(MapButtonNames[i]);
                    }
                    else {
                        f_sprites[SPRITE_MENU].Hide(MapButtonNames[i]);
                    }
                }

                // 地図が０の選択済みフラグがものすごい逆の意味なので、ここで一般化し地図だけ表示されてる状態の対策をする
                if (f_itemType == 0) {
                    // In browse mode each floor prefab is loaded in turn and the first one
                    // containing a part named after the current map ID becomes the selection; if
                    // none matches, the restored selection stays. The map sprite is left holding
                    // the last prefab tried, which UpdateMap replaces.
                    for(int i=0; i<MapPrefabNames.Length; i++)
                    {
                        f_sprites[SPRITE_MAP].SetData(MapPrefabNames[i]);
                        if (f_sprites[SPRITE_MAP].HaveParts(""+Work.playData.currentMapID)) {
                          f_selectedMap = (Map)i;
                          break;
                        }
                    }
                }
                f_initMap = f_selectedMap;  // 初期カーソル位置合わせるため

                for (int i = 0; i < (int)Page.Num; i++) {
                    // The page is the first table containing the selected map's button; with no
                    // match the earlier page is kept.
                    if (f_sprites[SPRITE_MENU].HaveParts(MapButtonNames[(int)f_selectedMap], PageNames[i])) {
                        f_currentPage = (Page)i;
                      break;
                    }
                }

                // Called with the default run time of 0 to lay out the screen before the fade-in
                // in _Open.
                UpdatePage();
                UpdateMap();
                SetPhase(PHASE_OPEN);
            }
        }
        
        /// <summary>
        /// 開く
        /// </summary>
        private void _Open() {
            if (GetPhaseTime() == 0) {
                f_sprites[SPRITE_MENU].Show();
                // FadeIn and the later IsPlaying check share Work.transition, so menu input starts
                // only once the fade has finished.
                Work.transition.FadeIn(5);
            }
            else if (!Work.transition.IsPlaying()) {
                SetPhase(PHASE_MENU_SELECT);
            }
        }
        
        /// <summary>
        /// メニュー選択
        /// </summary>
        private void _MenuSelect() {
            // The selection is cleared every tick; buttons are scanned in ButtonNames order and
            // the first Decided one wins, then the joypad B button overrides any of them with
            // Close.
            f_selectedMenu = Menu.None;
            for (int i = 0; i < (int)Menu.Num; i++) {
                if (f_sprites[SPRITE_MENU].GetButtonStatus(ButtonNames[i]) == MenuSprite.ButtonStatus.Decided) {
                    f_selectedMenu = (Menu)i;
                    break;
                }
            }
            if (input.joypad.IsButtonDown(Joypad.Button.B)) {
                f_selectedMenu = Menu.Close;
            }
            
            if (f_selectedMenu != Menu.None) {
                switch (f_selectedMenu) {
                case Menu.Close:
                    sound.effect.Play(Define.SE_CANCEL);
                    SetPhase(PHASE_CLOSE);
                    break;
                case Menu.Next:
                    sound.effect.Play(Define.SE_PAGE);
                    // Next and Prev clamp to the last and first page, but still play the page
                    // sound and run the page transition when already at an end.
                    int next = (int)f_currentPage;
                    if (next<(int)Page.Num-1) next++;
                    f_currentPage = (Page)next;
                    SetPhase(PHASE_PAGE_CHANGE);
                    break;
                case Menu.Prev:
                    sound.effect.Play(Define.SE_PAGE);
                    int prev = (int)f_currentPage;
                    if (prev>0) prev--;
                    f_currentPage = (Page)prev;
                    SetPhase(PHASE_PAGE_CHANGE);
                    break;
                
                case Menu.Map_00:
                case Menu.Map_01:
                case Menu.Map_02:
                case Menu.Map_03:
                case Menu.Map_04:
                case Menu.Map_05:
                case Menu.Map_06:
                case Menu.Map_07:
                case Menu.Map_08:
                case Menu.Map_09:
                case Menu.Map_10:
                    sound.effect.Play(Define.SE_DECISION);

                    // Menu to map is an offset: Map_03 is 6 - 3 = 3, which is Courtyard_B1. The
                    // page is not changed here.
                    f_selectedMap = (Map)((int)f_selectedMenu - (int)Menu.Map_00);
                    SetPhase(PHASE_MAP_CHANGE);
                    break;

                }
            }
        }

        /// <summary>
        /// ページ変更
        /// </summary>
        private void _PageChange() {
            // The move starts at tick 0 and input resumes at tick 10, matching the 10 passed to
            // UpdatePage; menu input is not read in between.
            if (GetPhaseTime() == 0) {
                UpdatePage(10);
            }
            if (GetPhaseTime() == 10) {
                SetPhase(PHASE_MENU_SELECT);
            }
        }
        
        /// <summary>
        /// マップ変更
        /// </summary>
        private void _MapChange() {
            if (GetPhaseTime() == 0) {
                // Same ten-tick wait as a page change, here covering the map scale-in.
                UpdateMap(10);
            }
            if (GetPhaseTime() == 10) {
                SetPhase(PHASE_MENU_SELECT);
            }
        }

        /// <summary>
        /// 閉じる
        /// </summary>
        private void _Close() {
            if (GetPhaseTime() == 0) {
                // Exit is called only after the fade-out has stopped playing.
                Work.transition.FadeOut(5);
            }
            else if (!Work.transition.IsPlaying()) {
                Exit();
            }
        }

        /// <summary>
        /// 現在ページの表示
        /// </summary>
        /// <param name="runTime">カーソル更新にかける時間</param>
        private void UpdatePage(int runTime = 0) {
            // Every table moves left by 160 units per page from its captured origin; page Area_3
            // (index 2) shifts all of them by 320.
            int addPos = ((int)f_currentPage) * 160;

            // テーブル移動
            for (int i = 0; i < (int)Page.Num; i++) {
                f_sprites[SPRITE_MENU].MovePosition(f_pagePositions[i].x - addPos, f_pagePositions[i].y, f_pagePositions[i].z,
                    runTime, Mathf.InterpolationMode.Spring, Mathf.InterpolationLoopType.None, 0, PageNames[i]);
            }

            // エリア名表示
            AreaInfo areaInfo = Data.GetAreaInfoBySerialNo((int)f_currentPage);
            // The page index doubles as the area serial number for the title.
            f_sprites[SPRITE_MENU].SetText(areaInfo.name, "text_message");

            // ページ移動ボタン表示
            f_sprites[SPRITE_MENU].Show("button_prev");
            f_sprites[SPRITE_MENU].Show("button_next");
            // Both arrows are shown first and then hidden by each rule: no Prev on the first page,
            // no Next on the last, neither in item mode, and no Next while the following page has
            // no entered map. For example, on page 0 with page 1 unvisited both arrows are hidden.
            if ((int)f_currentPage == 0 || f_itemType != 0) {                   // 一番左は戻れない
                f_sprites[SPRITE_MENU].Hide("button_prev");
            }
            if (f_currentPage == Page.Area_4 || f_itemType != 0) {              // 一番右は進めない
                f_sprites[SPRITE_MENU].Hide("button_next");
            }
            if ((int)f_currentPage < (int)Page.Num - 1 && !f_pageVieweds[(int)f_currentPage + 1]) {   // 次ページ未訪問なら進めない
                f_sprites[SPRITE_MENU].Hide("button_next");
            }
        }
        
        /// <summary>
        /// 選択マップの表示
        /// </summary>
        /// <param name="runTime">カーソル更新にかける時間</param>
        private void UpdateMap(int runTime = 0) {
            // マップ名表示
            if (f_itemType == 0 && f_initMap == f_selectedMap) {
                // Text 3010 is shown only in browse mode while the cursor is still on the initial
                // map; its <MAP_NAME> comes from the current map ID, not the selected map.
                MapInfo mapInfo = Data.GetMapInfo(Work.playData.currentMapID);
                string text = Data.GetText(3010);
                text = text.Replace("<MAP_NAME>", mapInfo.name);
                f_sprites[SPRITE_MENU].SetText(text, "text_name");
            } else {
                f_sprites[SPRITE_MENU].SetText(string.Empty, "text_name");
            }

            // マップ選択ボタンの選択状態
            for (int i = 0; i < (int)Map.Num; i++) {
                // The selected map's button is disabled so it cannot be picked again, and in item
                // mode every button is disabled.
                if (i == (int)f_selectedMap || f_itemType != 0) {
                    f_sprites[SPRITE_MENU].DisableButton(MapButtonNames[i]);
                }
                else {
                    f_sprites[SPRITE_MENU].EnableButton(MapButtonNames[i]);
                }
            }

            // カーソルの表示
            for (int i = 0; i < (int)Page.Num; i++) {
                // Every table's cursor is hidden, then only the current page's cursor is moved
                // onto the selected button and shown.
                f_sprites[SPRITE_MENU].Hide("cursor", PageNames[i]);
            }
            Vector3 pos = f_sprites[SPRITE_MENU].GetPosition(MapButtonNames[(int)f_selectedMap]);
            f_sprites[SPRITE_MENU].SetPosition(pos, "cursor", PageNames[(int)f_currentPage]);
            f_sprites[SPRITE_MENU].Show("cursor", PageNames[(int)f_currentPage]);

            // 地図表示
            f_sprites[SPRITE_MAP].SetData(MapPrefabNames[(int)f_selectedMap]);
            // The floor map is reloaded and grows from zero scale to full over runTime on an
            // InOutCubic curve.
            f_sprites[SPRITE_MAP].SetScale(0, 0, 0);
            f_sprites[SPRITE_MAP].MoveScale(1, 1, 1, runTime, Mathf.InterpolationMode.InOutCubic);
            f_sprites[SPRITE_MAP].Show();
            
            // The floor art part is visible only once this floor's map item is obtained, while the
            // room parts below depend on entered flags.
            if (Work.playData.IsFlagSet(Define.FLAG_MAP_00_HAD + (int)f_selectedMap)) {
                f_sprites[SPRITE_MAP].Show("map");
            }
            else {
                f_sprites[SPRITE_MAP].Hide("map");
            }
            
            // 各マップの表示
            var mapInfoList = Data.GetMapInfoList();
            foreach (MapInfo mapInfo in mapInfoList) {
                // Each map part is named by its ID; an entered map shows that part and lets its
                // attachment area follow its own flag, otherwise both are hidden.
                if (Work.playData.IsFlagSet(Define.FLAG_MAP_ENTERED_START + mapInfo.serialNo)) {
                    f_sprites[SPRITE_MAP].Show(string.Empty + mapInfo.ID);
                    ShowAttachmentArea(mapInfo.ID);
                }
                else {
                    f_sprites[SPRITE_MAP].Hide(string.Empty + mapInfo.ID);
                    HideAttachmentArea(mapInfo.ID);
                }
            }
        }

        /// <summary>
        /// 点滅表示処理
        /// </summary>
        private void UpdateArea() {
            // Runs on phase ticks that are multiples of 10, while alive time sets the blink state:
            // when alive time / 10 is even the _r sprite and red area are used, when odd the plain
            // sprite and green. For example alive time 40 gives 4, even, so red.
            if (GetPhaseTime() % 10 == 0) {
                string mapID = string.Empty + Work.playData.currentMapID;

                if (GetAliveTime() / 10 % 2 == 0) {
                    f_sprites[SPRITE_MAP].SetSprite(mapID + "_r", mapID);
                    // The current map's part is shown on each blink step even if its entered flag
                    // is not set.
                    f_sprites[SPRITE_MAP].Show(mapID);
                    SetColorOfAttachmentArea(Work.playData.currentMapID, Color.red);
                }
                else {
                    f_sprites[SPRITE_MAP].SetSprite(mapID, mapID);
                    f_sprites[SPRITE_MAP].Show(mapID);
                    SetColorOfAttachmentArea(Work.playData.currentMapID, Color.green);
                }
            }
        }

        // 選んだアイテムを設定する
        public void SetItemType(int itemType) {
            // The item type is also the mode switch: any nonzero value locks navigation and
            // disables saving in OnDestroy.
            f_itemType = itemType;

            // アイテムを元に表示すべきマップを設定する
            for (int i = 0; i < MapItemTypes.Length; i++) {
                // A matching map item selects its floor and marks it visited so its button is
                // shown; a non-map item leaves the restored selection in place.
                if (MapItemTypes[i] == itemType) {
                    f_selectedMap = (Map)i;
                    f_mapVieweds[i] = true;
                    break;
                }
            }

            // The page follows from the map's area group, which gives Page.None if the selection
            // is Map.None.
            f_currentPage = GetPageOfMap(f_selectedMap);
        }

        // ページ判定
        private Page GetPageOfMap(Map map) {
            // Maps are grouped by area in enum order: three mansion floors, two courtyard, two
            // guard house and four laboratory floors.
            switch (map) {
                case Map.Mansion_B1:
                case Map.Mansion_1F:
                case Map.Mansion_2F:
                    return Page.Area_1;
                case Map.Courtyard_B1:
                case Map.Courtyard_1F:
                    return Page.Area_2;
                case Map.GuardHouse_B1:
                case Map.GuardHouse_1F:
                    return Page.Area_3;
                case Map.Laboratory_B1:
                case Map.Laboratory_B2:
                case Map.Laboratory_B3:
                case Map.Laboratory_B4:
                    return Page.Area_4;
                default:
                    return Page.None;
            }
        }
        
        // アイテムから訪問済みフラグを最新化
        private void CreateMapViewed() {
            var mapInfoList = Data.GetMapInfoList();
            foreach(MapInfo mapInfo in mapInfoList) {
                // Entered flags are offset by the map's serial number, and the entry is recorded
                // against its Map value, along with its page so the Next arrow can reach it.
                if (Work.playData.IsFlagSet(Define.FLAG_MAP_ENTERED_START + mapInfo.serialNo)) {
                    f_mapVieweds[(int)mapInfo.map] = true;

                    Page page = GetPageOfMap(mapInfo.map);
                    if (page != Page.None) {
                        f_pageVieweds[(int)page] = true;
                    }
                }
            }
        }

        // 指定された地図IDの要素拡散エリアを表示
        private void ShowAttachmentArea(int mapID) {
            // Maps with no entry in the pair table are left alone; otherwise the area part, named
            // mapID + 1, follows the flag looked up from the stored define value.
            int enabledFlag = GetAttachmentAreaEnabledFlag(mapID);
            if (enabledFlag != -1) {
                FlagInfo flagInfo = Data.GetFlagInfoByDefine(enabledFlag);
                if(flagInfo != null) {
                    if (Work.playData.IsFlagSet(flagInfo.no)) {
                        f_sprites[SPRITE_MAP].Show(string.Empty + (mapID + 1));
                    }
                    else {
                        f_sprites[SPRITE_MAP].Hide(string.Empty + (mapID + 1));
                    }
                }
            }
        }

        // 指定された地図IDの要素拡散エリアを非表示
        private void HideAttachmentArea(int mapID) {
            // Unlike the show path, hiding ignores the flag and only needs the map to appear in
            // the table.
            int length = AttachmentAreaInfos.Length / 2;
            for (int i = 0; i < length; i++) {
                if (AttachmentAreaInfos[i * 2] == mapID) {
                    f_sprites[SPRITE_MAP].Hide(string.Empty + (mapID + 1));
                    break;
                }
            }
        }

        // 指定された地図IDの要素拡散エリアを変更
        private void SetColorOfAttachmentArea(int mapID, Color color) {
            // Green selects the plain sprite and red the _r variant; any other color keeps the
            // sprite but still shows the part. With the flag unset the part is hidden whatever the
            // color.
            int enabledFlag = GetAttachmentAreaEnabledFlag(mapID);
            if (enabledFlag != -1) {
                FlagInfo flagInfo = Data.GetFlagInfoByDefine(enabledFlag);
                if (flagInfo != null) {
                    string id = string.Empty + (mapID + 1);
                    if (Work.playData.IsFlagSet(flagInfo.no)) {
                        if (color == Color.green) {
                            f_sprites[SPRITE_MAP].SetSprite(id, id);
                        }
                        else if (color == Color.red) {
                            f_sprites[SPRITE_MAP].SetSprite(id + "_r", id);
                        }

                        f_sprites[SPRITE_MAP].Show(id);
                    }
                    else {
                        f_sprites[SPRITE_MAP].Hide(id);
                    }
                }
            }
        }

        // 指定された地図IDの要素拡散エリアの有効なフラグを取得
        // 対応する要素拡散エリアがひとつだけのため単純に配列から取得してます
        private int GetAttachmentAreaEnabledFlag(int mapID) {
            // AttachmentAreaInfos holds pairs of map ID and flag define; the first pair whose
            // even-index entry matches gives its odd-index value, and -1 means the map has no
            // area.
            int flag = -1;

            int length = AttachmentAreaInfos.Length / 2;
            for (int i = 0; i < length; i++) {
                if (AttachmentAreaInfos[i * 2] == mapID) {
                    flag = AttachmentAreaInfos[i * 2 + 1];
                    break;
                }
            }

            return flag;
        }
    }
}
