/*
 * Runs one play session as a per-frame state machine. OnUpdate dispatches on the current phase
 * number to one handler per phase. Each handler usually does its setup when GetPhaseTime() is 0,
 * then polls a child task, dialog or transition on later frames and calls SetPhase to move on.
 * Shared state lives mostly in the static Work object (player, stage, menus, dialogs, play data),
 * with private f_ fields carrying values between phases, such as the script ID for event play or
 * the phase to resume after a sub screen. The normal loop is resource load, stage create, stage
 * enter, player move, then door demo or door open, stage exit and back to stage create; below the
 * phases sit helpers for touch and joypad movement, route search, party following, bag and party
 * bookkeeping, event checks and enemy and weapon creation.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Evlelia {
    /// <summary>
    /// The handlers rely on GetPhaseTime() being 0 on the first update after SetPhase, because that
    /// is where each one does its one-time setup; a few handlers use a null Work reference for the
    /// same purpose instead. The remaining private fields hold per-session state that is not kept
    /// in Work.playData.
    /// </summary>
    public class Game : Task {
        // 各フェイズの定義
        private const int PHASE_RESOURCE_LOAD = 0;
        private const int PHASE_OPEN = 1;
        private const int PHASE_STAGE_CREATE = 2;
        private const int PHASE_STAGE_ENTER = 3;
        private const int PHASE_DOOR_CLOSE = 4;
        private const int PHASE_CONTINUE = 5;
        private const int PHASE_CONTINUE_NOTICE = 6;
        private const int PHASE_RECOMMEND = 7;
        private const int PHASE_HINT = 8;
        private const int PHASE_CONTINUE_SELECT = 9;
        /// <summary>
        /// OnUpdate tests the numeric ranges 10–14 and 11–14, so PHASE_PLAYER_MOVE through
        /// PHASE_EVENT_PLAY must stay consecutive in this order. Renumbering them changes when
        /// party members follow the player and when the event timer counts down, and IsGameOver
        /// relies on the two door phases by name.
        /// </summary>
        private const int PHASE_PLAYER_MOVE = 10;
        private const int PHASE_DOOR_DEMO = 11;
        private const int PHASE_DOOR_OPEN = 12;
        private const int PHASE_STAGE_EXIT = 13;
        private const int PHASE_EVENT_PLAY = 14;
        /// <summary>
        /// Sub call and sub return wrap the full-screen screens entered through CallToSub. The call
        /// side fades out and pauses, then enters the recorded sub phase; the return side fades
        /// back in and restores the phase and phase time that were saved before the call.
        /// </summary>
        private const int PHASE_SUB_CALL = 40;
        private const int PHASE_SUB_RETURN = 41;
        private const int PHASE_STATUS_VIEW = 51;
        private const int PHASE_SETTING = 52;
        private const int PHASE_MAP_VIEW = 53;
        private const int PHASE_DOCUMENT_VIEW = 54;
        private const int PHASE_TYPE_WRITER = 56;
        private const int PHASE_ANYTIME_SAVE = 57;
        private const int PHASE_GAME_CLEARED_SAVE = 58;
        private const int PHASE_ITEM_BOX = 59;
        private const int PHASE_GAME_OVER = 84;
        private const int PHASE_SHOP = 86;
        private const int PHASE_RESULT = 88;
        private const int PHASE_CLOSE = 90;
        private const int PHASE_INTERSTITIAL_ADS = 91;
        private const int PHASE_MOVIE_ADS_WARNING = 92;
        private const int PHASE_MOVIE_ADS_CONFIRM = 93;
        private const int PHASE_MOVIE_ADS = 94;
        private const int PHASE_MOVIE_ADS_ERROR = 95;
        private const int PHASE_REWARD_SELECT = 96;
        private const int PHASE_REWARD_GET = 97;
        private const int PHASE_NICONICO_MENU = 98;
        private const int PHASE_TUTORIAL_SAMPLE = 99;
        private const int PHASE_COLLECTION = 100;

        public const int CHARACTER_PLAYER = 0;

        /// <summary>
        /// Sentinel for the door sounds copied from a move event into Work.soundNoOfDoorOpen and
        /// Work.soundNoOfDoorClose. When either equals 255, the door open or door close phase plays
        /// no sound effect.
        /// </summary>
        private const int INVALID_SOUND_NO = 255;

        /// <summary>
        /// Frame counts for the movie ad flow. MOVIE_AD_PREPARE_TIME caps how many updates
        /// _MovieAds waits while the ad reports it is still preparing.
        /// MOVIE_AD_DISABLE_TIME_AT_ERROR is stored into movieAdsDisableTime when the error dialog
        /// closes with no network available.
        /// </summary>
        private const int
            MOVIE_AD_PREPARE_TIME = 300,
            MOVIE_AD_PLAY_TIME = 1200,
            MOVIE_AD_DISABLE_TIME = 1800,
            MOVIE_AD_DISABLE_TIME_AT_ERROR = 1800;

        /// <summary>
        /// Codes read from the Setting and GameOver child tasks through GetExitCode, and passed to
        /// this task's own SetExitCode before PHASE_CLOSE. _Result compares its child's exit codes
        /// as the raw numbers 0, 1 and 2 instead of these names.
        /// </summary>
        public const int
            EXIT_CODE_TITLE = 0,
            EXIT_CODE_RETRY = 1,
            EXIT_CODE_CONTINUE = 2,
            EXIT_CODE_NEW_GAME = 3;

        /// <summary>
        /// Touch movement state for one touch. MapChip means the touch has not yet moved the player
        /// by dragging, so a release can still route-search or target. Direction means the drag has
        /// already stepped the player; release then does nothing, and the step threshold drops to
        /// any nonzero distance.
        /// </summary>
        private enum MoveMode {
            Direction = 0,
            MapChip = 1,
        }

        /// <summary>
        /// Option for CanEventPlay. CharacterCreate skips only the player-character check and
        /// leaves every other condition in force.
        /// </summary>
        public enum EventPlayOption {
            None = 0,
            CharacterCreate = 1,
        }

        /// <summary>
        /// Chip where the player started or last arrived. WatchPlayerMove fires floor events only
        /// on a chip that differs from this one, so a stage entered on a door chip does not trigger
        /// that door again right away. Setting it to 0 lets the current chip fire on the next
        /// check.
        /// </summary>
        private int f_startMapChipNo;
        private int f_lastMapChipNo;
        /// <summary>
        /// Frames spent in the current drag. From the fourth frame the direction key becomes
        /// visible. A release after fewer than 4 frames, with no item target, counts as a tap that
        /// route-searches to the touched chip.
        /// </summary>
        private int f_touchTime;
        private MoveMode f_moveMode;
        /// <summary>
        /// Script ID that _EventPlay plays when the event queue is empty and no tutorial is
        /// pending. After the script ends, _EventPlay compares this ID against the ending and death
        /// IDs to choose the next phase.
        /// </summary>
        private int f_eventID;
        /// <summary>
        /// Set when _StageCreate found an auto-play story event. The next _StageEnter then takes
        /// the player's current chip and direction as the start instead of the saved door position,
        /// zeroes lastMapID and clears this flag.
        /// </summary>
        private bool f_autoEventPlayed;
        /// <summary>
        /// True once the current drag has recorded its base position. It is reset on Began and at
        /// the start of each player-move phase so every touch gets its own origin. It also gates
        /// the release handling in ControlPlayerMove.
        /// </summary>
        private bool f_touchStarted;
        /// <summary>
        /// Records that skip was chosen during the current event. It is used to fade back in and to
        /// reopen the skip menu once no dialog is open, after Work.eventSkipping has been cleared
        /// while the script is still playing.
        /// </summary>
        private bool f_eventSkipped;
        /// <summary>
        /// Phase that _SubCall enters once its fade-out has finished.
        /// </summary>
        private int f_subPhase;
        /// <summary>
        /// Phase that _SubReturn restores after a sub screen exits.
        /// </summary>
        private int f_returnPhase;
        /// <summary>
        /// Phase time that is restored together with the return phase. CallToSub stores the current
        /// time plus one, so the resumed phase does not see time 0 again and does not repeat its
        /// setup.
        /// </summary>
        private int f_returnPhaseTime;
        /// <summary>
        /// Counts player-move frames without movement or visible keys. The game menu opens only
        /// after this counter has passed 5, and player movement or a shown key resets it to 0.
        /// </summary>
        private int f_noTouchTime;
        private Item f_targetItem;
        private ItemInfo f_targetItemInfo;
        /// <summary>
        /// Door prefab name that MovePlayerToDirection takes from the move event's per-map list.
        /// _DoorDemo hands it to DoorDemo.SetType together with the demo type.
        /// </summary>
        private string f_doorPrefabName;
        /// <summary>
        /// Set by RestoreGame when the continue switches the player to Character.Type.Ahona.
        /// _StageEnter then goes to PHASE_CONTINUE without its own fade or temp save. _Continue
        /// skips restoring the volumes in that case and clears this flag.
        /// </summary>
        private bool f_continuedByAhona;
        /// <summary>
        /// Copied from the restore-save flag in OnStart. It suppresses the temp save on stage
        /// entry, places party members on the player's chip, and sends _StageEnter straight to
        /// player move with an immediate WatchPlayerMove. _PlayerMove clears it on its first frame.
        /// </summary>
        private bool f_playRestored;
        /// <summary>
        /// Tutorial chosen by SearchPlayableTutorialEvent or by a Tutorial floor event. _EventPlay
        /// plays its ID, and when the script ends it sets the tutorial's flag so that the same
        /// tutorial is not chosen again.
        /// </summary>
        private TutorialEventInfo f_tutorialEventInfo;
        /// <summary>
        /// Updates spent waiting while the movie ad reports that it is preparing. When this reaches
        /// MOVIE_AD_PREPARE_TIME, _MovieAds gives up and goes to the error phase.
        /// </summary>
        private int f_movieAdPrepareTime;
        private int f_movieAdPlayTime;
        private int f_lastMapID;
        /// <summary>
        /// Stream and environment volumes saved before they are muted for a movie ad, game over or
        /// reward dialog. They are written back when those flows return to play.
        /// </summary>
        private float f_streamSoundVolume;
        private float f_envSoundVolume;
        /// <summary>
        /// Drag origin. The distance and angle from this point decide whether the player turns or
        /// steps. Fixed_L and Fixed_R pin it to the on-screen key every frame; Follow mode moves it
        /// to the finger when the drag changes direction.
        /// </summary>
        private Vector2 f_baseTouchPosition = default(Vector2);
        /// <summary>
        /// Used in Follow mode only: the last point where the drag direction was confirmed. A
        /// movement of at least 4 units from here in a new direction re-centers the drag origin.
        /// </summary>
        private Vector2 f_lastTouchPosition = default(Vector2);
        /// <summary>
        /// Kind of move event being used (Door, EV, Stairs, Ladder, Hole, Vents, None). It chooses
        /// the DoorDemo type, whether a door chip is opened, and whether entering a stage closes a
        /// door behind the player.
        /// </summary>
        private MoveEventInfo.Type f_moveEventType = MoveEventInfo.Type.None;
        /// <summary>
        /// While false, a message, item or scripted object in front of the player only blocks the
        /// step instead of starting. MovePlayerToDirection clears it after each plain step; a new
        /// drag, a joypad direction or a retried rejected move sets it again.
        /// </summary>
        private bool f_eventEnabled = true;
        /// <summary>
        /// Queue of message and item events gathered by MovePlayerToDirection, sorted by ascending
        /// ID. _EventPlay plays the head of the queue and, each time a script finishes, plays the
        /// next one before any phase change.
        /// </summary>
        private List<EventInfo> f_eventInfoList = new List<EventInfo>();
        /// <summary>
        /// Sort priority for each character serial number 0–23, filled once in OnAwake.
        /// SortPartyMemberByPriority indexes this array by casting a party member's Character.Type
        /// to int.
        /// </summary>
        private int[] f_characterSortPriorities = new int[24];
        private float f_defaultMoveSpeed = 3.0f;
        private Direction f_stageEnterDirection = Direction.Neutral;
        /// <summary>
        /// Recommendation chosen by GetRecommendType for the dialog in _Recommend. On Yes it
        /// decides whether the shop opens, and on which item, or whether the continue selector
        /// opens.
        /// </summary>
        private RecommendDialog.Type f_recommendType = RecommendDialog.Type.None;
        /// <summary>
        /// Shop item type passed to the Shop task. It is set just before entering PHASE_SHOP from
        /// the recommend, continue-select or movie ad confirm dialogs.
        /// </summary>
        private int f_shopItemType = 1;

        /// <summary>
        /// Looked up with (int)player.GetDirection(). The result is passed to IsPlayableDirection
        /// of message, gimmick and item events to decide whether the event accepts the player's
        /// approach.
        /// </summary>
        private static Direction[] ReverseDirections = {
            Direction.Down,
            Direction.Up,
            Direction.Right,
            Direction.Left
        };

        /// <summary>
        /// Prefab paths loaded in one batch on the first frame of _ResourceLoad. The phase waits
        /// until the loader stops loading before it creates the UI tasks.
        /// </summary>
        private static string[] SpritePrefabNames = {
            "MenuPrefabs/Dialogs/face_window",
            "MenuPrefabs/Dialogs/select_window",
            "MenuPrefabs/Dialogs/itemconfirm_dialog",
            "MenuPrefabs/Dialogs/rewardselect_dialog",
            "MenuPrefabs/Dialogs/hint_dialog",
            "MenuPrefabs/Dialogs/continueselect_dialog",
            "MenuPrefabs/Systems/game_menu",
            "MenuPrefabs/Systems/stage_light",
            "MenuPrefabs/Subs/sub_file_view",
            "MenuPrefabs/Systems/limittimer",
            "MenuPrefabs/Systems/tutorial_window",
            "MenuPrefabs/Systems/tutorial_cursor",
            "MenuPrefabs/Systems/long_dialog",
            "MenuPrefabs/Systems/button_skip",
            "SpritePrefabs/Characters/character_feelingmark",
            "SpritePrefabs/Systems/directionkey",
            "SpritePrefabs/Systems/mc_arrow",
            "SpritePrefabs/Systems/mc_cursor",
            "SpritePrefabs/Systems/mc_pin",
            "SpritePrefabs/Systems/lifegauge",
            "SpritePrefabs/Systems/touch",
            "SpritePrefabs/Effects/effect_damage_attack_1",
            "SpritePrefabs/Effects/effect_damage_attack_2",
            "SpritePrefabs/Effects/effect_damage_attack_3",
            "SpritePrefabs/Effects/effect_damage_attack_4_1",
            "SpritePrefabs/Effects/effect_damage_attack_4_2",
            "SpritePrefabs/Effects/effect_damage_attack_4_3",
            "SpritePrefabs/Effects/effect_damage_attack_5",
            "SpritePrefabs/Effects/effect_damage_attack_6",
            "SpritePrefabs/Effects/effect_damage_attack_7",
            "SpritePrefabs/Effects/effect_touch_target",
            "SpritePrefabs/Effects/effect_touch_character",
            "SpritePrefabs/Effects/effect_touch_base",
            "SpritePrefabs/Effects/effect_touch_door",
            "SpritePrefabs/Effects/effect_touch_object",
            "SpritePrefabs/Weapons/weapon_00",
            "SpritePrefabs/Weapons/weapon_01",
            "SpritePrefabs/Weapons/weapon_01",
            "SpritePrefabs/Weapons/weapon_02",
            "SpritePrefabs/Weapons/weapon_03",
            "SpritePrefabs/Weapons/weapon_04",
            "SpritePrefabs/Weapons/weapon_05",
            "SpritePrefabs/Weapons/weapon_06",
            "SpritePrefabs/Weapons/weapon_07",
            "SpritePrefabs/Weapons/weapon_08",
            "SpritePrefabs/Weapons/weapon_09",
            "SpritePrefabs/Weapons/weapon_10"
        };

        /// <summary>
        /// Indexed by the player's current direction. Tapping the idle player sets its facing to
        /// the entry found here.
        /// </summary>
        private static Direction[] RotationDirections = {
            Direction.Right,
            Direction.Left,
            Direction.Up,
            Direction.Down
        };

        /// <summary>
        /// Allocates the fixed-size shared arrays in Work and builds the map and document item
        /// lists and the sort priorities before any phase runs. UpdateBag runs last so that
        /// Work.belongingsInBag points at a bag array before the first phase; which bag it chooses
        /// depends on Work.player at that moment.
        /// </summary>
        public override void OnAwake() {
            // タスク名設定
            SetName("Game");
            // ポーズ機能の設定
            SetPauseGroup(PauseGroup.A, false);
            // キャラクター配列の作成
            Work.characters = new Character[Define.CHARACTER_NUM];
            // パーティメンバー配列の作成
            Work.partyMembers = new Character[Define.PARTY_MEMBER_NUM];
            // 敵キャラクター配列の作成
            Work.enemies = new Enemy[Define.ENEMY_NUM];
            // アイテム配列の作成
            Work.items = new Item[Define.ITEM_NUM];
            // ギミック配列の作成
            Work.gimmicks = new Gimmick[Define.GIMMICK_NUM];
            // MAPアイテム種類リストを作成
            CreateMapItemTypeList();
            // 資料アイテム種類リストを作成
            CreateDocumentItemTypeList();
            // キャラクター並びリストを作成
            CreateCharacterSortPriority();
            // バッグを更新
            UpdateBag();
        }

        /// <summary>
        /// Moves the restore-save flag into f_playRestored and then clears it in play data. The
        /// increased play count is saved at once. lastMapID is set to 0, so the first _StageEnter
        /// starts from the saved current chip and goes to player move without a door-close phase.
        /// </summary>
        public override void OnStart() {
            // 復元セーブが設定されているならフラグ設定
            if (Work.playData.tempSlotSaveDataEnabled) {
                f_playRestored = true;
            }
            // 復元セーブ無効化
            Work.playData.tempSlotSaveDataEnabled = false;
            // プレイ回数加算
            Work.playData.playCount++;
            Work.playData.Save(0);
            // プレイ回数を送信
            Work.guaSendPlayCount(Work.playData.playCount);
            Work.playData.lastMapID = 0;
        }

        /// <summary>
        /// Runs exactly one phase handler per frame, then three checks in order. Party members
        /// follow while the player moves in phases 10–14; a reboot request exits the task; and the
        /// event timer counts down. The checks read GetPhase() after the handler, so a phase change
        /// made this frame already decides them.
        /// </summary>
        public override void OnUpdate() {
            switch (GetPhase()) {
                // リソースロードフェイズ
                case PHASE_RESOURCE_LOAD:
                    _ResourceLoad();
                    break;
                // ステージ生成フェイズ
                case PHASE_STAGE_CREATE:
                    _StageCreate();
                    break;
                // ステージ入館フェイズ
                case PHASE_STAGE_ENTER:
                    _StageEnter();
                    break;
                // 入口ドア閉フェイズ
                case PHASE_DOOR_CLOSE:
                    _DoorClose();
                    break;
                // コンティニュー開始フェイズ
                case PHASE_CONTINUE:
                    _Continue();
                    break;
                // コンティニュー通知フェイズ
                case PHASE_CONTINUE_NOTICE:
                    _ContinueNotice();
                    break;
                // 推奨購入フェイズ
                case PHASE_RECOMMEND:
                    _Recommend();
                    break;
                // ヒント提供フェイズ
                case PHASE_HINT:
                    _Hint();
                    break;
                // コンティニュー選択フェイズ
                case PHASE_CONTINUE_SELECT:
                    _ContinueSelect();
                    break;
                // プレイヤー移動フェイズ
                case PHASE_PLAYER_MOVE:
                    _PlayerMove();
                    break;
                // ドアデモフェイズ
                case PHASE_DOOR_DEMO:
                    _DoorDemo();
                    break;
                // ドア開放フェイズ
                case PHASE_DOOR_OPEN:
                    _DoorOpen();
                    break;
                // ステージ退館フェイズ
                case PHASE_STAGE_EXIT:
                    _StageExit();
                    break;
                // イベント再生フェイズ
                case PHASE_EVENT_PLAY:
                    _EventPlay();
                    break;
                // ステータス画面フェイズ
                case PHASE_STATUS_VIEW:
                    _StatusView();
                    break;
                // マップ画面フェイズ
                case PHASE_MAP_VIEW:
                    _MapView();
                    break;
                // 資料画面フェイズ
                case PHASE_DOCUMENT_VIEW:
                    _DocumentView();
                    break;
                // タイプライターフェイズ
                case PHASE_TYPE_WRITER:
                    _TypeWriter();
                    break;
                // いつでもセーブフェイズ
                case PHASE_ANYTIME_SAVE:
                    _AnytimeSave();
                    break;
                // ゲームクリアセーブフェイズ
                case PHASE_GAME_CLEARED_SAVE:
                    _GameClearedSave();
                    break;
                // アイテムボックスフェイズ
                case PHASE_ITEM_BOX:
                    _ItemBox();
                    break;
                // セッティングフェイズ
                case PHASE_SETTING:
                    _Setting();
                    break;
                // サブコールフェイズ
                case PHASE_SUB_CALL:
                    _SubCall();
                    break;
                // サブリターンフェイズ
                case PHASE_SUB_RETURN:
                    _SubReturn();
                    break;
                // ゲームオーバーフェイズ
                case PHASE_GAME_OVER:
                    _GameOver();
                    break;
                // リザルトフェイズ
                case PHASE_RESULT:
                    _Result();
                    break;
                // クローズフェイズ
                case PHASE_CLOSE:
                    _Close();
                    break;
                // ショップフェイズ
                case PHASE_SHOP:
                    _Shop();
                    break;
                // インタースティシャル広告フェイズ
                case PHASE_INTERSTITIAL_ADS:
                    _InterstitialAds();
                    break;
                // 動画広告警告フェイズ
                case PHASE_MOVIE_ADS_WARNING:
                    _MovieAdsWarning();
                    break;
                // 動画広告確認フェイズ
                case PHASE_MOVIE_ADS_CONFIRM:
                    _MovieAdsConfirm();
                    break;
                // 動画広告フェイズ
                case PHASE_MOVIE_ADS:
                    _MovieAds();
                    break;
                // 動画広告エラーフェイズ
                case PHASE_MOVIE_ADS_ERROR:
                    _MovieAdsError();
                    break;
                // 報酬選択フェイズ
                case PHASE_REWARD_SELECT:
                    _RewardSelect();
                    break;
                // 報酬取得フェイズ
                case PHASE_REWARD_GET:
                    _RewardGet();
                    break;
                // ニコニコメニューフェイズ
                case PHASE_NICONICO_MENU:
                    _NiconicoMenu();
                    break;
                // コレクションフェイズ
                case PHASE_COLLECTION:
                    _Collection();
                    break;
            }

            // プレイヤーの移動を監視
            if (GetPhase() >= PHASE_PLAYER_MOVE && GetPhase() <= PHASE_EVENT_PLAY) {
                if (Work.player != null && Work.player.IsPositionMoving()) {
                    MovePartyMember();
                }
            }

            // 再起動要求を監視
            if (Work.rebootRequest) {
                Exit();
            }

            // プレイ中であればイベント残り時間を更新
            if ((GetPhase() == PHASE_PLAYER_MOVE) ||
                (Work.eventRestTimeUpdateEnabled && (GetPhase() >= PHASE_DOOR_DEMO && GetPhase() <= PHASE_EVENT_PLAY))) {
                // The timer always counts down in player move. From door demo through event play
                // it counts down only while eventRestTimeUpdateEnabled is set, which RestoreGame
                // and the timed events switch on.
                UpdateEventRestTime();
            }
        }

        /// <summary>
        /// If a stream channel is playing, it is faded out and the channel is marked Error so later
        /// code sees no channel. Then Work.characters and Work.enemies are set to null; the other
        /// arrays from OnAwake are left as they are.
        /// </summary>
        public override void OnDestroy() {
            // ストリームが再生中ならフェードアウトして停止する
            if (Work.streamSoundChannel != Sound.Stream.Channel.Error && sound.stream.IsPlaying(Work.streamSoundChannel)) {
                sound.stream.Stop(Work.streamSoundChannel, 0.0f, SoundObject.FadeMode.OutStop);
                Work.streamSoundChannel = Sound.Stream.Channel.Error;
            }
            // メンバー配列を破棄
            Work.characters = null;
            Work.enemies = null;
        }

        ////////////////////////////////
        // リソースロードフェイズ関連 //
        ////////////////////////////////
        private void _ResourceLoad() {
            // Frame 0 starts the batch load, and every later frame polls the loader. A game that
            // is already cleared skips all UI creation and goes straight to the result phase.
            if (GetPhaseTime() == 0) {
                resourceLoader.LoadRsPrefab(SpritePrefabNames);
            }
            else {
                if (!resourceLoader.IsLoading()) {
                    // エンド情報が設定されているなら表彰フェイズへ
                    if (Work.playData.IsFlagSet(Define.FLAG_GAME_CLEARED)) {
                        // Returns before any window or key exists. _Close deletes them through
                        // helpers that check for null first, so the missing tasks are passed over.
                        SetPhase(PHASE_RESULT, false);
                        return;
                    }
                    // メッセージウィンドウ作成
                    CreateMessageWindow();
                    // ロングメッセージウィンドウ作成
                    CreateLongMessageWindow();
                    // チュートリアルウィンドウ作成
                    CreateTutorialWindow();
                    // 方向キー作成
                    CreateDirectionKey();
                    // 攻撃キー作成
                    CreateAttackKey();
                    // ターゲットカーソル作成
                    CreateShotTarget();
                    // ルートガイド作成
                    CreateRouteGuide();
                    // スクリプトプレイヤー作成
                    CreateScriptPlayer();
                    // 表情ウィンドウ作成
                    CreateFaceWindow();
                    // ゲームメニュー作成
                    CreateGameMenu();
                    // スキップメニュー作成
                    CreateSkipMenu();
                    // ステージ照明作成
                    CreateStageLight();
                    // 制限時間バー作成
                    CreateLimitTimer();
                    // メッセージ速度を更新
                    UpdateMessageSpeed();
                    // テキスト解像度を更新
                    UpdateTextResolution();
                    // フェイズ設定
                    SetPhase(PHASE_STAGE_CREATE, false);
                }
            }
        }

        ////////////////////////////////
        // ステージ生成フェイズ関連 //
        ////////////////////////////////
        private void _StageCreate() {
            // Frame 0 starts the script whose ID is the current map ID, and later frames wait
            // until it stops playing. Only then is the bag rebound to the current player type and
            // the auto-play event searched.
            if (GetPhaseTime() == 0) {
                // スクリプトの再生
                Work.rpgScriptPlayer.Play(Work.playData.currentMapID);
            }
            else {
                if (!Work.rpgScriptPlayer.IsPlaying()) {
                    // バッグを更新
                    UpdateBag();
                    // 自動再生イベントIDを検索
                    f_eventID = SearchAutoPlayEventID(Work.playData.currentMapID);
                    // SearchAutoPlayEventID returns -1 when no auto-play event applies. In that
                    // case the player gets the default speed and the stage entry runs normally.
                    if (f_eventID == -1) {     // 自動再生イベントがなかった場合
                        // 移動速度の設定
                        Work.player.SetMoveSpeed(Define.CHARACTER_MOVE_SPEED_DEFAULT);
                        // フェイズ設定
                        SetPhase(PHASE_STAGE_ENTER, false);
                    }
                    else {      // 自動再生イベントがあった場合
                        // Remembered for the next _StageEnter, which then starts from wherever the
                        // auto-play event left the player.
                        f_autoEventPlayed = true;
                        // フェイズ設定
                        SetPhase(PHASE_EVENT_PLAY, false);
                    }
                }
            }
        }

        ////////////////////////////////
        // ステージ入館フェイズ関連 //
        ////////////////////////////////
        private void _StageEnter() {
            // Frame 0 places the player, opens the entry door if there is one, arranges the party,
            // centers the view and starts the fade-in. Later frames wait for the transition and
            // then choose the next phase.
            if (GetPhaseTime() == 0) {
                // Reset first so that a start chip without a move event leaves the type None,
                // unless the branch for lastMapID 0 presets it to Door below.
                f_moveEventType = MoveEventInfo.Type.None;
                // グループパラメータをロード
                Work.playData.LoadCharacterParam();
                DebugPrint("lastMapID:" + Work.playData.lastMapID);
                if (f_autoEventPlayed) {
                    // After an auto-play event the player stays where the event put it. lastMapID
                    // is set to 0 so that the code below neither steps into a door nor goes to the
                    // door-close phase.
                    f_startMapChipNo = Work.player.GetMapChipNoOnPosition(Direction.Neutral);
                    Work.playData.playerDirection = Work.player.GetDirection();
                    Work.playData.lastMapID = 0;
                    f_autoEventPlayed = false;
                }
                else {
                    // 前回のマップIDが初期値だった場合
                    if (Work.playData.lastMapID == 0) {
                        Work.playData.lastMapID = 0;
                        // 現在のマップチップ番号からスタート地点取得
                        f_startMapChipNo = Work.playData.currentMapChipNo;
                        // Preset to Door. The event scan below overwrites it when the start chip
                        // has a move event.
                        f_moveEventType = MoveEventInfo.Type.Door;
                    }
                    // 前回のマップIDが初期値でない場合
                    else {
                        // 前回のマップとイベントIDからスタート地点取得
                        f_startMapChipNo = Work.stage.GetMapChipNoLeadingTo(Work.playData.lastMapID, Work.playData.currentEventID);
                    }
                }
                // スタート地点のマップPartsからドアiDを検索
                List<MapData.Event> eventList = Work.stage.GetEventList(f_startMapChipNo);
                // Every Move event on the start chip sets the type, so with several events the
                // last one wins. Door and EV also open the door chip, so the player appears in an
                // open doorway.
                foreach (MapData.Event mapEvent in eventList) {
                    if (mapEvent.type == MapData.Event.Type.Move) {
                        MoveEventInfo moveEventInfo = Data.GetMoveEventInfo(mapEvent.ID);
                        if (moveEventInfo != null) {
                            f_moveEventType = moveEventInfo.type;
                            if (moveEventInfo.type == MoveEventInfo.Type.Door ||
                                moveEventInfo.type == MoveEventInfo.Type.EV) {
                                // ドアを開ける
                                Work.stage.OpenDoor(f_startMapChipNo);
                            }
                        }
                    }
                }
                // プレイヤーのアクションを待機状態にする
                Work.player.SetAction(MapObject.Action.Wait);
                // スタート地点のマップチップ中央にプレイヤーを配置
                Work.player.SetPositionByMapChipNo(f_startMapChipNo);
                // プレイヤー向きをスタート地点に対応した方向にする
                Work.player.SetDirection(Work.playData.playerDirection, true);

                // 前回マップ情報が入っている場合のみ、ドアに一歩入らせる
                if (Work.playData.lastMapID != 0) {
                    // プレイヤーを向きの方向に一歩移動する
                    Work.player.SetPositionByDirection(Direction.Neutral);
                }

                // 現在のマップチップ番号とプレイヤーの向きを保存する
                Work.playData.currentMapChipNo = Work.player.GetMapChipNoOnPosition(Direction.Neutral);
                // Saved after the optional one-step move into the stage, so the stored chip is the
                // one the player actually stands on.
                Work.playData.playerDirection = Work.player.GetDirection();
                // メンバーの再配置
                SetPartyMember((Work.playData.lastMapID != 0 || f_playRestored));
                // プレイヤーの位置に合わせて表示位置再計算
                SetViewPositionOfStage(Work.player.GetMapChipNoOnPosition(Direction.Neutral), true);
                // フロアマップ表示
                MapInfo mapInfo = Data.GetMapInfo(Work.playData.currentMapID);
                // The view report is sent only when the map-entered flag was already set, because
                // the flag is set just after. Example: on the first entry the flag is clear, so
                // nothing is sent; on the second entry it is sent.
                if (Work.playData.IsFlagSet(Define.FLAG_MAP_ENTERED_START + mapInfo.serialNo)) {
                    Work.guaSendMapView(mapInfo.ID);
                }
                Work.playData.SetFlag(Define.FLAG_MAP_ENTERED_START + mapInfo.serialNo);

                // ステージの照明を表示
                Work.stageLight.Show();

                // A continue from RestoreGame skips the fade and the temp save here, because
                // _Continue starts its own fade-in.
                if (f_continuedByAhona) {
                    SetPhase(PHASE_CONTINUE, false);
                }
                else {
                    if (!Work.eventSkipping) {
                        // Skipped right after a restore. Otherwise the restore flag is set before
                        // Save(1) on every stage entry, and OnStart later turns a set flag into
                        // f_playRestored.
                        if (!f_playRestored) {
                            Work.playData.tempSlotSaveDataEnabled = true;
                            Work.playData.Save(1);
                        }
                        // No fade-in starts while an event skip is in progress. _EventPlay fades
                        // the screen back in when the skip ends.
                        Work.transition.FadeIn(15);
                    }
                }
            }
            else {
                if (!Work.transition.IsPlaying()) {
                    f_stageEnterDirection = Work.player.GetDirection();
                    // With no previous map (first entry or after an auto-play event), after a
                    // restore, or for a debug script request, no door is closed and play resumes
                    // directly.
                    if (Work.playData.lastMapID == 0 ||
                        f_playRestored ||
                        Work.debugScriptPlayRequest) {      // 前回のマップ情報が初期値なら
                        // フェイズ設定
                        SetPhase(PHASE_PLAYER_MOVE, false);
                        // In these two cases WatchPlayerMove runs at once with the start chip
                        // cleared to 0, so the chip the player stands on is checked immediately.
                        // On the normal path that chip equals f_startMapChipNo and would be
                        // ignored.
                        if (Work.debugScriptPlayRequest ||
                            f_playRestored) {             // デバッグスクリプト再生ならここで移動を監視する
                            f_playRestored = false;
                            f_startMapChipNo = 0;
                            WatchPlayerMove();
                        }
                    }
                    else {                                     // 前回のマップ情報が初期値でなく、かつデバッグスクリプト再生でないなら
                        // Door and EV entries go through the door-close phase. Stairs, ladders and
                        // the other kinds go straight to player movement.
                        if (f_moveEventType == MoveEventInfo.Type.Door ||
                            f_moveEventType == MoveEventInfo.Type.EV) {
                            // ドア閉フェイズへ
                            SetPhase(PHASE_DOOR_CLOSE, false);
                        }
                        else {
                            // プレイヤー移動フェイズ
                            SetPhase(PHASE_PLAYER_MOVE, false);
                        }
                    }
                }
            }
        }

        ////////////////////////////////
        // ドアクローズフェイズ関連 //
        ////////////////////////////////
        private void _DoorClose() {
            // フェイズ開始時の処理
            if (GetPhaseTime() == 0) {
                // ドアを閉める
                Work.stage.CloseDoor(f_startMapChipNo);
                // ドア同時再生
                if (Work.soundNoOfDoorClose != INVALID_SOUND_NO) {
                    // The sound number was copied from the move event in MovePlayerToDirection
                    // when the player left the previous stage. 255 means no sound is played.
                    sound.effect.Play(Work.soundNoOfDoorClose, false, 0, 0, 0, Sound.Effect.Channel.Error);
                }
            }
            // 5 フレーム後からプレイヤー移動処理
            if (GetPhaseTime() == 5) {
                // Phase times 1 to 4 do nothing; at time 5 control returns to the player.
                SetPhase(PHASE_PLAYER_MOVE, false);
            }
        }

        ////////////////////////////////
        // コンティニューフェイズ関連 //
        ////////////////////////////////
        private void _Continue() {
            // Frame 0 heals and cures every character, gives the player and party members the
            // continue no-damage time, wait action and default speed, and fades in. The volumes
            // saved by _GameOver are restored only when this continue did not switch the player
            // type.
            if (GetPhaseTime() == 0) {
                // サウンド音量戻し
                if (!f_continuedByAhona) {
                    sound.stream.SetVolume(Work.streamSoundChannel, f_streamSoundVolume, 1.0f);
                    sound.effect.SetVolume(Work.envSoundChannel, f_envSoundVolume, 1.0f);
                }
                // Cleared here so that the next _StageEnter takes its normal path.
                f_continuedByAhona = false;
                // プレイヤー体力リセット
                Work.player.SetLifePoint(Work.player.GetLifePointMax());
                // プレイヤー毒化解除
                Work.player.SetPoisoned(false);
                // プレイヤー被ダメージ無効化
                Work.player.SetNoDamageTime(Data.GetSystemParam(Define.SYSTEM_PARAM_NO_DAMAGE_TIME_AT_CONTINUE));
                // プレイヤーのウェイト
                Work.player.SetAction(MapObject.Action.Wait);
                Work.player.WaitAndMove();

                // プレイヤー移動速度
                Work.player.SetMoveSpeed(Define.CHARACTER_MOVE_SPEED_DEFAULT);
                // キャラクター体力リセット
                foreach (Character character in Work.characters) {
                    // Every non-null entry of Work.characters is healed and cured, not only the
                    // party members.
                    if (character != null) {
                        character.SetLifePoint(character.GetLifePointMax());
                        character.SetPoisoned(false);
                    }
                }
                // パーティメンバー無敵化
                foreach (Character member in Work.partyMembers) {
                    // Only party members get the continue no-damage time, wait action and default
                    // speed, matching what the player got above.
                    if (member != null) {
                        member.SetNoDamageTime(Data.GetSystemParam(Define.SYSTEM_PARAM_NO_DAMAGE_TIME_AT_CONTINUE));
                        member.SetAction(MapObject.Action.Wait);
                        member.WaitAndMove();
                        member.SetMoveSpeed(Define.CHARACTER_MOVE_SPEED_DEFAULT);
                    }
                }
                // フェードイン
                Work.transition.FadeIn(15);
            }
            else {
                if (!Work.transition.IsPlaying()) {
                    SetPhase(PHASE_CONTINUE_NOTICE, false);
                }
            }
        }

        ////////////////////////////////
        // コンティニュー通知フェイズ関連 //
        ////////////////////////////////
        private void _ContinueNotice() {
            // A null dialog reference marks the first frame. Later frames use the close sequence
            // shared by every dialog phase: once a menu is decided, call Close() while it is open,
            // then call Exit() and clear the reference once IsClosed() is true.
            if (Work.okDialog == null) {
                // コンティニューメッセージ表示
                sound.effect.Play(Define.SE_JOY, false, 0, 0, 0, Sound.Effect.Channel.Error);

                Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
                // ここで表示するメッセージを設定
                Work.okDialog.SetMessage(Data.GetText(1200));
                // ここで表示レイヤーを設定
                Work.okDialog.Open(Define.LAYER_UI);
            }
            else {
                if (Work.okDialog.IsMenuDecided()) {
                    if (Work.okDialog.IsOpened()) {
                        Work.okDialog.Close();
                    }
                    else if (Work.okDialog.IsClosed()) {
                        Work.okDialog.Exit();
                        Work.okDialog = null;
                        Pause(PauseGroup.G, false);
                        SetPhase(PHASE_PLAYER_MOVE, false);
                    }
                }
            }
        }

        ////////////////////////////////
        // 購入推奨フェイズ関連 //
        ////////////////////////////////
        private RecommendDialog.Type GetRecommendType() {
            // Collects the candidates: Continue while continueCount is 0, LifeGauge while shop
            // item 4 is not bought, and DefenseUp while shop item 2 is not bought. One candidate
            // is picked at random with equal weight. With no candidates the result is the enum
            // value cast from -1.
            List<RecommendDialog.Type> typeList = new List<RecommendDialog.Type>();

            if (Work.playData.continueCount == 0) {
                typeList.Add(RecommendDialog.Type.Continue);
            }
            if (!Work.playData.shopItemPurchaseds[4]) {
                typeList.Add(RecommendDialog.Type.LifeGauge);
            }
            if (!Work.playData.shopItemPurchaseds[2]) {
                typeList.Add(RecommendDialog.Type.DefenseUp);
            }
            // Example: continueCount 0, item 4 bought and item 2 not bought gives the list
            // {Continue, DefenseUp}; Random.NextInt(2) then supplies the index.
            return (RecommendDialog.Type)((typeList.Count == 0) ? -1 : (int)typeList[Random.NextInt(typeList.Count)]);
        }

        private void _Recommend() {
            // Frame 0 closes the game menu, pauses groups F and G, gives the dialog this task's
            // own pause group and opens it with the type chosen by GetRecommendType.
            if (GetPhaseTime() == 0) {
                // メッセージ表示
                sound.effect.Play(Define.SE_JOY, false, 0, 0, 0, Sound.Effect.Channel.Error);
                Work.gameMenu.Close();
                Pause(PauseGroup.F, true);
                Pause(PauseGroup.G, true);
                Work.recommendDialog = AddTask(typeof(RecommendDialog)) as RecommendDialog;
                Work.recommendDialog.SetPauseGroup(GetPauseGroup());
                Work.recommendDialog.SetType(f_recommendType);
                Work.recommendDialog.Open(Define.LAYER_UI);
            }
            else {
                if (Work.recommendDialog.IsMenuDecided()) {
                    if (Work.recommendDialog.IsOpened()) {
                        Work.recommendDialog.Close();
                    }
                    else if (Work.recommendDialog.IsClosed()) {
                        // Yes maps DefenseUp to shop item 2 and LifeGauge to shop item 4, the same
                        // indices that GetRecommendType checked. Continue opens the continue
                        // selector instead. Only No unpauses here; the shop and continue-select
                        // phases unpause when they end.
                        switch (Work.recommendDialog.GetSelectedMenu()) {
                            case Dialog.Menu.Yes:
                                switch (f_recommendType) {
                                    case RecommendDialog.Type.DefenseUp:
                                        f_shopItemType = 2;
                                        SetPhase(PHASE_SHOP, false);
                                        break;
                                    case RecommendDialog.Type.LifeGauge:
                                        f_shopItemType = 4;
                                        SetPhase(PHASE_SHOP, false);
                                        break;
                                    case RecommendDialog.Type.Continue:
                                        SetPhase(PHASE_CONTINUE_SELECT, false);
                                        break;
                                }
                                break;
                            case Dialog.Menu.No:
                                Pause(PauseGroup.F, false);
                                Pause(PauseGroup.G, false);
                                SetPhase(PHASE_PLAYER_MOVE, false);
                                break;
                        }
                        // Exit and clear happen after the switch for every choice, so the next
                        // phase never finds this dialog in Work.
                        Work.recommendDialog.Exit();
                        Work.recommendDialog = null;
                    }
                }
            }
        }

        private void _Hint() {
        }

        ////////////////////////////////
        // コンティニュー選択フェイズ関連 //
        ////////////////////////////////
        private void _ContinueSelect() {
            // A null dialog reference marks the first frame, as in _ContinueNotice. Both groups
            // are paused while the selector is shown.
            if (Work.continueSelectDialog == null) {
                // コンティニュー選択ダイアログ表示
                sound.effect.Play(Define.SE_JOY, false, 0, 0, 0, Sound.Effect.Channel.Error);
                Pause(PauseGroup.F, true);
                Pause(PauseGroup.G, true);
                Work.continueSelectDialog = AddTask(typeof(ContinueSelectDialog)) as ContinueSelectDialog;
                Work.continueSelectDialog.SetPauseGroup(GetPauseGroup());
                Work.continueSelectDialog.Open(Define.LAYER_UI);
            }
            else {
                if (Work.continueSelectDialog.IsMenuDecided()) {
                    if (Work.continueSelectDialog.IsOpened()) {
                        Work.continueSelectDialog.Close();
                    }
                    else if (Work.continueSelectDialog.IsClosed()) {
                        // Menus A, B and C open the shop on item types 1, 31 and 32. Cancel
                        // unpauses both groups and resumes player movement.
                        switch (Work.continueSelectDialog.GetSelectedMenu()) {
                            case Dialog.Menu.A:
                                f_shopItemType = 1;
                                SetPhase(PHASE_SHOP, false);
                                break;
                            case Dialog.Menu.B:
                                f_shopItemType = 31;
                                SetPhase(PHASE_SHOP, false);
                                break;
                            case Dialog.Menu.C:
                                f_shopItemType = 32;
                                SetPhase(PHASE_SHOP, false);
                                break;
                            case Dialog.Menu.Cancel:
                                Pause(PauseGroup.F, false);
                                Pause(PauseGroup.G, false);
                                SetPhase(PHASE_PLAYER_MOVE, false);
                                break;
                        }
                        Work.continueSelectDialog.Exit();
                        Work.continueSelectDialog = null;
                    }
                }
            }
        }

        ////////////////////////////////
        // プレイヤー移動フェイズ関連 //
        ////////////////////////////////
        private void _PlayerMove() {
            // フェイズ開始時の処理
            if (GetPhaseTime() == 0) {
                // デバッグスクリプト再生要求初期化
                Work.debugScriptPlayRequest = false;
                // 復元セーブリクエスト初期化
                f_playRestored = false;

                // ゲームリトライ要求があれば
                if (Work.gameRetry) {
                    // ゲームリトライ要求を無効化
                    Work.gameRetry = false;
                    // The death count for the retry check is the count for the current save slot
                    // when a slot is in use, otherwise Work.deadCount.
                    int deadCount = Work.deadCount;
                    if (Work.playData.currentSaveSlot != SaveSlot.None) {
                        deadCount = Work.playData.deadCounts[(int)Work.playData.currentSaveSlot];
                    }
                    // ニコニコ放送中でないなら
                    if (!Work.niconicoBroadcasting) {
                        // 死亡回数が条件を満たしていたら、推奨ダイアログ表示へ
                        if ((deadCount % 5) == 0) {
                            // A recommendation is offered whenever the count is a multiple of 5
                            // (0, 5, 10 ...), unless Work.niconicoBroadcasting is set. If no
                            // candidate exists, the frame continues with normal movement.
                            f_recommendType = GetRecommendType();
                            if (f_recommendType != RecommendDialog.Type.None) {
                                SetPhase(PHASE_RECOMMEND, false);
                                return;
                            }
                        }
                    }
                }
            }

            // Refreshed whenever the previous phase was a different one, which covers every return
            // from a menu, sub screen or event.
            if (GetLastPhase() != PHASE_PLAYER_MOVE) {
                Work.equippedItemType = GetEquippedItemType();
            }

            // 方向キータイプに応じたメニューOPEN/CLOSE処理
            switch (Work.playData.directionKeyType) {
                // Follow and Fixed keys appear at the touch, so the menu is closed while they are
                // shown. Fixed_L and Fixed_R keys are shown every frame, so only movement closes
                // the menu there. Both reset f_noTouchTime, which delays reopening the menu.
                case DirectionKeyType.Follow:
                case DirectionKeyType.Fixed:
                    // キー表示中はメニューを閉じておきクリア判定も無効化しておく
                    if (Work.player.IsPositionMoving() || Work.directionKey.IsShown()) {
                        Work.gameMenu.Close();
                        f_noTouchTime = 0;
                    }
                    break;
                case DirectionKeyType.Fixed_L:
                case DirectionKeyType.Fixed_R:
                    // 移動中はメニューを閉じておきクリア判定も無効化しておく
                    if (Work.player.IsPositionMoving()) {
                        Work.gameMenu.Close();
                        f_noTouchTime = 0;
                    }
                    break;
            }

            // アイテム使用呼び出しフラグがオンならアイテム使用イベントを実行
            if (Work.useItemType != 0) {
                // The checks from here on set the priority: item use, then game over, then a
                // scripted death, then a queued synthesis event, then a tutorial. Each one leaves
                // the phase at once. The item-use script receives useItemType and useItemTrayNo as
                // its arguments.
                f_eventID = Define.EVENT_ID_ITEM_USE;
                SetPhase(PHASE_EVENT_PLAY, false);
                return;
            }
            // ゲームオーバーなら
            if (IsGameOver()) {
                // Game over comes before the scripted death signal, so a dead player or dead party
                // member takes precedence over the death event.
                SetPhase(PHASE_GAME_OVER, false);
                return;
            }
            // バカボンドッキュ発生なら
            if (IsBakabonDead()) {
                // IsBakabonDead has already stored the death event ID in f_eventID and saved the
                // player's chip and direction for a later RestoreGame.
                SetPhase(PHASE_EVENT_PLAY, false);
                return;
            }
            // アイテム合成イベント実行キューにイベントが溜まっていたら再生
            if (Work.eventIDOfAfterItemSynthesis != -1) {
                // The queued event is consumed and the slot is reset to -1, so it plays only once.
                f_eventID = Work.eventIDOfAfterItemSynthesis;
                Work.eventIDOfAfterItemSynthesis = -1;
                SetPhase(PHASE_EVENT_PLAY, false);
                return;
            }

            // チュートリアルイベント実行可能判定
            f_tutorialEventInfo = SearchPlayableTutorialEvent();
            // Before a pending auto-play tutorial plays, the touch-following keys, the route guide
            // and the game menu are hidden.
            if (f_tutorialEventInfo != null) {
                // 方向キータイプに応じた移動キー削除
                switch (Work.playData.directionKeyType) {
                    case DirectionKeyType.Follow:
                    case DirectionKeyType.Fixed:
                        Work.attackKey.Hide();
                        Work.directionKey.Hide();
                        break;
                }
                // ルートガイドをリセット
                Work.routeGuide.ResetRoute();
                // メニュー削除
                Work.gameMenu.Close();

                // イベント再生フェイズへ
                SetPhase(PHASE_EVENT_PLAY, false);
                return;
            }
            // プレイ時間を更新
            UpdatePlayTime();
            // 動画広告実行禁止時間を更新
            UpdateMovieAdsDisableTime();

            // ゲームメニュー表示
            switch (Work.playData.directionKeyType) {
                case DirectionKeyType.Follow:
                case DirectionKeyType.Fixed:
                    // Post-increment means the test uses the old value. After a reset to 0, old
                    // values 0 to 5 fail and 6 passes, so the menu opens on the seventh quiet
                    // frame. Follow and Fixed also need no shot target and no visible keys.
                    if ((f_noTouchTime++ > 5) &&
                        Work.shotTarget.GetTargetMapObject() == null &&
                        !Work.directionKey.IsShown() &&
                        !Work.attackKey.IsShown()) {
                        Work.gameMenu.Open();
                    }
                    break;
                case DirectionKeyType.Fixed_L:
                case DirectionKeyType.Fixed_R:
                    // Fixed_L and Fixed_R only require the player to be standing still.
                    if ((f_noTouchTime++ > 5) && !Work.player.IsPositionMoving()) {
                        Work.gameMenu.Open();
                    }
                    break;
            }

            // メニュー項目がタッチされていたら
            if (Work.gameMenu.IsMenuDecided() && !Work.rpgScriptPlayer.IsPlaying()) {
                // A menu choice replaces movement handling for this frame. Status, Setting and Map
                // go through CallToSub so play resumes where it was; the movie ad choice switches
                // phase directly and later returns through PHASE_PLAYER_MOVE.
                switch (Work.gameMenu.GetSelectedMenu()) {
                    case GameMenu.Menu.Status:
                        CallToSub(PHASE_STATUS_VIEW);
                        break;
                    case GameMenu.Menu.Setting:
                        CallToSub(PHASE_SETTING);
                        break;
                    case GameMenu.Menu.Map:
                        CallToSub(PHASE_MAP_VIEW);
                        break;
                    case GameMenu.Menu.MovieAds:
                        SetPhase(PHASE_MOVIE_ADS_WARNING, false);
                        break;
                }
                DebugPrint("currentMapID:" + Work.playData.currentMapID);
                Work.gameMenu.ResetSelectedMenu();
            }
            // メニュー項目がタッチされていなかったら
            else {
                // ステージの表示位置をコントロールする
                ControlViewPositionOfStage();
                // プレイヤーの移動を監視する
                WatchPlayerMove();
                // プレイヤーを移動させる
                if (GetPhase() == PHASE_PLAYER_MOVE) {
                    // The phase is checked again because WatchPlayerMove may just have switched to
                    // stage exit or event play; movement input is then skipped for this frame.
                    ControlPlayerMove();
                }
            }
        }

        /// <summary>
        /// Public entry that opens the save writer as a sub screen. Like every CallToSub, it
        /// resumes the current phase afterwards. CanTypeWriterCall reports whether the phase is
        /// player move.
        /// </summary>
        public void CallToTypeWriter() {
            sound.effect.Play(Define.SE_CANCEL, false, 0, 0, 0, Sound.Effect.Channel.Error);
            Work.gameMenu.Close();
            CallToSub(PHASE_TYPE_WRITER);
        }

        /// <summary>
        /// Same as CallToTypeWriter, but the writer runs in AnytimeSave mode through _AnytimeSave.
        /// </summary>
        public void CallToAnytimeSave() {
            sound.effect.Play(Define.SE_CANCEL, false, 0, 0, 0, Sound.Effect.Channel.Error);
            Work.gameMenu.Close();
            CallToSub(PHASE_ANYTIME_SAVE);
        }

        /// <summary>
        /// True only during free movement; CanAttack uses the same test.
        /// </summary>
        public bool CanTypeWriterCall() {
            return GetPhase() == PHASE_PLAYER_MOVE;
        }

        public bool CanAttack() {
            return GetPhase() == PHASE_PLAYER_MOVE;
        }

        ////////////////////////////////
        // ドアデモフェイズ関連 //
        ////////////////////////////////
        private void _DoorDemo() {
            // フェイズ開始時の処理
            if (GetPhaseTime() == 0) {
                // ポーズ機能の設定
                Pause(PauseGroup.G, true);
                // ルートガイドを終了する
                Work.routeGuide.ResetRoute();
                // キーの表示をOFFにする
                Work.directionKey.Hide();
                Work.attackKey.Hide();
                // ターゲットカーソルを終了する
                Work.shotTarget.SetTargetMapObject(null);
                // メニューを閉じる
                Work.gameMenu.Close();
                // フェードアウト
                Work.transition.FadeOut(5);
            }
            // Once the fade-out leaves the screen blank and no demo task exists, the stage light
            // is hidden and the DoorDemo task is created with the demo type and the prefab name.
            if (Work.doorDemo == null && Work.transition.IsBlank()) {
                // ステージの照明を隠す
                Work.stageLight.Hide();
                // ドアオープンプレファブ作成
                Work.doorDemo = AddTask(typeof(DoorDemo)) as DoorDemo;
                // Door is the default demo type. Only Stairs and Ladder get their own types, so
                // EV, Hole and any other kind use the door demo.
                DoorDemo.Type demoType = DoorDemo.Type.Door;
                switch (f_moveEventType) {
                    case MoveEventInfo.Type.Stairs:
                        demoType = DoorDemo.Type.Stairs;
                        break;
                    case MoveEventInfo.Type.Ladder:
                        demoType = DoorDemo.Type.Ladder;
                        break;
                }
                Work.doorDemo.SetType(demoType, f_doorPrefabName);
            }
            // When the demo task has exited, the door in front opens and the player is placed one
            // chip forward. WatchPlayerMove then checks that chip, where the move event can send
            // the game to stage exit.
            if (Work.doorDemo != null && Work.doorDemo.IsExited()) {
                // ドアを開ける
                Work.stage.OpenDoor(Work.player.GetMapChipNoInFront());
                // プレイヤーの位置を決められた向きに一歩移動させる
                Work.player.SetPositionByDirection(Work.player.GetDirection());
                // プレイヤーの移動を監視できるようにする
                WatchPlayerMove();
                // ドアオープンプレファブ削除
                Work.doorDemo = null;
            }
        }

        ////////////////////////////////
        // ドアオープンフェイズ関連 //
        ////////////////////////////////
        private void _DoorOpen() {
            // フェイズ開始時の処理
            if (GetPhaseTime() == 0) {
                // ポーズ機能の設定
                Pause(PauseGroup.G, true);
                // ルートガイドを終了する
                Work.routeGuide.ResetRoute();
                // キーの表示をOFFにする
                Work.directionKey.Hide();
                Work.attackKey.Hide();
                // ターゲットカーソルを終了する
                Work.shotTarget.SetTargetMapObject(null);
                // メニューを閉じる
                Work.gameMenu.Close();
                // 扉開放SE再生
                if (Work.soundNoOfDoorOpen != INVALID_SOUND_NO) {
                    sound.effect.Play(Work.soundNoOfDoorOpen, false, 0, 0, 0, Sound.Effect.Channel.Error);
                }
                // ドアを開ける
                if (f_moveEventType == MoveEventInfo.Type.Door ||
                    f_moveEventType == MoveEventInfo.Type.EV) {
                    // Only Door and EV open a door chip here. Stairs, holes, ladders, vents and
                    // None are walked through without opening anything.
                    Work.stage.OpenDoor(Work.player.GetMapChipNoInFront());
                }
            }
            // From phase time 10: at exactly 10 the fade-out starts together with a one-chip walk
            // in the facing direction, and the stage's map object list is passed along. Every
            // later frame calls WatchPlayerMove once the walk has ended.
            if (10 <= GetPhaseTime()) {
                // プレイヤーの位置を決められた向きに一歩移動させる
                if (10 == GetPhaseTime()) {
                    // フェードアウト
                    Work.transition.FadeOut(15);
                    Work.player.MovePositionByDirection(Direction.Neutral, true, Work.stage.GetMapObjectList());
                }

                if (!Work.player.IsPositionMoving()) {
                    // プレイヤーの移動を監視できるようにする
                    WatchPlayerMove();
                }
            }
        }

        ////////////////////////////////
        // ステージ退館フェイズ関連 //
        ////////////////////////////////
        private void _StageExit() {
            // フェイズ開始時の処理
            if (GetPhaseTime() == 0) {
                // ポーズ機能の設定
                Pause(PauseGroup.G, true);
                // ルートガイドを終了する
                Work.routeGuide.ResetRoute();
                // キーの表示をOFFにする
                Work.directionKey.Hide();
                Work.attackKey.Hide();
                // ターゲットカーソルを終了する
                Work.shotTarget.SetTargetMapObject(null);
                // メニューを閉じる
                Work.gameMenu.Close();
                // フェードアウト
                if (!Work.transition.IsBlank() && !Work.eventSkipping) {
                    // Skipped if the screen is already blank, as after a door demo or a debug
                    // jump, or while an event skip is running.
                    Work.transition.FadeOut(15);
                }
            }
            else {
                // Party positions are snapped to the player before the character parameters are
                // saved, and the map objects are deleted only after their character and enemy
                // parameters are saved.
                if (!Work.transition.IsPlaying()) {
                    // プレイヤーと追従中のメンバーの位置を保存しておく
                    SetPartyMember(true);

                    // グループを保存
                    Work.playData.SaveCharacterParam();
                    // 敵パラメータを保存
                    Work.playData.SaveEnemyParam();
                    // 除外するマップオブジェクトリストを削除
                    Work.excludeMapObjectListAtRS.Clear();
                    Work.excludeMapObjectListAtMove.Clear();
                    // キャラクターを削除
                    DeleteCharacter();
                    // 敵を削除
                    DeleteEnemy();
                    // アイテムを削除
                    DeleteItem();
                    // ギミックを削除
                    DeleteGimmick();
                    // ステージ上の照明を削除
                    Work.stageLight.Hide();
                    // マップIDを移行
                    Work.playData.lastMapID = Work.playData.currentMapID;
                    // lastMapID now holds the map being left; the next _StageEnter uses it with
                    // currentEventID to find the arrival chip on the new map. nextMapID is cleared
                    // so that it is set again by the next move event.
                    Work.playData.currentMapID = Work.playData.nextMapID;
                    Work.playData.nextMapID = 0;
                    // ポーズ機能の設定
                    Pause(PauseGroup.G, false);
                    // An interstitial ad plays on every N-th stage exit, where N is system
                    // parameter 2030, unless shop item 25 is owned or broadcasting is on. The
                    // counter is incremented before the modulo, so with N = 3 exits 3, 6 and 9
                    // show the ad.
                    if(!Work.playData.shopItemPurchaseds[25] && !Work.niconicoBroadcasting) {
                        if((++Work.stageExitCount % Data.GetSystemParam(2030)) == 0) {
                            SetPhase(PHASE_INTERSTITIAL_ADS, false);
                            return;
                        }
                    }
                    SetPhase(PHASE_STAGE_CREATE, false);
                }
            }
        }

        ////////////////////////////////
        // インタースティシャルフェイズ関連 //
        ////////////////////////////////
        private void _InterstitialAds() {
            // Frame 0 starts the interstitial; later frames wait until it is no longer shown and
            // then continue with stage creation, as a plain exit would.
            if (GetPhaseTime() == 0) {
                Work.adfurikun.ShowInterstitial();
            }
            else {
                if (!Work.adfurikun.IsInterstitialShown()) {
                    SetPhase(PHASE_STAGE_CREATE, false);
                }
            }
        }

        ////////////////////////////////
        // ニコニコメニューフェイズ関連 //
        ////////////////////////////////
        private void _NiconicoMenu() {
            // Does nothing on its first frame and returns to player movement on the next.
            if (GetPhaseTime() != 0) {
                SetPhase(PHASE_PLAYER_MOVE, false);
            }
        }

        ////////////////////////////////
        // コレクションフェイズ関連 //
        ////////////////////////////////
        private void _Collection() {
            // Adds the Collection task on frame 0 and returns through ReturnFromSub when the task
            // exits, like the other sub screens.
            if (GetPhaseTime() == 0) {
                Work.collection = AddTask(typeof(Collection)) as Collection;
            }
            else {
                if (Work.collection.IsExited()) {
                    Work.collection = null;
                    ReturnFromSub();
                }
            }
        }

        ////////////////////////////////
        // 動画確認フェイズ関連 //
        ////////////////////////////////
        private void _MovieAdsWarning() {
            // Shows the warning dialog with both groups paused. Closing it always leads to the
            // confirm phase; this dialog offers no cancel.
            if (GetPhaseTime() == 0) {
                // SE再生
                sound.effect.Play(Define.SE_EXCLAMATION, false, 0, 0, 0, Sound.Effect.Channel.Error);
                // メニュー削除
                Pause(PauseGroup.F, true);
                Pause(PauseGroup.G, true);
                // ダイアログ表示
                Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
                Work.okDialog.SetMessage(Data.GetText(1215));
                Work.okDialog.Open(Define.LAYER_UI);
            } else {
                if (Work.okDialog.IsMenuDecided()) {
                    if (Work.okDialog.IsOpened()) {
                        Work.okDialog.Close();
                    } else if (Work.okDialog.IsClosed()) {
                        Work.okDialog.Exit();
                        Work.okDialog = null;
                        SetPhase(PHASE_MOVIE_ADS_CONFIRM, false);
                    }
                }
            }
        }

        ////////////////////////////////
        // 動画広告確認フェイズ関連 //
        ////////////////////////////////
        private void _MovieAdsConfirm() {
            // Offers Yes, No and a Shop button. The warning phase has already paused both groups,
            // and the pause calls here repeat that.
            if (GetPhaseTime() == 0) {
                // ゲームメニューを閉じる
                Work.gameMenu.Close();

                // メニュー削除
                Pause(PauseGroup.F, true);
                Pause(PauseGroup.G, true);

                // SE再生
                sound.effect.Play(Define.SE_QUESTION, false, 0, 0, 0, Sound.Effect.Channel.Error);
                // 確認ダイアログ表示
                Work.yesNoDialog = AddTask(typeof(YesNoDialog)) as YesNoDialog;
                Work.yesNoDialog.SetMessage(Data.GetText(1210));
                if(!Work.playData.shopItemPurchaseds[25]) {
                    Work.yesNoDialog.SetMenuLabel(Dialog.Menu.Shop, "広告をはずす");
                    Work.yesNoDialog.HideShopButton();
                }
                Work.yesNoDialog.Open(Define.LAYER_UI);
            } else {
                if (Work.yesNoDialog.IsMenuDecided()) {
                    if (Work.yesNoDialog.IsOpened()) {
                        Work.yesNoDialog.Close();
                    } else if (Work.yesNoDialog.IsClosed()) {
                        // Yes plays the ad; No unpauses and resumes play; Shop opens shop item 25
                        // and leaves the unpausing to _Shop.
                        switch (Work.yesNoDialog.GetSelectedMenu()) {
                            case Dialog.Menu.Yes:
                                SetPhase(PHASE_MOVIE_ADS, false);
                                break;
                            case Dialog.Menu.No:
                                Pause(PauseGroup.F, false);
                                Pause(PauseGroup.G, false);
                                SetPhase(PHASE_PLAYER_MOVE, false);
                                break;
                            case Dialog.Menu.Shop:
                                f_shopItemType = 25;
                                SetPhase(PHASE_SHOP, false);
                                break;
                        }
                        Work.yesNoDialog.Exit();
                        Work.yesNoDialog = null;
                    }
                }
            }
        }

        ////////////////////////////////
        // 動画広告フェイズ関連 //
        ////////////////////////////////
        private void _MovieAds() {
            // Frame 0 saves and then mutes the stream and environment volumes, marks the ad as
            // viewed and saves, shows the connecting icon, starts the movie and zeroes both
            // counters. While movieAdsViewed stays set, ControlPlayerMove sends play to the reward
            // phase.
            if (GetPhaseTime() == 0) {
                // BGMとSEの音量を保存
                f_streamSoundVolume = sound.stream.GetVolume(Work.streamSoundChannel);
                f_envSoundVolume = sound.effect.GetVolume(Work.envSoundChannel);
                // BGMとSEの音量をゼロに
                sound.stream.SetVolume(Work.streamSoundChannel, 0.0f, 0.0f);
                sound.effect.SetVolume(Work.envSoundChannel, 0.0f, 0.0f);
                // 動画広告閲覧済みフラグオン
                Work.playData.movieAdsViewed = true;
                Work.playData.Save(0);
                // 通信全般アイコン表示
                Work.connectingIcon.Show();
                // 動画広告再生
                Work.adfurikun.PlayMovie();
                // 動画広告準備時間と再生時間を初期化
                f_movieAdPrepareTime = 0;
                f_movieAdPlayTime = 0;
            } else {
                // While the movie is reported as playing: an ad that is still preparing may wait
                // up to 300 updates; a finished preparation that failed, or a touch after it
                // succeeded, leads to the error phase. Once the movie stops, success leads to
                // reward selection and anything else to the error phase.
                if (Work.adfurikun.IsMoviePlaying()) {
                    if (Work.adfurikun.IsMoviePreparing()) {    // 準備中であれば
                        // 5秒カウントしたら動画読み込みエラーダイアログに遷移
                        if (++f_movieAdPrepareTime >= MOVIE_AD_PREPARE_TIME) {
                            SetPhase(PHASE_MOVIE_ADS_ERROR, false);
                        }
                    } else {                                // 準備中でなければ
                        if (!Work.adfurikun.IsMoviePrepareSucceed()) {
                            SetPhase(PHASE_MOVIE_ADS_ERROR, false);
                        } else if (Work.adfurikun.IsMoviePrepareSucceed() && input.touchPanel.GetTouchStatus(0) != TouchPanel.TouchStatus.None) {		// 動画準備完了、かつタッチしたら
                            sound.effect.Play(Define.SE_CANCEL, false, 0, 0, 0, Sound.Effect.Channel.Error);
                            SetPhase(PHASE_MOVIE_ADS_ERROR, false);
                        }
                    }
                } else {
                    if (Work.adfurikun.IsMovieSucceed()) {
                        SetPhase(PHASE_REWARD_SELECT, false);
                    } else {
                        SetPhase(PHASE_MOVIE_ADS_ERROR, false);
                    }
                }
            }
        }

        ////////////////////////////////
        // 動画広告エラーフェイズ関連 //
        ////////////////////////////////
        private void _MovieAdsError() {
            // A null okDialog marks the first frame. It sets the screen to portrait, hides the
            // icon, restores the saved volumes, clears the viewed flag and saves, then shows the
            // error text.
            if (Work.okDialog == null) {
                // スクリーンの向きを縦に
                Screen.orientation = ScreenOrientation.Portrait;
                // 通信全般アイコン非表示
                Work.connectingIcon.Hide();
                // BGMとSEの音量を戻す
                sound.stream.SetVolume(Work.streamSoundChannel, f_streamSoundVolume, 1.0f);
                sound.effect.SetVolume(Work.envSoundChannel, f_envSoundVolume, 1.0f);
                // ブザー再生
                sound.effect.Play(Define.SE_ERROR, false, 0, 0, 0, Sound.Effect.Channel.Error);
                // 動画広告閲覧済みフラグオフ
                Work.playData.movieAdsViewed = false;
                Work.playData.Save(0);
                // ダイアログ表示
                Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
                Work.okDialog.SetMessage(Data.GetText(1220));
                Work.okDialog.Open(Define.LAYER_UI);
            } else {
                if (Work.okDialog.IsMenuDecided()) {
                    if (Work.okDialog.IsOpened()) {
                        Work.okDialog.Close();
                    } else if (Work.okDialog.IsClosed()) {
                        Work.okDialog.Exit();
                        // After the dialog closes, a reachable network still leads to reward
                        // selection. Only an unreachable network returns to play without a reward.
                        Work.okDialog = null;
                        // 電波が圏外でなければ
                        if (Application.internetReachability != NetworkReachability.NotReachable) {
                            // 報酬選択フェイズに
                            SetPhase(PHASE_REWARD_SELECT, false);
                        } else {
                            // 電波が圏外なら、動画広告実行禁止時間を設定し直す
                            Work.playData.movieAdsDisableTime = MOVIE_AD_DISABLE_TIME_AT_ERROR;
                            // The ad stays blocked for 1800 counts. UpdateMovieAdsDisableTime only
                            // counts down inside _PlayerMove, so the block time passes only during
                            // free movement.
                            Work.playData.movieAdsViewed = false;
                            Work.playData.Save(0);
                            // ポーズ機能の設定
                            Pause(PauseGroup.F, false);
                            // ゲーム画面に戻る
                            Pause(PauseGroup.G, false);
                            SetPhase(PHASE_PLAYER_MOVE, false);
                        }
                    }
                }
            }
        }

        ////////////////////////////////
        // 報酬選択フェイズ関連 //
        ////////////////////////////////
        private void _RewardSelect() {
            // This phase is entered from the movie ad flow or directly from ControlPlayerMove when
            // movieAdsViewed is still set. In the direct case the volumes are saved and both
            // groups paused here, because no ad phase did it.
            if (GetPhaseTime() == 0) {
                // プレイヤー移動フェイズからだったら、音量を保存する
                if (GetLastPhase() == PHASE_PLAYER_MOVE) {
                    f_streamSoundVolume = sound.stream.GetVolume(Work.streamSoundChannel);
                    f_envSoundVolume = sound.effect.GetVolume(Work.envSoundChannel);
                    // メニュー削除
                    Pause(PauseGroup.F, true);
                    Pause(PauseGroup.G, true);
                }
                // スクリーンの向きを縦に
                Screen.orientation = ScreenOrientation.Portrait;
                // 通信全般アイコン非表示
                Work.connectingIcon.Hide();
                // SE音量戻す
                sound.stream.SetVolume(Work.streamSoundChannel, f_streamSoundVolume, 1.0f);
                sound.effect.SetVolume(Work.envSoundChannel, f_envSoundVolume, 1.0f);
                // SE再生
                sound.effect.Play(Define.SE_QUESTION, false, 0, 0, 0, Sound.Effect.Channel.Error);
                Work.rewardSelectDialog = AddTask(typeof(RewardSelectDialog)) as RewardSelectDialog;
                Work.rewardSelectDialog.Open(Define.LAYER_UI);
            } else {
                if (Work.rewardSelectDialog.IsMenuDecided()) {
                    if (Work.rewardSelectDialog.IsOpened()) {
                        Work.rewardSelectDialog.Close();
                    } else if (Work.rewardSelectDialog.IsClosed()) {
                        // A grants item type 120 with count 0, which AddItemToBag replaces with
                        // the item's default num. B grants item type 8 with count 3.
                        switch (Work.rewardSelectDialog.GetSelectedMenu()) {
                            case Dialog.Menu.A :
                                // ライフ全開
                                Work.gotItemType = 120;
                                Work.gotItemCount = 0;
                                break;
                            case Dialog.Menu.B :
                                // 連射弾入手
                                Work.gotItemType = 8;
                                Work.gotItemCount = 3;
                                break;
                        }
                        // 報酬アイテム送信
                        Work.guaSendRewardItem(Work.gotItemType);
                        Work.rewardSelectDialog.Exit();
                        Work.rewardSelectDialog = null;
                        SetPhase(PHASE_REWARD_GET, false);
                    }
                }
            }
        }

        ////////////////////////////////
        // 報酬取得フェイズ関連 //
        ////////////////////////////////
        private void _RewardGet() {
            // Shows the item-get dialog. On close it unpauses, adds the reward to the bag, clears
            // gotItemType, restarts the ad cool-down from system parameter 2020, clears the viewed
            // flag and saves.
            if (GetPhaseTime() == 0) {
                // SE再生
                sound.effect.Play(Define.SE_FINDITEMS, false, 0, 0, 0, Sound.Effect.Channel.Error);
                Work.itemGetDialog = AddTask(typeof(ItemGetDialog)) as ItemGetDialog;
                Work.itemGetDialog.SetItemType(Work.gotItemType);
                Work.itemGetDialog.Open(Define.LAYER_UI);
            } else {
                if (Work.itemGetDialog.IsMenuDecided()) {
                    if (Work.itemGetDialog.IsOpened()) {
                        Work.itemGetDialog.Close();
                    } else if (Work.itemGetDialog.IsClosed()) {
                        Work.itemGetDialog.Exit();
                        Work.itemGetDialog = null;
                        // ポーズ機能の設定
                        Pause(PauseGroup.F, false);
                        Pause(PauseGroup.G, false);
                        // アイテム付与
                        AddItemToBag(Work.gotItemType, Work.gotItemCount);
                        Work.gotItemType = 0;
                        // 動画広告実行禁止時間を設定
                        Work.playData.movieAdsDisableTime = Data.GetSystemParam(2020);
                        // Cleared only after the item has been added, so play that stops before
                        // this point leaves the reward pending for the next ControlPlayerMove.
                        Work.playData.movieAdsViewed = false;
                        Work.playData.Save(0);
                        // ゲーム画面に戻る
                        SetPhase(PHASE_PLAYER_MOVE, false);
                    }
                }
            }
        }

        ////////////////////////////////
        // ショップフェイズ関連 //
        ////////////////////////////////
        private void _Shop() {
            // A null Work.shop marks the first frame, and the item type chosen by the calling
            // phase is set right after AddTask. When the shop exits, both pause groups are
            // released and play resumes.
            if (Work.shop == null) {
                Work.shop = AddTask(typeof(Shop)) as Shop;
                Work.shop.SetShopItemType(f_shopItemType);
            } else {
                if (Work.shop.IsExited()) {
                    Pause(PauseGroup.F, false);
                    Pause(PauseGroup.G, false);
                    Work.shop = null;
                    SetPhase(PHASE_PLAYER_MOVE, false);
                }
            }
        }

        ////////////////////////////////
        // イベント再生フェイズ関連 //
        ////////////////////////////////
        private void _EventPlay() {
            // フェイズ開始時の処理
            if (GetPhaseTime() == 0) {
                // Frame 0 pauses group G, clears the skip state and any pending reward, then
                // starts one script. The head of the event queue goes first, then a pending
                // tutorial, then f_eventID with the used item's type and tray as arguments 0 and
                // 1. Characters switch to the event speed.
                Pause(PauseGroup.G, true);
                f_eventSkipped = false;
                Work.eventSkipping = false;
                Work.debugScriptPlayRequest = false;
                Work.gotItemType = 0;
                Work.gotItemCount = 0;
                // イベントリストにイベントがあったら
                if (f_eventInfoList.Count > 0) {
                    PlayEventInEventList();
                }
                else {
                    // チュートリアルイベントなら
                    if (f_tutorialEventInfo != null) {
                        Work.rpgScriptPlayer.Play(f_tutorialEventInfo.ID);
                    }
                    else {
                        Work.rpgScriptPlayer.Play(f_eventID);
                        if (Work.useItemType != 0) {
                            Work.rpgScriptPlayer.SetArgs(0, Work.useItemType);
                            Work.rpgScriptPlayer.SetArgs(1, Work.useItemTrayNo);
                        }
                    }
                }
                SetCharacterMoveSpeedAll(Define.CHARACTER_MOVE_SPEED_NORMAL);
            } else {
                // When the script has finished, the skip menu, enemy pause groups, event marks,
                // bag and move speeds are restored. Then either the next queued event plays,
                // staying in this phase, or f_eventID decides the next phase.
                if (!Work.rpgScriptPlayer.IsPlaying()) {
                    Work.skipMenu.Close();
                    // ポーズ機能の設定
                    SetEnemyPauseGroup(PauseGroup.G);
                    Pause(PauseGroup.G, false);
                    // インベントリを更新
                    Work.stage.EnableEventMark();
                    UpdateBag();
                    SetCharacterMoveSpeedAll(Define.CHARACTER_MOVE_SPEED_DEFAULT);
                    // エネミーの移動速度を元に戻す
                    ResetEnemyMoveSpeedAll();
                    // The tutorial flag is set here, so SearchPlayableTutorialEvent and the
                    // Tutorial floor check both pass over this tutorial from now on.
                    if (f_tutorialEventInfo != null) {
                        Work.playData.SetFlag(f_tutorialEventInfo.flagNo);
                        f_tutorialEventInfo = null;
                    }
                    // イベントリストにイベントがあったら
                    if (f_eventInfoList.Count > 0) {
                        // Returns before any phase change. PlayEventInEventList has started the
                        // next script, so the queue drains by one script per completion.
                        PlayEventInEventList();
                        return;
                    }
                    // イベントスキップフラグをOFF
                    if (Work.eventSkipping) {
                        // The screen was left blank by the skip. It is faded back in, except after
                        // EVENT_ID_OPENING.
                        Work.eventSkipping = false;
                        // 最初のフロアで死んだのでなければ画面を戻す
                        if (f_eventID != Define.EVENT_ID_OPENING) {
                            Work.transition.FadeIn(15);
                        }
                    }
                    // リザルトへ進むイベントなら
                    if (f_eventID == Define.EVENT_ID_ENDING_1 || f_eventID == Define.EVENT_ID_ENDING_2) {
                        Work.stageLight.Hide();
                        SetPhase(PHASE_RESULT, false);
                    }
                    // 死亡イベントならゲームオーバーへ
                    else if (f_eventID == Define.EVENT_ID_BAKABON_DIED_OF_POISON || f_eventID == Define.EVENT_ID_BAKABON_DIED_OF_PLANT || f_eventID == Define.EVENT_ID_BAKABON_DIED_OF_HOUSE_BLAST) {
                        SetPhase(PHASE_GAME_OVER, false);
                    }
                    // アイテム使用フラグがONの場合
                    else if (Work.useItemType != 0) {
                        // Item-use events always return to player movement. The item-use request
                        // is cleared here, so _PlayerMove does not start the same event again.
                        Work.useItemType = 0;
                        Work.useItemTrayNo = 0;
                        SetPhase(PHASE_PLAYER_MOVE, false);
                    }
                    else {
                        // パーティ外のキャラクターの無敵時間を解除
                        for (int i = 0; i < Work.characters.Length; i++) {
                            Character character = Work.characters[i];
                            // Characters that are neither the player nor party members lose any
                            // no-damage time they hold.
                            if (character != null && character != Work.player && !ExistsMemberInParty(character)) {
                                character.DisableNoDamageTime();
                            }
                        }
                        ReturnLast();
                    }
                } else {
                    // ステータスセット前、あるいはタッチ中は、メニューボタンやキーを表示させない
                    if (GetPhaseTime() > 1 && f_tutorialEventInfo == null) {
                        // From phase time 2 onward, unless a tutorial is running, the keys,
                        // target, route guide, menu and event marks are hidden on every frame
                        // while the script plays, so anything reopened is hidden again.
                        Work.directionKey.Hide();
                        Work.attackKey.Hide();
                        Work.shotTarget.SetTargetMapObject(null);
                        Work.routeGuide.ResetRoute();
                        Work.gameMenu.Close();
                        if (Work.stage != null) {
                            Work.stage.DisableEventMark();
                        }
                    }
                    // After 5 frames the skip menu is managed. It opens when the script allows
                    // skipping, no skip has been chosen and no dialog is open.
                    if (GetPhaseTime() > 5) {
                        if (Work.skipMenu.IsClosed() && Work.rpgScriptPlayer.CanSkip()) {
                            if (!f_eventSkipped && !IsDialogOpened()) {
                                Work.skipMenu.Open();
                            }
                        }

                        // Choosing skip blanks the screen and skips the script. The f_eventSkipped
                        // branch runs only after Work.eventSkipping has been cleared while the
                        // script still plays: it fades in, instantly if a dialog is open, and once
                        // no dialog is open it reopens the skip menu if skipping is still
                        // possible.
                        if (!Work.eventSkipping) {
                            if (Work.skipMenu.IsMenuDecided()) {
                                f_eventSkipped = true;
                                Work.eventSkipping = true;
                                Work.skipMenu.Close();
                                Work.rpgScriptPlayer.Skip();
                                Work.transition.Blank();
                            }
                            else if (f_eventSkipped) {
                                if (Work.transition.IsBlank()) {
                                    Work.transition.FadeIn(IsDialogOpened() ? 0 : 15);
                                }
                                if (!IsDialogOpened()) {
                                    if (Work.rpgScriptPlayer.CanSkip()) {
                                        Work.skipMenu.Open();
                                    }
                                    f_eventSkipped = false;
                                }
                            }
                            else {
                                // With no skip pending, an open dialog closes the skip menu. The
                                // check above reopens it once the dialog is gone.
                                if (IsDialogOpened()) {
                                    Work.skipMenu.Close();
                                }
                            }
                        }
                    }
                }
            }
            // デバッグスクリプト再生要求の監視
            if (Work.debugScriptPlayRequest) {
                // スクリプトをスキップさせる
                Work.rpgScriptPlayer.Skip();
                // ステージ退館フェイズへ
                Work.playData.nextMapID = Work.debugMapID;
                // A debug request seen during any update of this phase skips the script and jumps
                // to Work.debugMapID through stage exit, with the screen already blank.
                Work.transition.Blank();
                // フェイズ設定
                Work.stage.EnableEventMark();
                // Event marks are enabled again here, because this path bypasses the script-end
                // handling that normally does it.
                SetPhase(PHASE_STAGE_EXIT, false);
            }
        }

        private bool IsDialogOpened() {
            // A dialog counts as open while its Work reference is non-null. The dialog phases
            // clear these references only after Exit, so a dialog that is closing still counts as
            // open.
            return Work.okDialog != null ||
                   Work.yesNoDialog != null ||
                   Work.itemConfirmDialog != null ||
                   Work.itemGetDialog != null ||
                   Work.selectWindow != null;
        }

        /// <summary>ステータス表示等を呼び出す際に呼ばれる</summary>
        private void CallToSub(int subPhase) {
            // Records the phase and the phase time plus one. Example: called from player move at
            // time 40, _SubReturn later restores phase 10 at time 41, so the GetPhaseTime() == 0
            // setup is not repeated.
            f_returnPhase = GetPhase();
            f_returnPhaseTime = GetPhaseTime() + 1;
            f_subPhase = subPhase;
            SetPhase(PHASE_SUB_CALL, false);
        }

        ////////////////////////////////
        // 子タスク呼び出しフェイズ関連 //
        ////////////////////////////////
        private void _SubCall() {
            // フェイズ開始時の処理
            if (GetPhaseTime() == 0) {
                // ポーズ機能の設定
                Pause(PauseGroup.G, true);
                // ヘッダを子モードにする
                Work.header.SetMode(Header.Mode.Sub);
                // メニューを閉じる
                Work.gameMenu.Close();
                // キーの表示をOFFにする
                Work.directionKey.Hide();
                Work.attackKey.Hide();
                // ターゲットカーソルを終了する
                Work.shotTarget.SetTargetMapObject(null);
                // フェードアウト
                Work.transition.FadeOut(5);
            }
            else {
                // Once the fade-out ends, group F is paused as well and the stage light hidden,
                // and then the recorded sub phase starts.
                if (!Work.transition.IsPlaying()) {
                    // ポーズ機能の設定
                    Pause(PauseGroup.F, true);
                    // ステージ上の照明を削除
                    Work.stageLight.Hide();
                    SetPhase(f_subPhase, false);
                }
            }
        }

        private void ReturnFromSub() {
            // Sub-screen phases call this when their task exits. The fade-in and the phase restore
            // happen in _SubReturn.
            SetPhase(PHASE_SUB_RETURN, false);
        }

        ////////////////////////////////
        // 子タスク戻しフェイズ関連 //
        ////////////////////////////////
        private void _SubReturn() {
            // フェイズ開始時の処理
            if (GetPhaseTime() == 0) {
                // ステージ上の照明を表示
                Work.stageLight.Show();
                // ヘッダを親モードにする
                Work.header.SetMode(Header.Mode.Main);
                // フェードイン
                Work.transition.FadeIn(5);
            }
            // Checked from frame 0 onward. When the fade-in has ended, the saved phase and time
            // are restored and both pause groups released; SetPhaseTime follows SetPhase so the
            // resumed phase sees the saved time.
            if (!Work.transition.IsPlaying()) {
                SetPhase(f_returnPhase, false);
                SetPhaseTime(f_returnPhaseTime);
                // ポーズ機能の設定
                Pause(PauseGroup.F, false);
                Pause(PauseGroup.G, false);
            }
        }

        ////////////////////////////////
        // ステータス画面フェイズ関連 //
        ////////////////////////////////
        private void _StatusView() {
            // This is the common sub-screen pattern: create the task on frame 0, poll IsExited,
            // then clear the reference and call ReturnFromSub.
            if (GetPhaseTime() == 0) {
                Work.statusView = AddTask(typeof(StatusView)) as StatusView;
                Work.statusView.SetMode(StatusView.Mode.Normal);
            } else {
                if (Work.statusView.IsExited()) {
                    Work.statusView = null;
                    ReturnFromSub();
                }
            }
        }

        ////////////////////////////////
        // 資料画面フェイズ関連 //
        ////////////////////////////////
        private void _DocumentView() {
            // Shows the document given by Work.gotItemType and clears it when the viewer exits.
            if (GetPhaseTime() == 0) {
                Work.documentViewSub = AddTask(typeof(DocumentViewSub)) as DocumentViewSub;
                Work.documentViewSub.SetItemType(Work.gotItemType);
            } else {
                if (Work.documentViewSub.IsExited()) {
                    Work.documentViewSub = null;
                    Work.gotItemType = 0;
                    ReturnFromSub();
                }
            }
        }

        ////////////////////////////////
        // マップ画面フェイズ関連 //
        ////////////////////////////////
        private void _MapView() {
            // Uses Work.gotItemType as the map to show and clears it when the view exits.
            if (GetPhaseTime() == 0) {
                Work.mapView = AddTask(typeof(MapView)) as MapView;
                Work.mapView.SetItemType(Work.gotItemType);
            }
            else {
                if (Work.mapView.IsExited()) {
                    Work.mapView = null;
                    Work.gotItemType = 0;
                    ReturnFromSub();
                }
            }
        }

        ////////////////////////////////
        // タイプライターフェイズ関連 //
        ////////////////////////////////
        private void _TypeWriter() {
            // Runs the writer in Save mode. On exit the player's feeling, which was set to
            // Surprise when the save point was touched, goes back to Normal.
            if (GetPhaseTime() == 0) {
                Work.typeWriter = AddTask(typeof(TypeWriter)) as TypeWriter;
                Work.typeWriter.SetMode(TypeWriter.Mode.Save);
            } else {
                if (Work.typeWriter.IsExited()) {
                    Work.player.SetFeeling(MapObject.Feeling.Normal);
                    Work.typeWriter = null;
                    ReturnFromSub();
                }
            }
        }

        ////////////////////////////////
        // いつでもセーブフェイズ関連 //
        ////////////////////////////////
        private void _AnytimeSave() {
            // Same task as _TypeWriter but in AnytimeSave mode. The player's feeling is not
            // changed here.
            if (GetPhaseTime() == 0) {
                Work.typeWriter = AddTask(typeof(TypeWriter)) as TypeWriter;
                Work.typeWriter.SetMode(TypeWriter.Mode.AnytimeSave);
            } else {
                if (Work.typeWriter.IsExited()) {
                    Work.typeWriter = null;
                    ReturnFromSub();
                }
            }
        }

        ////////////////////////////////
        // ゲームクリアセーブフェイズ関連 //
        ////////////////////////////////
        private void _GameClearedSave() {
            // Reached from the result screen. After the save it goes to PHASE_CLOSE at phase time
            // 30, so _Close skips its sound-fade branch and deletes the UI tasks on its first
            // update.
            if (GetPhaseTime() == 0) {
                Work.typeWriter = AddTask(typeof(TypeWriter)) as TypeWriter;
                Work.typeWriter.SetMode(TypeWriter.Mode.GameClearedSave);
            } else {
                if (Work.typeWriter.IsExited()) {
                    Work.typeWriter = null;
                    SetPhase(PHASE_CLOSE, false);
                    SetPhaseTime(30);
                }
            }
        }

        ////////////////////////////////
        // アイテムボックスフェイズ関連 //
        ////////////////////////////////
        private void _ItemBox() {
            // Opens StatusView in ItemBox mode. On exit the Surprise feeling set at the item box
            // event goes back to Normal.
            if (GetPhaseTime() == 0) {
                Work.statusView = AddTask(typeof(StatusView)) as StatusView;
                Work.statusView.SetMode(StatusView.Mode.ItemBox);
            } else {
                if (Work.statusView.IsExited()) {
                    Work.player.SetFeeling(MapObject.Feeling.Normal);
                    Work.statusView = null;
                    ReturnFromSub();
                }
            }
        }

        ////////////////////////////////
        // セッティングフェイズ関連 //
        ////////////////////////////////
        private void _Setting() {
            // When the Setting task exits, the message speed and text resolution are reapplied
            // from play data. Exit code RETRY disables the restore save and closes the game; TITLE
            // resumes play through ReturnFromSub.
            if (GetPhaseTime() == 0) {
                Work.setting = AddTask(typeof(Setting)) as Setting;
            } else {
                if (Work.setting.IsExited()) {
                    // 会話速度更新
                    UpdateMessageSpeed();
                    // テキスト解像度更新
                    UpdateTextResolution();
                    switch (Work.setting.GetExitCode()) {
                        case EXIT_CODE_RETRY:
                            Work.playData.tempSlotSaveDataEnabled = false;
                            Work.playData.Save(0);
                            SetPhase(PHASE_CLOSE, false);
                            break;
                        case EXIT_CODE_TITLE:
                            ReturnFromSub();
                            break;
                    }
                    Work.setting = null;
                }
            }
        }

        ////////////////////////////////
        // ゲームオーバーフェイズ関連 //
        ////////////////////////////////
        private void _GameOver() {
            // A null gameOver marks the first frame. It saves and mutes the volumes, clears the
            // controls, cancels movement, stops a running event timer and adds the GameOver task.
            if (Work.gameOver == null) {
                f_streamSoundVolume = sound.stream.GetVolume(Work.streamSoundChannel);
                f_envSoundVolume = sound.effect.GetVolume(Work.envSoundChannel);
                sound.stream.SetVolume(Work.streamSoundChannel, 0.0f, 1.0f);
                sound.effect.SetVolume(Work.envSoundChannel, 0.0f, 1.0f);
                Work.routeGuide.ResetRoute();
                Work.directionKey.Hide();
                Work.attackKey.Hide();
                Work.shotTarget.SetTargetMapObject(null);
                Work.player.CancelMovePosition();
                Work.gameMenu.Close();
                // 制限時間更新中なら停止
                if (Work.eventRestTimeUpdateEnabled) {
                    Work.eventRestTimeUpdateEnabled = false;
                    Work.limitTimer.Hide();
                }
                Work.gameOver = AddTask(typeof(GameOver)) as GameOver;
            } else {
                if (Work.gameOver.IsExited()) {
                    // TITLE disables the restore save and then exits with RETRY if a save slot is
                    // in use, otherwise with TITLE. RETRY disables the restore save and exits with
                    // TITLE. CONTINUE lets RestoreGame choose between rebuilding the stage and
                    // continuing in place.
                    switch (Work.gameOver.GetExitCode()) {
                        case EXIT_CODE_TITLE:
                            // 復元セーブデータ無効化
                            Work.playData.tempSlotSaveDataEnabled = false;
                            Work.playData.Save(0);
                            // セーブデータがあればここでリトライトリガーON
                            if (Work.playData.currentSaveSlot != SaveSlot.None) {
                                SetExitCode(EXIT_CODE_RETRY);
                            }
                            else {
                                SetExitCode(EXIT_CODE_TITLE);
                            }
                            SetPhase(PHASE_CLOSE, false);
                            break;
                        case EXIT_CODE_RETRY:
                            Work.playData.tempSlotSaveDataEnabled = false;
                            Work.playData.Save(0);
                            SetExitCode(EXIT_CODE_TITLE);
                            SetPhase(PHASE_CLOSE, false);
                            break;
                        case EXIT_CODE_CONTINUE:
                            // RestoreGame returns true only after a poison or plant death, when it
                            // has cleared the stage and switched the player type. The stage is
                            // then rebuilt, and _StageEnter sends play to PHASE_CONTINUE because
                            // f_continuedByAhona is set.
                            if (RestoreGame()) {
                                // ポーズ機能の設定
                                Pause(PauseGroup.G, false);
                                SetPhase(PHASE_STAGE_CREATE, false);
                            }
                            else {
                                SetPhase(PHASE_CONTINUE, false);
                            }
                            break;
                    }
                    Work.gameOver = null;
                }
            }
        }

        ////////////////////////////////
        // リザルトフェイズ関連 //
        ////////////////////////////////
        private void _Result() {
            // Result exit code 2 goes to the game-cleared save first. Code 0 exits as NEW_GAME and
            // code 1 as TITLE, both through PHASE_CLOSE at time 30 so the sound-fade branch is
            // skipped.
            if (Work.result == null) {
                Work.result = AddTask(typeof(Result)) as Result;
            } else {
                if (Work.result.IsExited()) {
                    // セーブならゲームクリアセーブへ
                    if(Work.result.GetExitCode() == 2) {
                        SetPhase(PHASE_GAME_CLEARED_SAVE, false);
                        return;
                    }
                    switch (Work.result.GetExitCode()) {
                        case 0:        // はじめからであれば
                            SetExitCode(EXIT_CODE_NEW_GAME);
                            break;
                        case 1:        // タイトルであれば
                            SetExitCode(EXIT_CODE_TITLE);
                            break;
                    }
                    SetPhase(PHASE_CLOSE, false);
                    SetPhaseTime(30);
                }
            }
        }

        /////////////////////////////
        // クローズフェイズ関連 //
        /////////////////////////////
        private void _Close() {
            // Frame 0 fades all sound out. From phase time 30 the UI tasks built in _ResourceLoad
            // are deleted through their helpers, and then the task exits.
            if (GetPhaseTime() == 0) {
                // サウンド終了
                sound.stream.StopAll(1.0f, SoundObject.FadeMode.OutStop);
                sound.effect.StopAll(1.0f, SoundObject.FadeMode.OutStop);
            }
            else if (GetPhaseTime() >= 30) {
                // 方向キー削除
                DeleteDirectionKey();
                // 攻撃キー
                DeleteAttackKey();
                // ターゲットカーソル削除
                DeleteShotTarget();
                // ルートガイド削除
                DeleteRouteGuide();
                // スクリプトプレイヤー削除
                DeleteScriptPlayer();
                // 表情ウィンドウ削除
                DeleteFaceWindow();
                // メニュー削除
                DeleteGameMenu();
                // 会話スキップメニュー削除
                DeleteSkipMenu();
                // チュートリアルウィンドウ削除
                DeleteTutorialWindow();
                // メッセージウィンドウ削除
                DeleteMessageWindow();
                // ロングメッセージウィンドウ削除
                DeleteLongMessageWindow();
                // 制限時間バー削除
                DeleteLimitTimer();
                Exit();
            }
        }

        private Direction ConvertAngleToDirection(float angle) {
            // Maps an angle in degrees to the quarter centered on each axis: [315, 45) is Right,
            // [45, 135) Up, [135, 225) Left and [225, 315) Down. Angles outside [0, 360) give
            // Neutral. Example: 100 gives Up, 350 gives Right.
            Direction direction = Direction.Neutral;

            if (angle >= 0.0f && angle < 45.0f) {
                direction = Direction.Right;
            } else if (angle >= 45.0f && angle < 135.0f) {
                direction = Direction.Up;
            } else if (angle >= 135.0f && angle < 225.0f) {
                direction = Direction.Left;
            } else if (angle >= 225.0f && angle < 315.0f) {
                direction = Direction.Down;
            } else if (angle >= 315.0f && angle < 360.0f) {
                direction = Direction.Right;
            }
            return direction;
        }

        /// <summary>
        /// Reads touch slot 0, with slot 1 as a second finger for attacking, and the joypad once
        /// per player-move frame. Drags become steps or turns, and releases become taps, route
        /// searches or targeting. The joypad is read only on frames where touch slot 0 reports
        /// None.
        /// </summary>
        private void ControlPlayerMove() {
            // プレイヤー移動操作が無効か、メニューがアクティブなら制御しない
            if (!Work.controlPlayerMoveEnabled || Work.gameMenu.IsActive()) {
                return;
            }
           
            // プレイヤーが移動不可能か、消滅したら制御しない
            if (Work.player.IsAttack() ||
                Work.player.IsWeaponReload() ||
                Work.player.IsDamage() ||
                Work.player.IsDead()) {
                // A player who is attacking, reloading, damaged or dead takes no input and loses
                // any route guide.
                Work.routeGuide.ResetRoute();
                return;
            }

            // 動画リワード受け取り中なら報酬フェイズへ
            if(Work.playData.movieAdsViewed) {
                // A pending movie reward interrupts play before any input is read.
                SetPhase(PHASE_REWARD_SELECT, false);
                return;
            }

            // フェイズ開始時の処理
            if (GetPhaseTime() == 0) {
                // Reset so that a touch already held when this phase starts gets a new base point
                // on its next Moved frame.
                f_touchStarted = false;
            }
            // タッチ状況を取得
            TouchPanel.TouchStatus touchStatus = input.touchPanel.GetTouchStatus(0);
            Vector2 touchPosition = input.touchPanel.GetTouchPosition(0);
            // ヘッダー領域のタップを無効に
            if (touchPosition.y > 118f) {
                // Touches above y = 118 are dropped entirely, which also lets the joypad branch
                // run on that frame.
                touchStatus = TouchPanel.TouchStatus.None;
            }

            // タッチ２タイプがジョイパッドに関するものに変換
            TouchPanel.TouchStatus touch2Status = TouchPanel.TouchStatus.None;
            Vector2 touch2Position = touchPosition;
            // The second finger is read only while the first is down and the panel supports more
            // than one touch. Otherwise touch2Status stays None and touch2Position copies the
            // first touch.
            if (touchStatus != TouchPanel.TouchStatus.None && input.touchPanel.GetTouchMax() > 1) {
                touch2Status = input.touchPanel.GetTouchStatus(1);
                touch2Position = input.touchPanel.GetTouchPosition(1);
            }

            // ジョイパッドの位置初期化
            switch (Work.playData.directionKeyType) {
                // Fixed_R and Fixed_L pin the direction key every frame at 48 units in from the
                // chosen side edge, at y -64, and put the attack key 26 units in from the opposite
                // edge, at y -80. screenWidth is the screen width multiplied by the display scale.
                case DirectionKeyType.Fixed_R:
                    float screenScale = display.GetScreenScale();
                    float screenWidth = Screen.width * screenScale;
                    f_baseTouchPosition.x = (screenWidth / 2) - 48;
                    f_baseTouchPosition.y = -64;
                    Work.directionKey.Show();
                    Work.directionKey.SetPosition(f_baseTouchPosition.x, f_baseTouchPosition.y, Define.Z_DIRECTION_KEY);
                    Work.attackKey.Entry(-(screenWidth / 2) + 26, -80, AttackKey.Type.Normal);
                    break;
                case DirectionKeyType.Fixed_L:
                    screenScale = display.GetScreenScale();
                    screenWidth = Screen.width * screenScale;
                    f_baseTouchPosition.x = -(screenWidth / 2) + 48;
                    f_baseTouchPosition.y = -64;
                    Work.directionKey.Show();
                    Work.directionKey.SetPosition(f_baseTouchPosition.x, f_baseTouchPosition.y, Define.Z_DIRECTION_KEY);
                    Work.attackKey.Entry((screenWidth / 2) - 26f, -80, AttackKey.Type.Normal);
                    break;
            }

            switch (touchStatus) {
                // タッチされたとき
                case TouchPanel.TouchStatus.Began:
                    // A new touch clears f_touchStarted, so the first Moved or Stationary frame
                    // sets a new base. With fixed keys, a touch within 32 units of the attack key
                    // attacks at once if the player can act.
                    f_touchStarted = false;
                    switch (Work.playData.directionKeyType) {
                        case DirectionKeyType.Fixed_L:
                        case DirectionKeyType.Fixed_R:
                            Vector3 pos = Work.attackKey.GetPosition();
                            float distance = Mathf.CalcDistance(pos.x, pos.y, touchPosition.x, touchPosition.y);
                            if (distance < 32.0f && Work.player.IsWaitAndMove()) {
                                Work.attackKey.Entry(pos.x, pos.y, AttackKey.Type.Attack);
                                AttackToFront();
                            }
                            break;
                    }
                    break;
                // ドラッグされているとき
                case TouchPanel.TouchStatus.Moved:
                case TouchPanel.TouchStatus.Stationary:
                    // The first drag frame starts in MapChip mode with the frame count at 0.
                    // Follow and Fixed take the finger position as the origin; the fixed-corner
                    // modes keep the pinned key position.
                    if (!f_touchStarted) {
                        f_moveMode = MoveMode.MapChip;
                        f_touchTime = 0;
                        switch (Work.playData.directionKeyType) {
                            case DirectionKeyType.Follow:
                            case DirectionKeyType.Fixed:
                                f_baseTouchPosition.x = touchPosition.x;
                                f_baseTouchPosition.y = touchPosition.y;
                                f_lastTouchPosition.x = touchPosition.x;
                                f_lastTouchPosition.y = touchPosition.y;
                                break;
                        }
                        f_touchStarted = true;
                    }
                    // 攻撃キー
                    if (touch2Status != TouchPanel.TouchStatus.None) {
                        if (touch2Status == TouchPanel.TouchStatus.Began) {
                            f_touchTime = 0;
                            switch (Work.playData.directionKeyType) {
                                case DirectionKeyType.Follow:
                                case DirectionKeyType.Fixed:
                                    if (Work.player.IsWaitAndMove()) {
                                        Work.attackKey.Entry(touch2Position, AttackKey.Type.Attack);
                                        AttackToFront();
                                    }
                                    break;
                                case DirectionKeyType.Fixed_L:
                                case DirectionKeyType.Fixed_R:
                                    Vector3 pos = Work.attackKey.GetPosition();
                                    float distance = Mathf.CalcDistance(pos.x, pos.y, touch2Position.x, touch2Position.y);
                                    if (distance < 32.0f && Work.player.IsWaitAndMove()) {
                                        Work.attackKey.Entry(pos.x, pos.y, AttackKey.Type.Attack);
                                        AttackToFront();
                                    }
                                    break;
                            }
                        }
                    }
                    else {
                        // ドラッグされている
                        int borderDistanceOfMove = 14 + Work.playData.moveStartDistance;
                        // Thresholds come from the settings: turning starts at 4 +
                        // turnStartDistance and stepping at 14 + moveStartDistance. Example: both
                        // settings 2 means the player turns from 6 units and steps from 16 units
                        // while still in MapChip mode.
                        int borderDistanceOfTurning = 4 + Work.playData.turnStartDistance;
                        float distance = Mathf.CalcDistance(f_baseTouchPosition, touchPosition);
                        // Follow mode clamps the distance to 64, so a long drag still counts. In
                        // the other modes a drag beyond 64 sets the key to Neutral.
                        if ((Work.playData.directionKeyType == DirectionKeyType.Follow) && (distance > 64f)) {
                            distance = 64;
                        }
                        // MapChip mode acts from the turn threshold up to 64; Direction mode,
                        // where the player has already stepped, acts at any distance up to 64.
                        if (f_moveMode == MoveMode.MapChip && distance >= borderDistanceOfTurning && distance <= 64f ||
                            f_moveMode == MoveMode.Direction && distance <= 64f) {
                            Direction direction = ConvertAngleToDirection(Mathf.CalcAngle(f_baseTouchPosition, touchPosition));
                            // プレイヤーの位置がちょうど中央に来ていれば
                            if(Work.player.IsInJustCenterOfMapChip()) {
                                // ルート移動中であれば停止する
                                if (Work.player.IsPositionMoving()) {
                                    // A drag overrides a route in progress: at the next chip
                                    // center the route guide is reset and the route move
                                    // cancelled.
                                    Work.routeGuide.ResetRoute();
                                    Work.player.CancelMovePosition();
                                }
                                // 移動可能距離に達していれば
                                if (f_moveMode == MoveMode.MapChip && distance >= borderDistanceOfMove ||
                                    f_moveMode == MoveMode.Direction && distance > 0) {
                                    // プレイヤーを移動させる
                                    MovePlayerToDirection(direction);
                                    // The first real step switches to Direction mode and sets
                                    // events enabled again for the next step. The release of this
                                    // touch therefore does nothing, and later steps need only a
                                    // nonzero distance.
                                    f_stageEnterDirection = Direction.Neutral;
                                    if (f_moveMode == MoveMode.MapChip) {
                                        f_moveMode = MoveMode.Direction;
                                        f_eventEnabled = true;
                                    }
                                } else if (distance >= borderDistanceOfTurning) {
                                    // プレイヤーの向きを変えておく
                                    Work.player.SetDirection(direction);
                                }
                            }
                            // In Follow mode the drag re-centers on a change of direction. Once
                            // the finger is 4 or more units from the last confirmed point in a new
                            // direction, the base moves to the finger and that direction is used;
                            // otherwise the confirmed point moves forward. Example: dragging
                            // right, then 5 units up, makes Up the direction at once.
                            if (Work.playData.directionKeyType == DirectionKeyType.Follow) {
                            	float lastDistance = Mathf.CalcDistance(f_lastTouchPosition, touchPosition);
                            	if ( lastDistance >= 4 ) {
                            		Direction lastDirection = ConvertAngleToDirection(Mathf.CalcAngle(f_lastTouchPosition, touchPosition));
                            		if ( (lastDirection != Direction.Neutral) && (lastDirection != direction) ) {
                            			f_baseTouchPosition.x = touchPosition.x;
                            			f_baseTouchPosition.y = touchPosition.y;
                            			direction = lastDirection;
                            		}
                            		else {
                            			f_lastTouchPosition.x = touchPosition.x;
                            			f_lastTouchPosition.y = touchPosition.y;
                            		}
                            	}
                            }
                            // ジョイパッドの向きを設定
                            Work.directionKey.SetDirection(direction);
                            // ターゲットカーソルの終了
                            if (Work.shotTarget.GetTargetMapObject() != null) {
                                // Any directional drag cancels a shot target and plays the cancel
                                // sound.
                                sound.effect.Play(Define.SE_CANCEL, false, 0, 0, 0, Sound.Effect.Channel.Error);
                                Work.shotTarget.SetTargetMapObject(null);
                            }
                        } else {
                            Work.directionKey.SetDirection(Direction.Neutral);
                        }

                        // Follow keeps the key under the finger and Fixed keeps it at the drag
                        // origin; the fixed-corner positions were set earlier in this frame.
                        switch (Work.playData.directionKeyType) {
                            case DirectionKeyType.Follow:
                                Work.directionKey.SetPosition(touchPosition.x, touchPosition.y, Define.Z_DIRECTION_KEY);
                                break;
                            case DirectionKeyType.Fixed:
                                Work.directionKey.SetPosition(f_baseTouchPosition.x, f_baseTouchPosition.y, Define.Z_DIRECTION_KEY);
                                break;
                        }
                        // The key becomes visible from the fourth drag frame, so a short tap never
                        // shows it.
                        if (++f_touchTime >= 4) {
                            Work.directionKey.Show();
                        }
                    }
                    break;
                // 離されたとき
                case TouchPanel.TouchStatus.Ended:
                    // Release handling applies only to touches that began a drag. The fixed-corner
                    // modes just set the key to Neutral.
                    if (f_touchStarted) {
                        switch (Work.playData.directionKeyType) {
                            case DirectionKeyType.Follow:
                            case DirectionKeyType.Fixed:
                                f_stageEnterDirection = Direction.Neutral;
                                // The start chip is cleared so that WatchPlayerMove checks the
                                // current chip again.
                                f_startMapChipNo = 0;
                                int mapChipNoTouched = Work.stage.GetMapChipNoOnScreenPosition(touchPosition);
                                Work.directionKey.Hide();
                                // Only touches that never stepped by dragging, and are therefore
                                // still in MapChip mode, act on release.
                                if (f_moveMode == MoveMode.MapChip) {
                                    // Tapping the shot target attacks it if the player can act; if
                                    // the attack does not start, the player route-searches to the
                                    // tapped chip instead. Tapping elsewhere while a target exists
                                    // only cancels the target.
                                    List<MapObject> mapObjectsTouched = Work.stage.GetMapObjectListOnScreenPosition(touchPosition);
                                    // 攻撃ポイントタッチ
                                    if (Work.shotTarget.IsTargetTouched(touchPosition) && Work.player.IsWaitAndMove()) {
                                        // 標的への攻撃
                                        if (AttackToEnemy((Enemy)Work.shotTarget.GetTargetMapObject())) {
                                            return;
                                        }
                                        // ルート移動
                                        if (Work.player.IsInJustCenterOfMapChip()) {
                                            MovePositionByRouteSearch(mapChipNoTouched, mapObjectsTouched);
                                        }
                                    }
                                    // 攻撃ポイントタッチ以外
                                    else {
                                        if (Work.shotTarget.GetTargetMapObject() != null) {
                                            sound.effect.Play(Define.SE_CANCEL, false, 0, 0, 0, Sound.Effect.Channel.Error);
                                            Work.shotTarget.SetTargetMapObject(null);
                                            return;
                                        }
                                    }

                                    // ルート移動先にアイテムの場所があった場合は
                                    // その対象アイテムにルートを変更するための変数群
                                    int equippedItemType = GetEquippedItemType();
                                    // For each touched object: an attackable enemy, with a weapon
                                    // equipped, becomes the target and ends the handling; tapping
                                    // the idle player rotates it; an item whose body offset is 12
                                    // or more units off in y becomes the route goal instead of the
                                    // tapped chip.
                                    Item targetItem = null;
                                    foreach (MapObject mapObject in mapObjectsTouched) {
                                        // タッチされたのが敵かその他
                                        if (mapObject is Enemy) {
                                            Enemy enemy = (Enemy)mapObject;
                                            if (Work.player.CanAttack(enemy) && equippedItemType != 0) {
                                                Work.gameMenu.Close();
                                                if (Work.shotTarget.GetTargetMapObject() != enemy) {
                                                    sound.effect.Play(Define.SE_SELECTION, false, 0, 0, 0, Sound.Effect.Channel.Error);
                                                    Work.shotTarget.SetTargetMapObject(enemy);
                                                }
                                                Work.player.SetDirection(enemy);
                                                return;
                                            }
                                        }

                                        // タッチされたのがプレイヤーで、かつ移動中でない
                                        if (mapObject == Work.player && !mapObject.IsPositionMoving()) {
                                            // Each tap on the idle player turns it to the entry in
                                            // RotationDirections for its current facing.
                                            Work.player.SetDirection(RotationDirections[(int)Work.player.GetDirection()]);
                                        }

                                        // タッチされたのがアイテムで、かつアイテムとタッチ位置が前後に離れている
                                        if (mapObject is Item) {
                                            Vector3 offset = mapObject.GetPositionOffset(MapObject.Parts.Body);
                                            if (Mathf.Abs(offset.y) >= 12) {
                                                targetItem = (Item)mapObject;
                                            }
                                        }
                                    }

                                    // マップチップ座標にルート移動
                                    if (Work.player.IsInJustCenterOfMapChip()) {
                                        // A chip with a Move event gets the door touch effect, and
                                        // any other chip the floor touch effect.
                                        bool eventsFound = false;
                                        List<MapData.Event> eventList = Work.stage.GetEventList(mapChipNoTouched);
                                        foreach (MapData.Event mapEvent in eventList) {
                                            switch (mapEvent.type) {
                                                case MapData.Event.Type.Move:
                                                    eventsFound = true;
                                                    break;
                                            }
                                        }
                                        if (eventsFound == true) {
                                            Work.stage.EntryMapChipEffect(MapChipEffect.Type.TouchDoor, mapChipNoTouched, Define.Z_TOUCH_EFFECT, 20);
                                        }
                                        else {
                                            Work.stage.EntryMapChipEffect(MapChipEffect.Type.TouchFloor, mapChipNoTouched, Define.Z_TOUCH_EFFECT, 20);
                                        }
                                        // An item goal takes priority. Otherwise only a short tap,
                                        // under 4 drag frames, route-searches, so a touch that was
                                        // held and then released does not move the player.
                                        if (targetItem != null) {
                                            MovePositionByRouteSearch(targetItem.GetMapChipNoOnPosition(), mapObjectsTouched);
                                        }
                                        else if (f_touchTime < 4) {
                                            MovePositionByRouteSearch(Work.stage.GetMapChipNoOnScreenPosition(touchPosition), mapObjectsTouched);
                                        }
                                    }
                                }
                                break;
                            case DirectionKeyType.Fixed_L:
                            case DirectionKeyType.Fixed_R:
                                Work.directionKey.SetDirection(Direction.Neutral);
                                break;
                        }
                    }
                    break;
            }

            // ジョイパッド取得
            if (touchStatus == TouchPanel.TouchStatus.None) {
                // Joypad input applies only on frames without a usable touch. A direction at a
                // chip center cancels any tap route, switches to Direction mode and steps; Follow
                // and Fixed show the key at (0, -82).
                Joypad.Direction joypadDirection = input.joypad.GetDirection();
                if (joypadDirection != Joypad.Direction.Neutral) {
                    Direction direction = Direction.Neutral;
                    switch (joypadDirection) {
                        case Joypad.Direction.Left:
                            direction = Direction.Left;
                            break;
                        case Joypad.Direction.Right:
                            direction = Direction.Right;
                            break;
                        case Joypad.Direction.Up:
                            direction = Direction.Up;
                            break;
                        case Joypad.Direction.Down:
                            direction = Direction.Down;
                            break;
                    }

                    if (Work.player.IsInJustCenterOfMapChip()) {
                        if (f_moveMode == MoveMode.MapChip) {
                            Work.routeGuide.ResetRoute();
                            Work.player.CancelMovePosition();
                            f_moveMode = MoveMode.Direction;
                            f_eventEnabled = true;
                        }
                        // プレイヤーを移動させる
                        MovePlayerToDirection(direction);
                        // ターゲットカーソルの終了
                        if (Work.shotTarget.GetTargetMapObject() != null) {
                            sound.effect.Play(Define.SE_CANCEL, false, 0, 0, 0, Sound.Effect.Channel.Error);
                            Work.shotTarget.SetTargetMapObject(null);
                        }
                    }
                    // ジョイパッドの向きを設定
                    Work.directionKey.SetDirection(direction);
                    switch (Work.playData.directionKeyType) {
                        case DirectionKeyType.Follow:
                        case DirectionKeyType.Fixed:
                            Work.directionKey.SetPosition(0, -82, Define.Z_DIRECTION_KEY);
                            break;
                    }
                    Work.directionKey.Show();
                } else {
                    // A neutral joypad sets the mode back to MapChip, so the next touch starts as
                    // a possible tap.
                    Work.directionKey.SetDirection(Direction.Neutral);
                    switch (Work.playData.directionKeyType) {
                        case DirectionKeyType.Follow:
                        case DirectionKeyType.Fixed:
                            Work.directionKey.Hide();
                            break;
                    }
                    f_moveMode = MoveMode.MapChip;
                }
                // Aボタン取得
                if (input.joypad.IsButtonDown(Joypad.Button.A) && Work.player.IsWaitAndMove()) {
                    Work.gameMenu.Close();
                    switch (Work.playData.directionKeyType) {
                        case DirectionKeyType.Follow:
                        case DirectionKeyType.Fixed:
                            Work.attackKey.Entry(0, -82, AttackKey.Type.Attack);
                            break;
                        case DirectionKeyType.Fixed_L:
                        case DirectionKeyType.Fixed_R:
                            Vector3 position = Work.attackKey.GetPosition();
                            Work.attackKey.Entry(position.x, position.y, AttackKey.Type.Attack);
                            break;
                    }
                    AttackToFront();
                }
            }
        }

        /// <summary>
        /// Route-searches the player to a chip that has events or is not Unmovable. Two ignore
        /// lists are copied from Work.excludeMapObjectListAtMove. The movement list also gets the
        /// touched objects and whatever GetMapObjectListOnMapChip returns for the start and goal
        /// chips; the sensor list stays a plain copy.
        /// </summary>
        private void MovePositionByRouteSearch(int mapChipNo, List<MapObject> excludeMapObjectList) {
            // 指定マップチップ番号のマップチップを取得
            MapChip mapChip = Work.stage.GetMapChip(mapChipNo);
            if (mapChip != null) {
                // イベントを含んだ、または移動可能な床マップチップにルート移動
                List<MapData.Event> eventList = Work.stage.GetEventList(mapChipNo);
                if (eventList.Count > 0 || mapChip.movableDirection != MapChip.MovableDirection.Unmovable) {
                    List<MapObject> excludeMapObjectListAtMove = new List<MapObject>(Work.excludeMapObjectListAtMove);
                    List<MapObject> excludeMapObjectListForSensor = new List<MapObject>(Work.excludeMapObjectListAtMove);
                    if (excludeMapObjectList != null) {
                        foreach (MapObject mapObject in excludeMapObjectList) {
                            excludeMapObjectListAtMove.Add(mapObject);
                        }
                    }
                    List<MapObject> forbiddenMapObjectList = null;
                    forbiddenMapObjectList = Work.stage.GetMapObjectListOnMapChip(Work.player.GetMapChipNoOnPosition(Direction.Neutral), forbiddenMapObjectList);
                    forbiddenMapObjectList = Work.stage.GetMapObjectListOnMapChip(mapChipNo, forbiddenMapObjectList);
                    if (forbiddenMapObjectList != null) {
                        foreach (MapObject mapObject in forbiddenMapObjectList) {
                            excludeMapObjectListAtMove.Add(mapObject);
                        }
                    }
                    Work.player.MovePositionByRouteSearch(mapChipNo, true, excludeMapObjectListAtMove, excludeMapObjectListForSensor);
                }
            }
        }

        /// <summary>
        /// With samePositionAsPlayer, or when a slot's saved chip is 0, that slot's saved chip and
        /// direction become the player's. Each present member is then placed there, given the
        /// player's speed and shown. Stage entry and stage exit both call it.
        /// </summary>
        private void SetPartyMember(bool samePositionAsPlayer) {
            for (int i = 0; i < Work.partyMembers.Length; i++) {
                if (samePositionAsPlayer || Work.playData.partyMemberMapChipNos[i] == 0) {
                    Work.playData.partyMemberMapChipNos[i] = Work.player.GetMapChipNoOnPosition(Direction.Neutral);
                    Work.playData.partyMemberDirections[i] = Work.player.GetDirection();
                }
                Character member = Work.partyMembers[i];
                if (member != null) {
                    member.SetPositionByMapChipNo(Work.playData.partyMemberMapChipNos[i]);
                    member.SetDirection(Work.playData.partyMemberDirections[i]);
                    member.SetMoveSpeed(Work.player.GetMoveSpeed());
                    member.Show();
                }
            }
        }

        /// <summary>
        /// Keeps the view centered on the player only while Work.fixedCameraToPlayer is set.
        /// </summary>
        private void ControlViewPositionOfStage() {
            if (Work.fixedCameraToPlayer) {
                SetViewPositionOfStage((Vector2)Work.player.GetPosition(), true);
            }
        }

        /// <summary>
        /// Tries one step toward the chip in front; Neutral keeps the current facing. Events there
        /// are checked in list order, and door, gimmick, save-point and item-box events end the
        /// call with a phase change. Messages, and items when the reaction flag is set, are queued
        /// and start event play unless blocked. Scripted objects are checked next. If nothing
        /// fired, the player moves one chip and events are disabled.
        /// </summary>
        public void MovePlayerToDirection(Direction direction = Direction.Neutral) {
            if (direction == Direction.Neutral) {
                direction = Work.player.GetDirection();
            }
            else {
                Work.player.SetDirection(direction);
            }

            bool moveBlocked = false;
            int mapChipNo = Work.player.GetMapChipNoInFront();
            MapChip mapChip = Work.stage.GetMapChip(mapChipNo);
            List<MapData.Event> eventList = Work.stage.GetEventList(mapChipNo);
            foreach (MapData.Event mapEvent in eventList) {
                switch (mapEvent.type) {
                    case MapData.Event.Type.Move:
                        MoveEventInfo moveEventInfo = Data.GetMoveEventInfo(mapEvent.ID);
                        // A Move event applies if FLAG_DOOR_OPEN is set or if it passes
                        // CanEventPlay. Its door sounds are copied into Work for the door phases.
                        if (Work.playData.IsFlagSet(Define.FLAG_DOOR_OPEN) || (moveEventInfo != null && CanEventPlay(moveEventInfo))) {
                            f_moveEventType = moveEventInfo.type;
                            Work.soundNoOfDoorOpen = moveEventInfo.soundNoOfDoorOpen;
                            Work.soundNoOfDoorClose = moveEventInfo.soundNoOfDoorClose;
                            // None and Vents go straight to the door-open walk. Door-like types
                            // mark the chip open and then either skip to the walk (event flag
                            // already set and the demo flag off) or set the event flag and play
                            // the demo.
                            switch (f_moveEventType) {
                                case MoveEventInfo.Type.None:
                                case MoveEventInfo.Type.Vents:
                                    SetPhase(PHASE_DOOR_OPEN, false);
                                    return;
                                case MoveEventInfo.Type.Door:
                                case MoveEventInfo.Type.Stairs:
                                case MoveEventInfo.Type.Hole:
                                case MoveEventInfo.Type.EV:
                                case MoveEventInfo.Type.Ladder:
                                    if (Work.playData.currentMapID == 200190) {
                                        Work.stage.RemoveMapChipEffect();
                                    }
                                    mapChip.closed = false;
                                    // 一度開けたドアはドア開閉デモをスキップする
                                    if (Work.playData.IsFlagSet(moveEventInfo.flagNo) &&
                                        !Work.playData.IsFlagSet(Define.FLAG_DOOR_DEMO_ENABLED)) {
                                        SetPhase(PHASE_DOOR_OPEN, false);	// ドア開閉スキップ用
                                        return;
                                    }

                                    // ドア開デモのフェイズへ
                                    Work.playData.SetFlag(moveEventInfo.flagNo);
                                    // A move event lists two maps and two prefab names. The demo
                                    // uses the name whose map matches the current map.
                                    for (int i = 0; i < 2; i++) {
                                        if (moveEventInfo.mapIDs[i] == Work.playData.currentMapID) {
                                            f_doorPrefabName = moveEventInfo.doorPrefabNames[i];
                                        }
                                    }
                                    SetPhase(PHASE_DOOR_DEMO, false);
                                    return;
                            }
                        }
                        break;
                    case MapData.Event.Type.Message:
                        MessageEventInfo messageEventInfo = Data.GetMessageEventInfo(mapEvent.ID);
                        if (messageEventInfo != null &&
                            messageEventInfo.IsPlayableDirection(ReverseDirections[(int)Work.player.GetDirection()]) &&
                            CanEventPlay(messageEventInfo)) {
                            // With events disabled, the message only sets moveBlocked, which makes
                            // the call return without moving.
                            if (f_eventEnabled) {
                                f_eventInfoList.Add(messageEventInfo);
                            }
                            else {
                                moveBlocked = true;
                            }
                        }
                        break;
                    case MapData.Event.Type.Gimmick:
                        // A gimmick event with gimmickID 0 runs its script at once if the player
                        // type matches the executable character, or if no character is required.
                        GimmickEventInfo gimmickEventInfo = Data.GetGimmickEventInfo(mapEvent.ID);
                        if (gimmickEventInfo != null &&
                            gimmickEventInfo.gimmickID == 0 &&
                            gimmickEventInfo.IsPlayableDirection(ReverseDirections[(int)Work.player.GetDirection()]) &&
                            CanEventPlay(gimmickEventInfo)) {
                            if (gimmickEventInfo.executableCharacterID <= 0 ||
                                Work.player.GetType() == Data.GetCharacterInfo(gimmickEventInfo.executableCharacterID).type) {
                                f_eventID = gimmickEventInfo.scriptID;
                                SetPhase(PHASE_EVENT_PLAY, false);
                                return;
                            }
                        }
                        break;
                    case MapData.Event.Type.Common:
                        // タイプライター
                        if (mapEvent.ID == Define.EVENT_ID_SAVE_POINT) {
                            // The save point, the shop-unlocked writers and the item box react
                            // only to Character.Type.Bakabon. With events disabled, the call
                            // returns without moving.
                            if (Work.player.GetType() == Character.Type.Bakabon) {
                                if (f_eventEnabled) {
                                    Work.player.SetFeeling(MapObject.Feeling.Surprise);
                                    CallToSub(PHASE_TYPE_WRITER);
                                }
                                return;
                            }
                        }
                        // ショップ購入で有効になるタイプライター
                        if (mapEvent.ID >= 100001 && mapEvent.ID <= 100004) {
                            // IDs 100001 to 100004 map to shop flags 20 to 23. Example: 100003
                            // gives index 2, which checks shopItemPurchaseds[22].
                            int purchasedIndex = mapEvent.ID - 100001;
                            if (Work.playData.shopItemPurchaseds[20 + purchasedIndex] && Work.player.GetType() == Character.Type.Bakabon) {
                                if (f_eventEnabled) {
                                    Work.player.SetFeeling(MapObject.Feeling.Surprise);
                                    CallToSub(PHASE_TYPE_WRITER);
                                }
                                return;
                            }
                        }
                        // アイテムボックス
                        if (mapEvent.ID == Define.EVENT_ID_ITEM_BOX) {
                            if (Work.player.GetType() == Character.Type.Bakabon) {
                                if (f_eventEnabled) {
                                    Work.player.SetFeeling(MapObject.Feeling.Surprise);
                                    CallToSub(PHASE_ITEM_BOX);
                                }
                                return;
                            }
                        }
                        break;
                }
            }

            if (f_eventInfoList.Count > 0) {
                // Queued events play in ascending ID order.
                f_eventInfoList.Sort((EventInfo a, EventInfo b) => { return a.ID - b.ID; });
            }

            // ステータスがストーリーモードになっている場合はストーリーイベントを優先して再生する
            if (Work.playData.IsFlagSet(Define.FLAG_EVENT_REACTION_ENABLED)) {
                // Items standing on the chip in front are looked up by unique ID. The ones that
                // pass the checks and the direction check join the queue, or block the step while
                // events are disabled.
                List<MapObject> mapObjectList = Work.stage.GetMapObjectListOnMapChip(mapChipNo);
                foreach (MapObject mapObject in mapObjectList) {
                    // 先に足元のアイテムを調べる
                    if (mapObject is Item) {
                        ItemEventInfo itemEventInfo = Data.GetItemEventInfo(mapObject.GetUniqueID());
                        if (itemEventInfo != null &&
                            CanEventPlay(itemEventInfo) &&
                            itemEventInfo.IsPlayableDirection(ReverseDirections[(int)Work.player.GetDirection()])) {
                            if (itemEventInfo.acquirableCharacterID <= 0 ||
                                Work.player.GetType() == Data.GetCharacterInfo(itemEventInfo.acquirableCharacterID).type) {
                                if (f_eventEnabled) {
                                    f_eventInfoList.Add(itemEventInfo);
                                }
                                else {
                                    moveBlocked = true;
                                }
                            }
                        }
                    }
                }
            }

            // 床にギミックかアイテムがあったらマウスによるルート移動を中止した上でギミックを実行
            if (moveBlocked) {
                return;
            }

            if (f_eventInfoList.Count > 0) {
                // Queued events start now, and the player does not step.
                SetPhase(PHASE_EVENT_PLAY, false);
                return;
            }

            // ステータスがストーリーモードになっている場合はストーリーイベントを優先して再生する
            if (Work.playData.IsFlagSet(Define.FLAG_EVENT_REACTION_ENABLED)) {
                // The same chip is scanned again for objects that have a script. Gimmicks need
                // their event to pass and the character check. Characters play unless their type
                // is already in the party. Any other object plays at once. Characters and other
                // objects return without moving even while events are disabled.
                List<MapObject> mapObjectList = Work.stage.GetMapObjectListOnMapChip(mapChipNo);
                foreach (MapObject mapObject in mapObjectList) {
                    int scriptID = mapObject.GetScriptID();
                    if (scriptID != 0) {
                        if (mapObject is Gimmick) {
                            GimmickEventInfo gimmickEventInfo = Data.GetGimmickEventInfo(mapObject.GetUniqueID());
                            if (gimmickEventInfo != null &&
                                CanEventPlay(gimmickEventInfo) &&
                                gimmickEventInfo.IsPlayableDirection(ReverseDirections[(int)Work.player.GetDirection()])) {
                                if (gimmickEventInfo.executableCharacterID <= 0 ||
                                    Work.player.GetType() == Data.GetCharacterInfo(gimmickEventInfo.executableCharacterID).type) {
                                    f_eventID = scriptID;
                                    SetPhase(PHASE_EVENT_PLAY, false);
                                    return;
                                }
                            }
                        } else if (mapObject is Character) {
                            CharacterEventInfo characterEventInfo = Data.GetCharacterEventInfo(mapObject.GetUniqueID());
                            if (characterEventInfo == null || characterEventInfo.playerID == 0 || CanEventPlay(characterEventInfo)) {
                                Character character = (Character)mapObject;
                                if (!ExistsMemberInParty(character.GetType())) {
                                    if (f_eventEnabled) {
                                        f_eventID = scriptID;
                                        SetPhase(PHASE_EVENT_PLAY, false);
                                    }
                                    return;
                                }
                            }
                        } else {
                            if (f_eventEnabled) {
                                f_eventID = scriptID;
                                SetPhase(PHASE_EVENT_PLAY, false);
                            }
                            return;
                        }
                    }
                }
            }

            // イベントが発生しなければマップチップ一つ分移動
            Work.player.MovePositionByDirection(direction, true, Work.excludeMapObjectListAtMove);
            // Cleared after a plain step. While it stays false, message, item and scripted-object
            // events in front block the step instead of starting.
            f_eventEnabled = false;
        }

        /// <summary>
        /// At each chip center, while the player can act, fires events of a chip that differs from
        /// f_startMapChipNo. Move events start stage exit; Story, gimmick and unseen Tutorial
        /// events start event play. It then updates the route guide or retries a rejected move, and
        /// clears the start chip once the player stands anywhere else.
        /// </summary>
        private void WatchPlayerMove() {
            // プレイヤーが中央、かつ移動可能ならプレイヤーの歩みを監視
            if (Work.player.IsInJustCenterOfMapChip() && Work.player.IsWaitAndMove()) {
                if (IsGameOver()) return;
                // 現在のマップチップ番号を取得
                int newMapChipNo = Work.player.GetMapChipNoOnPosition(Direction.Neutral);
                // 移動後のマップチップ番号の情報がありマップチップ番号が変わったら
                if (newMapChipNo != -1 && newMapChipNo != f_startMapChipNo) {
                    List<MapData.Event> eventlist = Work.stage.GetEventList(newMapChipNo);
                    // 床リストを取得
                    MapChip mapChip = Work.stage.GetMapChip(newMapChipNo);
                    // 床リストを全て取得
                    foreach (MapData.Event mapEvent in eventlist) {
                        switch (mapEvent.type) {
                            case MapData.Event.Type.Move:
                                MoveEventInfo moveEventInfo = Data.GetMoveEventInfo(mapEvent.ID);
                                // The move event lists two maps. The entry that is not the current
                                // map becomes nextMapID, with currentEventID and the arrival
                                // direction saved for _StageEnter.
                                if (Work.playData.IsFlagSet(Define.FLAG_DOOR_OPEN) || (moveEventInfo != null && CanEventPlay(moveEventInfo))) {
                                    for (int i = 0; i < 2; i++) {
                                        if (moveEventInfo.mapIDs[i] != Work.playData.currentMapID) {
                                            Work.player.CancelMovePosition();
                                            Work.playData.currentEventID = mapEvent.ID;
                                            Work.playData.nextMapID = moveEventInfo.mapIDs[i];
                                            Work.playData.playerDirection = moveEventInfo.directions[i];
                                            SetPhase(PHASE_STAGE_EXIT, false);
                                        }
                                    }
                                }
                                break;
                            case MapData.Event.Type.Story:
                                if (Work.playData.IsFlagSet(Define.FLAG_EVENT_REACTION_ENABLED)) {
                                    StoryEventInfo storyEventInfo = Data.GetStoryEventInfo(mapEvent.ID);
                                    if (storyEventInfo != null && CanEventPlay(storyEventInfo)) {
                                        Work.player.CancelMovePosition();
                                        f_eventID = mapEvent.ID;
                                        SetPhase(PHASE_EVENT_PLAY, false);
                                    }
                                }
                                break;
                            case MapData.Event.Type.Gimmick:
                                GimmickEventInfo gimmickEventInfo = Data.GetGimmickEventInfo(mapEvent.ID);
                                if (gimmickEventInfo != null &&
                                    gimmickEventInfo.gimmickID == 0 &&
                                    CanEventPlay(gimmickEventInfo)) {
                                    if (gimmickEventInfo.executableCharacterID <= 0 ||
                                        Work.player.GetType() == Data.GetCharacterInfo(gimmickEventInfo.executableCharacterID).type) {
                                        Work.player.CancelMovePosition();
                                        f_eventID = mapEvent.ID;
                                        SetPhase(PHASE_EVENT_PLAY, false);
                                    }
                                }
                                break;
                            case MapData.Event.Type.Tutorial:
                                TutorialEventInfo tutorialEventInfo = Data.GetTutorialEventInfo(mapEvent.ID);
                                // Tutorial floor events fire only while their flag is unset;
                                // _EventPlay sets the flag when the tutorial ends.
                                if(tutorialEventInfo != null && !Work.playData.IsFlagSet(tutorialEventInfo.flagNo) && CanEventPlay(tutorialEventInfo)) {
                                    Work.routeGuide.ResetRoute();
                                    Work.directionKey.Hide();
                                    Work.attackKey.Hide();
                                    Work.player.CancelMovePosition();
                                    Work.gameMenu.Close();
                                    f_tutorialEventInfo = tutorialEventInfo;
                                    SetPhase(PHASE_EVENT_PLAY, false);
                                }
                                break;
                        }
                    }
                    // 移動中
                    if (Work.player.IsPositionMoving()) {
                        // ルート移動中
                        if (Work.player.GetMoveMode() == MapObject.MoveMode.MapChipList) {
                            // ルートガイドを表示する
                            Work.routeGuide.SetTargetStage(Work.stage);
                            // During a route move, the guide shows the route that remains.
                            Work.routeGuide.SetRoute(Work.player.GetRouteByMapChipNo());
                        }
                    // 移動終わっていたら
                    } else {
                        // When a route or direction-list move stopped because a move was rejected,
                        // the reject is cleared and MovePlayerToDirection retries in the current
                        // facing with events enabled, so the object in front can react.
                        switch (Work.player.GetMoveMode()) {
                            case MapObject.MoveMode.DirectionList:
                            case MapObject.MoveMode.MapChipList:
                                // 移動拒否状態のまま止まっていたら
                                if (Work.player.IsPositionMoveReject()) {
                                    Work.player.ResetPositionMoveReject();
                                    f_eventEnabled = true;
                                    MovePlayerToDirection(Direction.Neutral);
                                } else {
                                    // ルートガイドを隠す
                                    Work.routeGuide.ResetRoute();
                                }
                                break;
                            default:
                                // ルートガイドを隠す
                                Work.routeGuide.ResetRoute();
                                break;
                        }
                    }
                }
                // スタート地点を新しく設定（移動キャンセルした場合など）
                if (f_startMapChipNo != Work.player.GetMapChipNoOnPosition(Direction.Neutral)) {
                    f_startMapChipNo = 0;
                }
            }
        }
        /// <summary>
        /// Attacks in the facing direction only when Work.equippedItemType is nonzero, and returns
        /// the result of the player's AttackTo; otherwise it returns false. _PlayerMove refreshes
        /// Work.equippedItemType whenever it is entered from another phase.
        /// </summary>
        private bool AttackToFront() {
            // プレイヤー足元タッチから呼ばれたら、前方に攻撃
            if (Work.equippedItemType != 0) {
                return Work.player.AttackTo(null, MapObject.DamageMode.OnSite);
            }
            return false;
        }

        /// <summary>
        /// Rejects a null, non-hittable or dead target before checking the equipment, then attacks
        /// that enemy.
        /// </summary>
        private bool AttackToEnemy(Enemy enemy) {
            // 敵がやられていたら攻撃しない
            if (enemy == null || !enemy.IsHitEnabled() || enemy.IsDead()) {
                return false;
            }
            if (Work.equippedItemType != 0) {
                return Work.player.AttackTo(enemy, MapObject.DamageMode.OnSite);
            }
            return false;
        }

        private bool SpeakWithCharacter(Character character) {
            return false;
        }

        private MapChip GetMapChip(int mapChipNo, Stage.Layer stageLayer = Stage.Layer.FloorAndWall) {
            return Work.stage.GetMapChip(mapChipNo, stageLayer);
        }

        /// <summary>
        /// The script player gets pause group H, separate from the groups F and G that the phases
        /// pause around events and menus.
        /// </summary>
        private void CreateScriptPlayer() {
            if (Work.rpgScriptPlayer == null) {
                Work.rpgScriptPlayer = AddTask(typeof(RpgScriptPlayer)) as RpgScriptPlayer;
                Work.rpgScriptPlayer.SetPauseGroup(PauseGroup.H);
            }
        }

        private void DeleteScriptPlayer() {
            if (Work.rpgScriptPlayer != null) {
                Work.rpgScriptPlayer.Exit();
                Work.rpgScriptPlayer = null;
            }
        }

        /// <summary>
        /// Each create helper adds its task only when the Work slot is empty, and each delete
        /// helper calls Exit and clears the slot, so either can be called repeatedly.
        /// </summary>
        private void CreateFaceWindow() {
            if (Work.faceWindow == null) {
                Work.faceWindow = AddTask(typeof(FaceWindow)) as FaceWindow;
            }
        }

        private void DeleteFaceWindow() {
            if (Work.faceWindow != null) {
                Work.faceWindow.Exit();
                Work.faceWindow = null;
            }
        }

        private void CreateSelectWindow() {
            if (Work.selectWindow == null) {
                Work.selectWindow = AddTask(typeof(SelectWindow)) as SelectWindow;
            }
        }

        private void DeleteSelectWindow() {
            if (Work.selectWindow != null) {
                Work.selectWindow.Exit();
                Work.selectWindow = null;
            }
        }

        private void CreateGameMenu() {
            if (Work.gameMenu == null) {
                Work.gameMenu = AddTask(typeof(GameMenu)) as GameMenu;
            }
        }

        private void DeleteGameMenu() {
            if (Work.gameMenu != null) {
                Work.gameMenu.Exit();
                Work.gameMenu = null;
            }
        }

        private void CreateSkipMenu() {
            if (Work.skipMenu == null) {
                Work.skipMenu = AddTask(typeof(SkipMenu)) as SkipMenu;
            }
        }

        private void DeleteSkipMenu() {
            if (Work.skipMenu != null) {
                Work.skipMenu.Exit();
                Work.skipMenu = null;
            }
        }

        /// <summary>
        /// Created hidden. ControlPlayerMove shows the key when a drag, a joypad direction or a
        /// fixed layout needs it.
        /// </summary>
        private void CreateDirectionKey() {
            if (Work.directionKey == null) {
                Work.directionKey = AddTask(typeof(DirectionKey)) as DirectionKey;
                Work.directionKey.Hide();
            }
        }

        private void DeleteDirectionKey() {
            if (Work.directionKey != null) {
                Work.directionKey.Exit();
                Work.directionKey = null;
            }
        }

        private void CreateAttackKey() {
            if (Work.attackKey == null) {
                Work.attackKey = AddTask(typeof(AttackKey)) as AttackKey;
                Work.attackKey.Hide();
            }
        }

        private void DeleteAttackKey() {
            if (Work.attackKey != null) {
                Work.attackKey.Exit();
                Work.attackKey = null;
            }
        }

        private void CreateShotTarget() {
            if (Work.shotTarget == null) {
                Work.shotTarget = AddTask(typeof(ShotTarget)) as ShotTarget;
                Work.shotTarget.SetTargetMapObject(null);
            }
        }

        private void DeleteShotTarget() {
            if (Work.shotTarget != null) {
                Work.shotTarget.Exit();
                Work.shotTarget = null;
            }
        }

        private void CreateRouteGuide() {
            if (Work.routeGuide == null) {
                Work.routeGuide = AddTask(typeof(RouteGuide)) as RouteGuide;
            }
        }

        private void DeleteRouteGuide() {
            if (Work.routeGuide != null) {
                Work.routeGuide.Exit();
                Work.routeGuide = null;
            }
        }

        /// <summary>
        /// For every non-null slot, the object is removed from the stage's map object list before
        /// Exit, and the slot is cleared.
        /// </summary>
        private void DeleteCharacter() {
            for (int i = 0; i < Work.characters.Length; i++) {
                if (Work.characters[i] != null) {
                    Work.stage.RemoveMapObjectFromList(Work.characters[i]);
                    Work.characters[i].Exit();
                    Work.characters[i] = null;
                }
            }
        }

        /// <summary>
        /// Variant for a single object: clears every slot that holds this reference.
        /// </summary>
        private void DeleteEnemy(Enemy enemy) {
            for (int i = 0; i < Work.enemies.Length; i++) {
                if (Work.enemies[i] == enemy) {
                    Work.stage.RemoveMapObjectFromList(enemy);
                    Work.enemies[i].Exit();
                    Work.enemies[i] = null;
                }
            }
        }

        private void DeleteEnemy() {
            for (int i = 0; i < Work.enemies.Length; i++) {
                if (Work.enemies[i] != null) {
                    Work.stage.RemoveMapObjectFromList(Work.enemies[i]);
                    Work.enemies[i].Exit();
                    Work.enemies[i] = null;
                }
            }
        }

        private void DeleteItem(Item item) {
            for (int i = 0; i < Work.items.Length; i++) {
                if (Work.items[i] == item) {
                    Work.stage.RemoveMapObjectFromList(item);
                    item.Exit();
                    Work.items[i] = null;
                }
            }
        }

        private void DeleteItem() {
            for (int i = 0; i < Work.items.Length; i++) {
                if (Work.items[i] != null) {
                    Work.stage.RemoveMapObjectFromList(Work.items[i]);
                    Work.items[i].Exit();
                    Work.items[i] = null;
                }
            }
        }

        private void DeleteGimmick(Gimmick gimmick) {
            for (int i = 0; i < Work.gimmicks.Length; i++) {
                if (Work.gimmicks[i] == gimmick) {
                    Work.stage.RemoveMapObjectFromList(gimmick);
                    gimmick.Exit();
                    Work.gimmicks[i] = null;
                }
            }
        }

        private void DeleteGimmick() {
            for (int i = 0; i < Work.gimmicks.Length; i++) {
                if (Work.gimmicks[i] != null) {
                    Work.stage.RemoveMapObjectFromList(Work.gimmicks[i]);
                    Work.gimmicks[i].Exit();
                    Work.gimmicks[i] = null;
                }
            }
        }

        /// <summary>ステージの表示位置を設定する</summary>
        public void SetViewPositionOfStage(float x, float y, bool centering = false) {
            // Centering turns a map position into a view offset of (x - 128, -190 - y). Example:
            // the position (64, -96) becomes (-64, -94).
            if (centering) {
                x = -128 + x;
                y = -190 - y;
            }
            Work.stage.SetViewPosition(x, y);
        }

        public void SetViewPositionOfStage(Vector2 viewPosition, bool centering = false) {
            SetViewPositionOfStage(viewPosition.x, viewPosition.y, centering);
        }

        /// <summary>ステージの表示位置を設定する</summary>
        public void SetViewPositionOfStage(int mapChipNo, bool centering = false) {
            // Converts a chip number to a position: the column is no % width and the row no /
            // width, scaled by the chip size with y negative. Example: width 20, chip 45, chips
            // 32x32 gives column 5, row 2, position (160, -64). Numbers outside the map are
            // ignored.
            Size mapSizeByMapChip = Work.stage.GetMapSize();
            // チェック
            if ((mapChipNo >= 0) && (mapChipNo < (mapSizeByMapChip.w * mapSizeByMapChip.h))) {
                Size mapChipSize = Work.stage.GetMapChipSize();
                float positionX = (mapChipNo % mapSizeByMapChip.w) * mapChipSize.w;
                float positionY = -(mapChipNo / mapSizeByMapChip.w) * mapChipSize.h;

                SetViewPositionOfStage(positionX, positionY, centering);
            }
        }

        public void UpdateMessageSpeed() {
            // messageSpeed indexes this table; for example index 2 passes 50 to
            // SetMessageOutputCpf. Both the message and the tutorial windows get the same value.
            float[] speed = {0.5f, 1.0f, 50f};
            if(Work.messageWindow != null) {
                Work.messageWindow.SetMessageOutputCpf(speed[(int)Work.playData.messageSpeed]);
            }
            if(Work.tutorialWindow != null) {
                Work.tutorialWindow.SetMessageOutputCpf(speed[(int)Work.playData.messageSpeed]);
            }
        }
        public void UpdateTextResolution() {
            if (Work.messageWindow != null) {
                Work.messageWindow.SetTextResolution(Work.playData.textResolution);
            }
        }

        /// <summary>ステージの表示位置を取得する</summary>
        private Vector2 GetViewPositionOfStage() {
            return Work.stage.GetViewPosition();
        }

        /// <summary>
        /// One tick per player-move frame that was not sent to another phase earlier in that frame.
        /// </summary>
        private void UpdatePlayTime() {
            Work.playData.playTime++;
        }

        /// <summary>
        /// Stops at 0. OnUpdate decides in which phases it runs.
        /// </summary>
        private void UpdateEventRestTime() {
            if (Work.playData.eventRestTime > 0) {
                Work.playData.eventRestTime--;
            }
        }

        /// <summary>
        /// Called only from _PlayerMove, so the ad block time passes only during free movement.
        /// </summary>
        private void UpdateMovieAdsDisableTime() {
            if (Work.playData.movieAdsDisableTime > 0) {
                Work.playData.movieAdsDisableTime--;
            }
        }

        /// <summary>
        /// Applies to every non-null entry of Work.characters, not only party members.
        /// </summary>
        private void SetCharacterMoveSpeedAll(float speed) {
            for (int i = 0; i < Work.characters.Length; i++) {
                if (Work.characters[i] != null) {
                    Work.characters[i].SetMoveSpeed(speed);
                }
            }
        }

        private void ResetEnemyMoveSpeedAll() {
            for (int i = 0; i < Work.enemies.Length; i++) {
                if (Work.enemies[i] != null) {
                    Work.enemies[i].SetMoveSpeed(Work.enemies[i].GetOriginalMoveSpeed());
                }
            }
        }

        public bool IsPlayerMove() {
            return (GetPhase() == PHASE_PLAYER_MOVE);
        }

        /// <summary>
        /// True during both door phases. IsGameOver uses the same phases to ignore deaths while the
        /// player passes a door.
        /// </summary>
        public bool IsDoorOpened() {
            return (GetPhase() == PHASE_DOOR_OPEN) || (GetPhase() == PHASE_DOOR_DEMO);
        }

        public bool IsEventPlaying() {
            return (GetPhase() == PHASE_EVENT_PLAY);
        }

        /// <summary>
        /// Dry run of AddItemToBag. Map and document items always fit because they only set a flag.
        /// Otherwise matching stacks absorb up to maxNum each, and any leftover needs an empty
        /// slot; a count of 0 means the item's default num. Example: maxNum 5, a stack of 4 and
        /// count 3 gives 1 absorbed, 2 left, and true if a slot is empty.
        /// </summary>
        public bool CanAddItemToBag(int itemType, int count = 1) {
            if (itemType == 0) {
                return false;
            }
            ItemInfo itemInfo = Data.GetItemInfoBySerialNo(itemType);
            if (count == 0) {
                count = itemInfo.num;
            }

            // マップアイテムは袋に入れない
            for (int i = 0; i < Work.mapItemTypeList.Count; i++) {
                if (Work.mapItemTypeList[i] == itemType) {
                    return true;
                }
            }

            // 資料アイテムは袋に入れない
            for (int i = 0; i < Work.documentItemTypeList.Count; i++) {
                if (Work.documentItemTypeList[i] == itemType) {
                    return true;
                }
            }

            // 基本スロットに同じアイテムがないかチェック
            for (int i = 0; i < Work.numBelongingsInBag; i++) {
                if (Work.belongingsInBag[i].itemType == itemType) {
                    if (Work.belongingsInBag[i].count + count > itemInfo.maxNum) {
                        int addCount = itemInfo.maxNum - Work.belongingsInBag[i].count;
                        count -= addCount;
                    }
                    else {
                        count = 0;
                    }
                }
                if (count <= 0) {
                    return true;
                }
            }
            // 基本スロットの空き領域を検索
            for (int i = 0; i < Work.numBelongingsInBag; i++) {
                if (Work.belongingsInBag[i].itemType == 0) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Map and document items set their had-flag instead of entering the bag. Other items fill
        /// matching stacks up to maxNum, and whatever remains goes into the first empty slot as one
        /// stack.
        /// </summary>
        public bool AddItemToBag(int itemType, int count = 1) {
            if (itemType == 0) {
                return false;
            }
            ItemInfo itemInfo = Data.GetItemInfoBySerialNo(itemType);
            if (count == 0) {
                count = itemInfo.num;
            }

            // マップアイテム図鑑にはフラグを立てて袋に入れない
            for (int i = 0; i < Work.mapItemTypeList.Count; i++) {
                if (Work.mapItemTypeList[i] == itemType) {
                    // The flag offset is the item's position in Work.mapItemTypeList, which
                    // CreateMapItemTypeList builds in item-table order.
                    Work.playData.SetFlag(Define.FLAG_MAP_00_HAD + i);
                    return true;
                }
            }

            // 資料図鑑にフラグを立てて袋に入れない
            for (int i = 0; i < Work.documentItemTypeList.Count; i++) {
                if (Work.documentItemTypeList[i] == itemType) {
                    Work.playData.SetFlag(Define.FLAG_DOCUMENT_00_HAD + i);
                    return true;
                }

            }

            if (count > 0) {
                // 基本スロットに同じアイテムがないかチェック
                for (int i = 0; i < Work.numBelongingsInBag; i++) {
                    if (Work.belongingsInBag[i].itemType == itemType) {
                        if (Work.belongingsInBag[i].count + count > itemInfo.maxNum) {
                            int addCount = itemInfo.maxNum - Work.belongingsInBag[i].count;
                            Work.belongingsInBag[i].count += addCount;
                            count -= addCount;
                        } else {
                            Work.belongingsInBag[i].count += count;
                            count = 0;
                        }
                    }
                    if (count <= 0) {
                        return true;
                    }
                }
            }
            // 基本スロットの空き領域を検索
            for (int i = 0; i < Work.numBelongingsInBag; i++) {
                if (Work.belongingsInBag[i].itemType == 0) {
                    Work.belongingsInBag[i].itemType = itemType;
                    Work.belongingsInBag[i].count = count;
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Map and document items just clear their flag. Bag stacks of the type are lowered one at
        /// a time. A stack that empties is cleared, and unequipped if it was Bakabon's equipped
        /// tray, and the rest moves on to the next stack. Example: stacks of 2 and 5 with count 3
        /// leaves the first empty and the second at 4. False means not enough was found, after
        /// removing what could be removed.
        /// </summary>
        public bool RemoveItemFromBag(int itemType, int count = 1) {
            if (itemType == 0) {
                return false;
            }

            // これら二つの図鑑は使用済みフラグをオフにするだけ
            // マップアイテム図鑑は使用済みフラグをオフにするだけ
            for (int i = 0; i < Work.mapItemTypeList.Count; i++) {
                if (Work.mapItemTypeList[i] == itemType) {
                    Work.playData.ResetFlag(Define.FLAG_MAP_00_HAD + i);
                    return true;
                }
            }

            // 資料図鑑は使用済みフラグをオフにするだけ
            for (int i = 0; i < Work.documentItemTypeList.Count; i++) {
                if (Work.documentItemTypeList[i] == itemType) {
                    Work.playData.ResetFlag(Define.FLAG_DOCUMENT_00_HAD + i);
                    return true;
                }
            }

            for (int i = 0; i < Work.numBelongingsInBag; i++) {
                if (Work.belongingsInBag[i].itemType == itemType) {
                    do {
                        count--;
                        if (--Work.belongingsInBag[i].count <= 0) {
                            // 装備を外す
                            if (Work.player.GetType() == Character.Type.Bakabon &&
                                Work.playData.equippedItemTrayNo == i) {
                                Work.playData.equippedItemTrayNo = -1;
                            }
                            Work.belongingsInBag[i].itemType = 0;
                            Work.belongingsInBag[i].count = 0;
                            break;
                        }
                    } while (count > 0);

                    if (count <= 0) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Rejects trays outside 0 to numBelongingsInBag - 1. The stack may drop to 0 or below, in
        /// which case the slot is cleared.
        /// </summary>
        public bool RemoveItemFromBagByTrayNo(int trayNo, int count = 1) {
            if (trayNo < 0) {
                return false;
            }
            if (trayNo >= Work.numBelongingsInBag) {
                return false;
            }

            if (Work.belongingsInBag[trayNo].itemType != 0) {
                Work.belongingsInBag[trayNo].count -= count;
                if(Work.belongingsInBag[trayNo].count <= 0) {
                    Work.belongingsInBag[trayNo].itemType = 0;
                    Work.belongingsInBag[trayNo].count = 0;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Full means that none of the first numBelongingsInBag slots has item type 0.
        /// </summary>
        public bool IsFullItemOfBag() {
            for (int i = 0; i < Work.numBelongingsInBag; i++) {
                if (Work.belongingsInBag[i].itemType == 0) {
                    return false;
                }
            }
            return true;
        }

        public bool IsFullItemOfBox() {
            for (int i = 0; i < Work.playData.belongingsInBox.Length; i++) {
                if (Work.playData.belongingsInBox[i].itemType == 0) {
                    return false;
                }
            }
            return true;
        }

        private Item.Category GetItemCategory(int itemType) {
            return Data.GetItemInfoBySerialNo(itemType).category;
        }

        /// <summary>
        /// Rebuilt from the item table in list order. Each serial number's position is the offset
        /// used for the map had-flags.
        /// </summary>
        private void CreateMapItemTypeList() {
            Work.mapItemTypeList.Clear();
            List<ItemInfo> dataList = Data.GetItemInfoList();
            foreach (ItemInfo data in dataList) {
                if (data.category == Item.Category.Map) {
                    Work.mapItemTypeList.Add(data.serialNo);
                }
            }
        }

        /// <summary>
        /// Same as the map list, for File items and the document had-flags.
        /// </summary>
        private void CreateDocumentItemTypeList() {
            Work.documentItemTypeList.Clear();
            List<ItemInfo> dataList = Data.GetItemInfoList();
            foreach (ItemInfo data in dataList) {
                if (data.category == Item.Category.File) {
                    Work.documentItemTypeList.Add(data.serialNo);
                }
            }
        }

        /// <summary>
        /// True if one slot alone holds at least count; stacks are not added together. Example: two
        /// stacks of 2 with count 3 gives false.
        /// </summary>
        public bool HaveItemInBox(int itemType, int count = 1) {
            for (int i = 0; i < Work.playData.belongingsInBox.Length; i++) {
                if (Work.playData.belongingsInBox[i].itemType == itemType && Work.playData.belongingsInBox[i].count >= count) {
                    return true;
                }
            }
            return false;
        }

        public bool HaveItemInBag(int itemType, int count = 1) {
            for (int i = 0; i < Work.numBelongingsInBag; i++) {
                if (Work.belongingsInBag[i].itemType == itemType && Work.belongingsInBag[i].count >= count) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only the current bag is checked, not the box.
        /// </summary>
        public bool HaveItemInBelonging(int itemType, int count = 1) {
            return HaveItemInBag(itemType, count);
        }

        /// <summary>
        /// Returns the first story event in table order that belongs to this map, is auto-play and
        /// passes CanEventPlay, or -1 if there is none.
        /// </summary>
        public int SearchAutoPlayEventID(int mapID) {
            List<StoryEventInfo> eventInfoList = Data.GetStoryEventInfoList();
            foreach (StoryEventInfo eventInfo in eventInfoList) {
                if (eventInfo.mapID == mapID && eventInfo.autoPlay && CanEventPlay(eventInfo)) {
                    return eventInfo.ID;
                }
            }
            return -1;
        }

        /// <summary>
        /// An event passes only if it is enabled and every condition holds. Flags must match, with
        /// unknown flag defines skipped; item-event obtained flags must match; owning each listed
        /// item must match; the used item must be in the use list when one is given; the player
        /// must match unless the option is CharacterCreate; and every listed party member must be
        /// present.
        /// </summary>
        public bool CanEventPlay(EventInfo eventInfo, EventPlayOption option = EventPlayOption.None) {
            if (!eventInfo.enabled) {
                return false;
            }

            // フラグ判定
            foreach (EventInfo.Flag flagInfo in eventInfo.flagList) {
                FlagInfo info = Data.GetFlagInfoByDefine(flagInfo.define);
                if (info != null) {
                    if (Work.playData.IsFlagSet(info.no) != flagInfo.check) {
                        return false;
                    }
                }
            }

            // 取得アイテム判定
            foreach (EventInfo.ObtainItem obtainItem in eventInfo.obtainItemList) {
                ItemEventInfo info = Data.GetItemEventInfo(obtainItem.ID);
                if (info != null) {
                    if (Work.playData.IsFlagSet(info.flagNo) != obtainItem.obtained) {
                        return false;
                    }
                }
            }

            // 所持アイテム判定
            foreach (EventInfo.BelongingItem belongingItem in eventInfo.belongingItemList) {
                int itemType = Data.GetItemInfo(belongingItem.ID).serialNo;
                // A count of 0 requires that the item is not owned. Any other count only requires
                // HaveItem to be true, not a minimum amount.
                if (Work.playData.HaveItem(itemType) != (belongingItem.count == 0 ? false : true)) {
                    return false;
                }
            }

            // 使用アイテム判定
            if (eventInfo.useItemIDList.Count > 0) {
                bool pass = false;
                foreach (int itemID in eventInfo.useItemIDList) {
                    if (Data.GetItemInfo(itemID).serialNo == Work.useItemType) {
                        pass = true;
                        break;
                    }
                }
                if (pass != true) {
                    return false;
                }
            }

            // プレイヤーキャラクター判定
            // キャラクター作成時は無視する。
            if (option != EventPlayOption.CharacterCreate) {
                if (!IsSamePlayer(eventInfo.playerID)) {
                    return false;
                }
            }

            // パーティメンバー判定
            if (eventInfo.partyMemberIDList.Count > 0) {
                foreach (int partyMemberID in eventInfo.partyMemberIDList) {
                    if (!ExistsMemberInParty(Data.GetCharacterInfo(partyMemberID).type)) {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// A playerID of 0 or less accepts any player. Otherwise a player must exist and have that
        /// character's type.
        /// </summary>
        public bool IsSamePlayer(int playerID) {
            if (playerID > 0) {
                if (Work.player == null || Work.player.GetType() != Data.GetCharacterInfo(playerID).type) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Bubble sort on the stored party types over the first GetNumOfPartyMember slots, smaller
        /// sortPriority first; equal priorities keep their order. Filled slots must be packed at
        /// the front before it runs.
        /// </summary>
        public void SortPartyMemberByPriority() {
            int numOfPartyMember = GetNumOfPartyMember();
            if (numOfPartyMember >= 2) {
                for (int i = 0; i < numOfPartyMember - 1; i++) {
                    for (int j = numOfPartyMember - 1; j > i; j--) {
                        if (f_characterSortPriorities[(int)Work.playData.partyMemberTypes[j]] < f_characterSortPriorities[(int)Work.playData.partyMemberTypes[j - 1]]) {
                            Character.Type characterType = Work.playData.partyMemberTypes[j];
                            Work.playData.partyMemberTypes[j] = Work.playData.partyMemberTypes[j - 1];
                            Work.playData.partyMemberTypes[j - 1] = characterType;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the type into the first empty slot, then packs, sorts and rebuilds
        /// Work.partyMembers. Returns false if the same type is met before an empty slot, or if no
        /// slot is free.
        /// </summary>
        public bool AddMemberToParty(Character.Type characterType) {
            for (int i = 0; i < Work.playData.partyMemberTypes.Length; i++) {
                Character.Type partyMemberType = Work.playData.partyMemberTypes[i];
                if (partyMemberType == Character.Type.None) {
                    Work.playData.partyMemberTypes[i] = characterType;
                    PackEmptyOfPartyMember();
                    SortPartyMemberByPriority();
                    UpdatePartyMember();
                    return true;
                }
                else if (partyMemberType == characterType) {
                    return false;
                }
            }
            return false;
        }

        public void RemoveAllMemberFromParty() {
            for (int i = 0; i < Work.playData.partyMemberTypes.Length; i++) {
                Work.playData.partyMemberTypes[i] = Character.Type.None;
            }
            UpdatePartyMember();
        }

        /// <summary>
        /// Clears the first matching slot, then packs and rebuilds. No sort follows, because
        /// packing keeps the order of the remaining members.
        /// </summary>
        public bool RemoveMemberFromParty(Character.Type characterType) {
            for (int i = 0; i < Work.playData.partyMemberTypes.Length; i++) {
                Character.Type partyMemberType = Work.playData.partyMemberTypes[i];
                if (partyMemberType == characterType) {
                    Work.playData.partyMemberTypes[i] = Character.Type.None;
                    PackEmptyOfPartyMember();
                    UpdatePartyMember();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// One forward pass that moves each empty slot one place toward the end. Example: [A, None,
        /// B, C] becomes [A, B, None, C] and then [A, B, C, None].
        /// </summary>
        public void PackEmptyOfPartyMember() {
            for (int i = 0; i < Work.playData.partyMemberTypes.Length - 1; i++) {
                if (Work.playData.partyMemberTypes[i] == Character.Type.None) {
                    Work.playData.partyMemberTypes[i] = Work.playData.partyMemberTypes[i + 1];
                    Work.playData.partyMemberTypes[i + 1] = Character.Type.None;
                }
            }
        }

        public int GetNumOfPartyMember() {
            int num = 0;
            for (int i = 0; i < Work.playData.partyMemberTypes.Length; i++) {
                if (Work.playData.partyMemberTypes[i] != Character.Type.None) {
                    num++;
                }
            }
            return num;
        }

        public bool ExistsMemberInParty(Character.Type characterType) {
            for (int i = 0; i < Work.playData.partyMemberTypes.Length; i++) {
                if (Work.playData.partyMemberTypes[i] == characterType) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares the live Character references in Work.partyMembers, while the type overload
        /// reads the types stored in play data.
        /// </summary>
        public bool ExistsMemberInParty(Character character) {
            for (int i = 0; i < Work.partyMembers.Length; i++) {
                if (Work.partyMembers[i] == character) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds Work.partyMembers from the stored types, taking the first character of each
        /// type in Work.characters. Both ignore lists restart with only the player. Each member
        /// joins the movement list and gets draw priority 1 + its slot, and its chip and direction
        /// are saved unless GetMapChipNoOnPosition() returns 0.
        /// </summary>
        public void UpdatePartyMember() {
            Work.excludeMapObjectListAtRS.Clear();
            Work.excludeMapObjectListAtRS.Add(Work.player);
            Work.excludeMapObjectListAtMove.Clear();
            Work.excludeMapObjectListAtMove.Add(Work.player);
            for (int i = 0; i < Work.partyMembers.Length; i++) {
                Work.partyMembers[i] = null;
            }
            for (int partyMemberTypeIndex = 0; partyMemberTypeIndex < Work.playData.partyMemberTypes.Length; partyMemberTypeIndex++) {
                Character.Type characterType = Work.playData.partyMemberTypes[partyMemberTypeIndex];
                if (characterType != Character.Type.None) {
                    for (int characterIndex = 0; characterIndex < Work.characters.Length; characterIndex++) {
                        Character character = Work.characters[characterIndex];
                        if (character != null && character.GetType() == characterType) {
                            Work.partyMembers[partyMemberTypeIndex] = character;
                            Work.excludeMapObjectListAtMove.Add(character);
                            character.SetDrawPriority(1 + partyMemberTypeIndex);
                            if (character.GetMapChipNoOnPosition() != 0) {
                                Work.playData.partyMemberMapChipNos[partyMemberTypeIndex] = character.GetMapChipNoOnPosition(Direction.Neutral);
                                Work.playData.partyMemberDirections[partyMemberTypeIndex] = character.GetDirection();
                            }
                            break;
                        }
                    }
                } else {
                    Work.partyMembers[partyMemberTypeIndex] = null;
                }
            }
        }

        public Character GetCharacterFromPartyMember(Character.Type characterType) {
            for (int i = 0; i < Work.partyMembers.Length; i++) {
                Character member = Work.partyMembers[i];
                if (member != null) {
                    if (member.GetType() == characterType) {
                        return member;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// At a chip center, shifts the trail of saved positions back by one slot. Slot 0 then
        /// takes the current chip unless it already equals the player's destination, and it takes
        /// the player's direction. Example: [5, 4, 3] becomes [5, 5, 4] before slot 0 is updated.
        /// </summary>
        public void UpdatePartyMemberPosition() {
            if (Work.player != null) {
                if (Work.player.IsInJustCenterOfMapChip()) {
                    for (int i = Work.playData.partyMemberMapChipNos.Length - 1; i > 0; i--) {
                        Work.playData.partyMemberMapChipNos[i] = Work.playData.partyMemberMapChipNos[i - 1];
                        Work.playData.partyMemberDirections[i] = Work.playData.partyMemberDirections[i - 1];
                    }
                    if (Work.player.GetDestMapChipNo() != Work.playData.partyMemberMapChipNos[0]) {
                        Work.playData.partyMemberMapChipNos[0] = Work.playData.currentMapChipNo;
                    }
                    Work.playData.partyMemberDirections[0] = Work.playData.playerDirection;
                }
            }
        }

        /// <summary>
        /// While the player moves, its chip and direction are copied to play data. Each idle,
        /// undamaged, living member that is not on its saved chip is sent there at the player's
        /// speed: by route search during free movement, by a direct chip move in other phases.
        /// </summary>
        public void MovePartyMember() {
            if (Work.player != null) {
                if (Work.player.IsPositionMoving()) {
                    Work.playData.currentMapChipNo = Work.player.GetMapChipNoOnPosition(Direction.Neutral);
                    Work.playData.playerDirection = Work.player.GetDirection();
                }
            }
            for (int i = 0; i < Work.partyMembers.Length; i++) {
                Character member = Work.partyMembers[i];
                if (member != null) {
                    if (!member.IsPositionMoving() &&
                        !member.IsDamage() &&
                        !member.IsDead() &&
                        member.GetMapChipNoOnPosition(Direction.Neutral) != Work.playData.partyMemberMapChipNos[i]) {
                        member.SetMoveSpeed(Work.player.GetMoveSpeed());
                        if (IsPlayerMove()) {
                            member.MovePositionByRouteSearch(Work.playData.partyMemberMapChipNos[i], true, Work.stage.GetMapObjectList(), Work.stage.GetMapObjectList());
                        }
                        else {
                            member.MovePositionByMapChipNo(Work.playData.partyMemberMapChipNos[i], true, Work.stage.GetMapObjectList());
                        }
                    }
                }
            }
        }

        private void CreateStageLight() {
            if (Work.stageLight == null) {
                Work.stageLight = AddTask(typeof(StageLight)) as StageLight;
            }
        }

        private void DeleteStageLight() {
            if (Work.stageLight != null) {
                Work.stageLight.Exit();
                Work.stageLight = null;
            }
        }

        /// <summary>残り時間ゲージを作成</summary>
        private void CreateLimitTimer() {
            if (Work.limitTimer == null) {
                Work.limitTimer = AddTask(typeof(LimitTimer)) as LimitTimer;
            }
        }

        /// <summary>残り時間ゲージを削除</summary>
        private void DeleteLimitTimer() {
            if (Work.limitTimer != null) {
                Work.limitTimer.Exit();
                Work.limitTimer = null;
            }
        }

        /// <summary>
        /// Returns the nearest on-screen enemy by straight-line distance in x and y, starting from
        /// a limit of 9999. With no enemy on screen it returns null.
        /// </summary>
        public Enemy GetEnemyToNearest() {
            Enemy targetEnemy = null;
            float targetDistance = 9999;

            Vector3 playerPosition = Work.player.GetPosition();
            List<MapObject> mapObjectList = Work.stage.GetEnemyList();
            foreach (MapObject mapObject in mapObjectList) {
                Vector3 mapObjectPosition = mapObject.GetPosition();
                if (mapObject.IsInScreen()) {
                    float distance = Mathf.CalcDistance(playerPosition.x, playerPosition.y, mapObjectPosition.x, mapObjectPosition.y);
                    if (targetDistance > distance) {
                        targetEnemy = (Enemy)mapObject;
                        targetDistance = distance;
                    }
                }
            }
            return targetEnemy;
        }

        /// <summary>
        /// Deaths are ignored while a door phase runs. Otherwise a dead player or any dead party
        /// member ends the game.
        /// </summary>
        private bool IsGameOver() {
            // ドア開中はゲームオーバーにならない
            if(GetPhase() == PHASE_DOOR_OPEN || GetPhase() == PHASE_DOOR_DEMO) {
                return false;
            }
            if (Work.player != null && Work.player.IsDead()) {
                return true;
            }
            foreach(Character member in Work.partyMembers) {
                if (member != null && member.IsDead()) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Turns the script player's death signal into the matching death event ID. On a match it
        /// stores the ID in f_eventID and saves the player's chip and direction in Work for
        /// RestoreGame.
        /// </summary>
        private bool IsBakabonDead() {
            int eventID = -1;
            switch (Work.rpgScriptPlayer.GetSignal()) {
                case RpgScriptPlayer.Signal.BakabonDiedOfPoison:
                    eventID = Define.EVENT_ID_BAKABON_DIED_OF_POISON;
                    break;
                case RpgScriptPlayer.Signal.BakabonDiedOfPlant:
                    eventID = Define.EVENT_ID_BAKABON_DIED_OF_PLANT;
                    break;
                case RpgScriptPlayer.Signal.BakabonDiedOfHouseBlast:
                    eventID = Define.EVENT_ID_BAKABON_DIED_OF_HOUSE_BLAST;
                    break;
            }
            if (eventID != -1) {
                f_eventID = eventID;
                Work.tempCurrentMapChipNo = Work.player.GetMapChipNoOnPosition(Direction.Neutral);
                Work.tempPlayerDirection = Work.player.GetDirection();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first auto-playable tutorial in table order whose flag is unset and which
        /// passes CanEventPlay.
        /// </summary>
        private TutorialEventInfo SearchPlayableTutorialEvent() {
            List<TutorialEventInfo> eventList = Data.GetTutorialEventInfoList();
            foreach(TutorialEventInfo eventInfo in eventList) {
                if(eventInfo.autoPlayable && !Work.playData.IsFlagSet(eventInfo.flagNo) && CanEventPlay(eventInfo)) {
                    return eventInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Plays the head of the queue and removes it. Item events, IDs 130000 to 139999, run
        /// script 100100 with the item's serial number and the event ID as arguments. Message
        /// events, IDs 140000 to 149999, run their own script with the event ID as argument 0.
        /// Others run their script with no arguments.
        /// </summary>
        private void PlayEventInEventList() {
            Pause(PauseGroup.G, true);
            EventInfo eventInfo = f_eventInfoList[0];
            // アイテム取得イベントなら
            if (IsItemEvent(eventInfo.ID)) {
                Work.rpgScriptPlayer.Play(100100);
                Work.rpgScriptPlayer.SetArgs(0, Data.GetItemInfo(((ItemEventInfo)eventInfo).itemID).serialNo);
                Work.rpgScriptPlayer.SetArgs(1, eventInfo.ID);
            }
            // メッセージなら
            else if (IsMessageEvent(eventInfo.ID)) {
                Work.rpgScriptPlayer.Play(f_eventInfoList[0].scriptID);
                Work.rpgScriptPlayer.SetArgs(0, eventInfo.ID);
            }
            else {
                Work.rpgScriptPlayer.Play(f_eventInfoList[0].scriptID);
            }
            f_eventInfoList.RemoveAt(0); 
        }

        private bool IsItemEvent(int eventID) {
            if (eventID >= 130000 && eventID <= 139999) {
                return true;
            }
            return false;
        }

        private bool IsMessageEvent(int eventID) {
            if (eventID >= 140000 && eventID <= 149999) {
                return true;
            }
            return false;
        }

        // 便利メソッド
        public Enemy AddEnemy(Enemy.Type enemyType) {
            // Returns null when enemyEntryEnabled is off. Several types share one class and are
            // told apart by a SetType call after AddTask (Yawn1, Yawn2, Plant42); Plant42_1 gets
            // no SetType call. Types not listed get a Zombie1.
            Enemy newEnemy = null;
            // 敵配置フラグが有効なら生成する
            if (Work.playData.enemyEntryEnabled) {
                switch (enemyType) {
                    case Enemy.Type.Zombie1:
                        newEnemy = AddTask(typeof(Zombie1)) as Enemy;
                        break;
                    case Enemy.Type.Zombie2:
                        newEnemy = AddTask(typeof(Zombie2)) as Enemy;
                        break;
                    case Enemy.Type.Zombie3:
                        newEnemy = AddTask(typeof(Zombie3)) as Enemy;
                        break;
                    case Enemy.Type.Zombie4:
                        newEnemy = AddTask(typeof(Zombie4)) as Enemy;
                        break;
                    case Enemy.Type.Zombie4_2:
                        newEnemy = AddTask(typeof(Zombie4_2)) as Enemy;
                        break;
                    case Enemy.Type.Zombie5:
                        newEnemy = AddTask(typeof(Zombie5)) as Enemy;
                        break;
                    case Enemy.Type.Zombie6:
                        newEnemy = AddTask(typeof(Zombie6)) as Enemy;
                        break;
                    case Enemy.Type.Cerberus:
                        newEnemy = AddTask(typeof(Cerberus)) as Enemy;
                        break;
                    case Enemy.Type.Crow:
                        newEnemy = AddTask(typeof(Crow)) as Enemy;
                        break;
                    case Enemy.Type.Hunter:
                        newEnemy = AddTask(typeof(Hunter)) as Enemy;
                        break;
                    case Enemy.Type.Spider:
                        newEnemy = AddTask(typeof(Spider)) as Enemy;
                        break;
                    case Enemy.Type.BabySpider:
                        newEnemy = AddTask(typeof(BabySpider)) as Enemy;
                        break;
                    case Enemy.Type.Chimera:
                        newEnemy = AddTask(typeof(Chimera)) as Enemy;
                        break;
                    case Enemy.Type.BlackTiger:
                        newEnemy = AddTask(typeof(BlackTiger)) as Enemy;
                        break;
                    case Enemy.Type.Adder:
                        newEnemy = AddTask(typeof(Adder)) as Enemy;
                        break;
                    case Enemy.Type.Wasp:
                        newEnemy = AddTask(typeof(Wasp)) as Enemy;
                        break;
                    case Enemy.Type.Neptune1:
                        newEnemy = AddTask(typeof(Neptune1)) as Enemy;
                        break;
                    case Enemy.Type.Neptune2:
                        newEnemy = AddTask(typeof(Neptune2)) as Enemy;
                        break;
                    case Enemy.Type.Plant1:
                        newEnemy = AddTask(typeof(Plant1)) as Enemy;
                        break;
                    case Enemy.Type.Plant2:
                        newEnemy = AddTask(typeof(Plant2)) as Enemy;
                        break;
                    case Enemy.Type.Tyrant:
                        newEnemy = AddTask(typeof(Tyrant)) as Enemy;
                        break;
                    case Enemy.Type.SuperTyrant:
                        newEnemy = AddTask(typeof(SuperTyrant)) as Enemy;
                        break;
                    case Enemy.Type.Yawn1_1:
                        newEnemy = AddTask(typeof(Yawn1)) as Enemy;
                        newEnemy.SetType(Enemy.Type.Yawn1_1);
                        break;
                    case Enemy.Type.Yawn1_2:
                        newEnemy = AddTask(typeof(Yawn1)) as Enemy;
                        newEnemy.SetType(Enemy.Type.Yawn1_2);
                        break;
                    case Enemy.Type.Yawn1_3:
                        newEnemy = AddTask(typeof(Yawn1)) as Enemy;
                        newEnemy.SetType(Enemy.Type.Yawn1_3);
                        break;
                    case Enemy.Type.Yawn1_4:
                        newEnemy = AddTask(typeof(Yawn1)) as Enemy;
                        newEnemy.SetType(Enemy.Type.Yawn1_4);
                        break;
                    case Enemy.Type.Yawn1_5:
                        newEnemy = AddTask(typeof(Yawn1)) as Enemy;
                        newEnemy.SetType(Enemy.Type.Yawn1_5);
                        break;
                    case Enemy.Type.Yawn1_6:
                        newEnemy = AddTask(typeof(Yawn1)) as Enemy;
                        newEnemy.SetType(Enemy.Type.Yawn1_6);
                        break;
                    case Enemy.Type.Yawn1_7:
                        newEnemy = AddTask(typeof(Yawn1)) as Enemy;
                        newEnemy.SetType(Enemy.Type.Yawn1_7);
                        break;
                    case Enemy.Type.Yawn2_1:
                        newEnemy = AddTask(typeof(Yawn2)) as Enemy;
                        newEnemy.SetType(Enemy.Type.Yawn2_1);
                        break;
                    case Enemy.Type.Yawn2_2:
                        newEnemy = AddTask(typeof(Yawn2)) as Enemy;
                        newEnemy.SetType(Enemy.Type.Yawn2_2);
                        break;
                    case Enemy.Type.Yawn2_3:
                        newEnemy = AddTask(typeof(Yawn2)) as Enemy;
                        newEnemy.SetType(Enemy.Type.Yawn2_3);
                        break;
                    case Enemy.Type.Yawn2_4:
                        newEnemy = AddTask(typeof(Yawn2)) as Enemy;
                        newEnemy.SetType(Enemy.Type.Yawn2_4);
                        break;
                    case Enemy.Type.Yawn2_5:
                        newEnemy = AddTask(typeof(Yawn2)) as Enemy;
                        newEnemy.SetType(Enemy.Type.Yawn2_5);
                        break;
                    case Enemy.Type.Yawn2_6:
                        newEnemy = AddTask(typeof(Yawn2)) as Enemy;
                        newEnemy.SetType(Enemy.Type.Yawn2_6);
                        break;
                    case Enemy.Type.Yawn2_7:
                        newEnemy = AddTask(typeof(Yawn2)) as Enemy;
                        newEnemy.SetType(Enemy.Type.Yawn2_7);
                        break;
                    case Enemy.Type.Plant42_1:
                        newEnemy = AddTask(typeof(Plant42)) as Enemy;
                        break;
                    case Enemy.Type.Plant42_2:
                        newEnemy = AddTask(typeof(Plant42)) as Enemy;
                        newEnemy.SetType(Enemy.Type.Plant42_2);
                        break;
                    case Enemy.Type.Plant42_3:
                        newEnemy = AddTask(typeof(Plant42)) as Enemy;
                        newEnemy.SetType(Enemy.Type.Plant42_3);
                        break;
                    case Enemy.Type.Plant42_4:
                        newEnemy = AddTask(typeof(Plant42)) as Enemy;
                        newEnemy.SetType(Enemy.Type.Plant42_4);
                        break;
                    case Enemy.Type.Plant42_5:
                        newEnemy = AddTask(typeof(Plant42)) as Enemy;
                        newEnemy.SetType(Enemy.Type.Plant42_5);
                        break;
                    case Enemy.Type.PlantB:
                        newEnemy = AddTask(typeof(PlantB)) as Enemy;
                        break;
                    case Enemy.Type.Wall:
                        newEnemy = AddTask(typeof(Wall)) as Enemy;
                        break;
                    case Enemy.Type.SpiderWeb:
                        newEnemy = AddTask(typeof(SpiderWeb)) as Enemy;
                        break;
                    case Enemy.Type.Plant42_Root:
                        newEnemy = AddTask(typeof(Plant42Root)) as Enemy;
                        break;
                    default:
                        newEnemy = AddTask(typeof(Zombie1)) as Enemy;
                        break;
                }
            }
            return newEnemy;
        }
        /// <summary>
        /// Creates the weapon task for an item type, or returns null for any other type. Both
        /// rocket launcher item types share one class, and the grenade gun class follows the bullet
        /// type that ReloadEquippedItem recorded in grenadeGunItemType.
        /// </summary>
        private Weapon AddWeapon(int itemType) {
            Weapon weapon = null;
            switch (itemType) {
                case Define.ITEM_TYPE_WEAPON_HAMMER:
                    weapon = AddTask(typeof(Hammer)) as Weapon;
                    break;
                case Define.ITEM_TYPE_WEAPON_WATER_GUN:
                    weapon = AddTask(typeof(WaterGun)) as Weapon;
                    break;
                case Define.ITEM_TYPE_WEAPON_SHOT_GUN:
                    weapon = AddTask(typeof(ShotGun)) as Weapon;
                    break;
                case Define.ITEM_TYPE_WEAPON_MAGNUM_GUN:
                    weapon = AddTask(typeof(MagnumGun)) as Weapon;
                    break;
                case Define.ITEM_TYPE_WEAPON_FLAMETHROWER:
                    weapon = AddTask(typeof(Flamethrower)) as Weapon;
                    break;
                case Define.ITEM_TYPE_WEAPON_ROCKET_LAUNCHER:
                    weapon = AddTask(typeof(RocketLauncher)) as Weapon;
                    break;
                case Define.ITEM_TYPE_WEAPON_INFINITE_ROCKET_LAUNCHER:
                    weapon = AddTask(typeof(RocketLauncher)) as Weapon;
                    break;
                case Define.ITEM_TYPE_WEAPON_GRENADE_GUN:
                    switch (Work.playData.grenadeGunItemType) {
                        case Define.ITEM_TYPE_BULLET2_FOR_GRENADE_GUN:
                            weapon = AddTask(typeof(GrenadeGun2)) as Weapon;
                            break;
                        case Define.ITEM_TYPE_BULLET3_FOR_GRENADE_GUN:
                            weapon = AddTask(typeof(GrenadeGun3)) as Weapon;
                            break;
                        default:
                            weapon = AddTask(typeof(GrenadeGun1)) as Weapon;
                            break;
                    }
                    break;
            }
            return weapon;
        }
        /// <summary>
        /// Both end points are put on the weapon depth before firing. Returns null when the item
        /// type is not a weapon.
        /// </summary>
        public Weapon ShotWeapon(int itemType, Vector3 startPosition, Vector3 endPosition) {
            Weapon weapon = AddWeapon(itemType);
            if (weapon != null) {
                startPosition.z = Define.Z_WEAPON;
                endPosition.z = Define.Z_WEAPON;
                weapon.SetTargetStage(Work.stage);
                weapon.SetPosition(0, 0, Define.Z_WEAPON);
                weapon.Shot(startPosition, endPosition);
            }
            return weapon;
        }
        public Weapon ShotWeapon(int itemType, int startMapChipNo, int endMapChipNo) {
            Weapon weapon = AddWeapon(itemType);
            if (weapon != null) {
                weapon.SetTargetStage(Work.stage);
                weapon.SetPosition(0, 0, Define.Z_WEAPON);
                weapon.Shot(startMapChipNo, endMapChipNo);
            }
            return weapon;
        }

        /// <summary>
        /// Starts an event only during free movement, and returns false in every other phase.
        /// </summary>
        public bool PlayEvent(int eventID) {
            if (GetPhase() != PHASE_PLAYER_MOVE) {
                return false;
            }

            f_eventID = eventID;
            SetPhase(PHASE_EVENT_PLAY, false);
            return true;
        }

        private void CreateMessageWindow() {
            if (Work.messageWindow == null) {
                Work.messageWindow = AddTask(typeof(MessageWindow)) as MessageWindow;
                Work.messageWindow.SetPosition(0, -100, Define.Z_MESSAGE_WINDOW);
            }
        }
        private void DeleteMessageWindow() {
            if (Work.messageWindow != null) {
                Work.messageWindow.Exit();
                Work.messageWindow = null;
            }
        }

        private void CreateLongMessageWindow() {
            if (Work.longMessageWindow == null) {
                Work.longMessageWindow = AddTask(typeof(LongMessageWindow)) as LongMessageWindow;
                Work.longMessageWindow.SetPosition(0, -100, Define.Z_MESSAGE_WINDOW);
            }
        }
        private void DeleteLongMessageWindow() {
            if (Work.longMessageWindow != null) {
                Work.longMessageWindow.Exit();
                Work.longMessageWindow = null;
            }
        }
        private void CreateTutorialWindow() {
            if (Work.tutorialWindow == null) {
                Work.tutorialWindow = AddTask(typeof(TutorialWindow)) as TutorialWindow;
                Work.tutorialWindow.SetPosition(0, -100, Define.Z_TUTORIAL_WINDOW);
            }
        }
        private void DeleteTutorialWindow() {
            if (Work.tutorialWindow != null) {
                Work.tutorialWindow.Exit();
                Work.tutorialWindow = null;
            }
        }

        /// <summary>
        /// Returns the weapon power of the item in the equipped tray for Character.Type.Bakabon.
        /// Any other player type, no equipped tray, an empty tray or a non-weapon item gives 0.
        /// </summary>
        public int GetAttackPointOfEquippedItem() {
            if (Work.player.GetType() == Character.Type.Bakabon && Work.playData.equippedItemTrayNo != -1) {
                int itemType = Work.belongingsInBag[Work.playData.equippedItemTrayNo].itemType;
                if (itemType != 0) {
                    ItemInfo itemInfo = Data.GetItemInfoBySerialNo(itemType);
                    WeaponInfo weaponInfo = Data.GetWeaponInfo(itemInfo.ID);
                    if (weaponInfo != null) {
                        DebugPrint("attackPoint:" + weaponInfo.power);
                        return weaponInfo.power;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// A count of -1 marks unlimited use, so it counts as usable like any positive count.
        /// </summary>
        public bool IsEquippedItemEnabled() {
            if (Work.player.GetType() == Character.Type.Bakabon && Work.playData.equippedItemTrayNo != -1) {
                int itemType = Work.belongingsInBag[Work.playData.equippedItemTrayNo].itemType;
                int count = Work.belongingsInBag[Work.playData.equippedItemTrayNo].count;
                if (itemType != 0) {
                    if (count > 0 || count == -1) {
                        return true;
                    }
                }
            }
            return false;
        }
        public int GetEquippedItemType() {
            if (Work.player.GetType() == Character.Type.Bakabon && Work.playData.equippedItemTrayNo != -1) {
                return Work.belongingsInBag[Work.playData.equippedItemTrayNo].itemType;
            }
            return 0;
        }
        /// <summary>
        /// Any nonzero count, including -1, allows a shot.
        /// </summary>
        public bool CanEquippedItemShot() {
            if (Work.player.GetType() == Character.Type.Bakabon && Work.playData.equippedItemTrayNo != -1) {
                int count = Work.belongingsInBag[Work.playData.equippedItemTrayNo].count;
                return (count == 0) ? false : true;
            }
            return false;
        }
        /// <summary>
        /// True if another bag slot holds an item that has a synthesis entry with the equipped
        /// item.
        /// </summary>
        public bool CanEquippedItemReload() {
            if (Work.player.GetType() == Character.Type.Bakabon && Work.playData.equippedItemTrayNo != -1) {
                int itemType = Work.belongingsInBag[Work.playData.equippedItemTrayNo].itemType;

                ItemInfo weaponItemInfo = Data.GetItemInfoBySerialNo(itemType);
                for (int i = 0; i < Work.numBelongingsInBag; i++) {
                    if (i != Work.playData.equippedItemTrayNo) {
                        int tempItemType = Work.belongingsInBag[i].itemType;
                        ItemInfo itemInfo = Data.GetItemInfoBySerialNo(tempItemType);

                        ItemSynthesisInfo synthesisInfo = Data.GetItemSynthesisInfo(weaponItemInfo.ID, itemInfo.ID);
                        if (synthesisInfo != null) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Takes ammo from the first other slot whose item synthesizes with the equipped one. The
        /// equipped count is replaced, not added to, by up to maxNum taken from that slot, and the
        /// slot is cleared when empty. Example: maxNum 6 and a source of 10 gives equipped 6 and a
        /// source of 4.
        /// </summary>
        public bool ReloadEquippedItem() {
            if (Work.playData.equippedItemTrayNo != -1) {
                int equippedItemType = Work.belongingsInBag[Work.playData.equippedItemTrayNo].itemType;

                ItemInfo equippedItemInfo = Data.GetItemInfoBySerialNo(equippedItemType);
                for (int i = 0; i < Work.numBelongingsInBag; i++) {
                    if (i != Work.playData.equippedItemTrayNo) {
                        int itemType = Work.belongingsInBag[i].itemType;
                        ItemInfo itemInfo = Data.GetItemInfoBySerialNo(itemType);

                        ItemSynthesisInfo synthesisInfo = Data.GetItemSynthesisInfo(equippedItemInfo.ID, itemInfo.ID);
                        if (synthesisInfo != null) {
                            int count = Work.belongingsInBag[i].count;
                            if (equippedItemInfo.maxNum <= count) {
                                count = equippedItemInfo.maxNum;
                            }
                            Work.belongingsInBag[Work.playData.equippedItemTrayNo].count = count;
                            Work.belongingsInBag[i].count -= count;
                            if (Work.belongingsInBag[i].count <= 0) {
                                Work.belongingsInBag[i].itemType = 0;
                                Work.belongingsInBag[i].count = 0;
                            }
                            // グレネードガンならアイテムタイプを記録
                            if (equippedItemType == Define.ITEM_TYPE_WEAPON_GRENADE_GUN) {
                                Work.playData.grenadeGunItemType = itemType;
                            }
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Lowers the equipped count, stopping at 0. Unlimited (-1) counts and the hammer are never
        /// consumed. Example: a count of 2 consuming 3 gives 0.
        /// </summary>
        public void ConsumeEquippedItem(int count = 1) {
            if (Work.playData.equippedItemTrayNo != -1) {
                // 弾数が無限大 or 槌なら処理しない
                if (Work.belongingsInBag[Work.playData.equippedItemTrayNo].count == -1 ||
                    Work.belongingsInBag[Work.playData.equippedItemTrayNo].itemType == Define.ITEM_TYPE_WEAPON_HAMMER) {
                    return;
                }
                int resCount = Work.belongingsInBag[Work.playData.equippedItemTrayNo].count - count;
                if (resCount < 0) {
                    resCount = 0;
                }
                Work.belongingsInBag[Work.playData.equippedItemTrayNo].count = resCount;
            }
        }

        private void PlayItemUseEvent()
        {
            // アイテム使用
            if (Work.useItemType != 0)
            {
                ItemInfo itemInfo = Data.GetItemInfoBySerialNo(Work.useItemType);
                if (itemInfo.afterUseScripID > 0)
                {
                    // スクリプト設定
                    f_eventID = itemInfo.afterUseScripID;
                    // イベント実行状態へ
                    SetPhase(PHASE_EVENT_PLAY, false);
                }
            }
        }

        /// <summary>
        /// After each event, every enemy is put back into the given pause group.
        /// </summary>
        private void SetEnemyPauseGroup(PauseGroup pauseGroup) {
            for(int i = 0;i < Work.enemies.Length;i ++) {
                if(Work.enemies[i] != null) {
                    Work.enemies[i].SetPauseGroup(pauseGroup);
                }
            }
        }

        /// <summary>
        /// Prepares a continue from the death flag. Poison or plant deaths clear the stage, switch
        /// to Ahona at the chip saved by IsBakabonDead, return to lastMapID unless it is 200430 or
        /// 200630, reset the timer and flags, and return true. A house-blast death restarts the
        /// alarm and timer; a wall death resets Wall enemies; otherwise a running timer script
        /// keeps or resets its time.
        /// </summary>
        private bool RestoreGame() {
            if (Work.playData.IsFlagSet(Data.GetFlagInfoByDefine(Define.EVENT_ID_BAKABON_DIED_OF_POISON).no) ||
                Work.playData.IsFlagSet(Data.GetFlagInfoByDefine(Define.EVENT_ID_BAKABON_DIED_OF_PLANT).no)) {
                    Work.excludeMapObjectListAtRS.Clear();
                    Work.excludeMapObjectListAtMove.Clear();
                    DeleteCharacter();
                    DeleteEnemy();
                    DeleteItem();
                    DeleteGimmick();
                    Work.playData.playerCharacterType = Character.Type.Ahona;
                    Work.playData.currentMapChipNo = Work.tempCurrentMapChipNo;
                    Work.playData.playerDirection = Work.tempPlayerDirection;
                    if (Work.playData.IsFlagSet(Data.GetFlagInfoByDefine(Define.EVENT_ID_BAKABON_DIED_OF_POISON).no)) {
                        if(Work.playData.lastMapID != 200430) {
                            Work.playData.currentMapID = Work.playData.lastMapID;
                        }
                        Work.playData.lastMapID = 0;
                        Work.playData.eventRestTime = Data.GetSystemParam(Define.SYSTEM_PARAM_TIME_LIMIT_OF_POISON);
                        Work.playData.ResetFlag(Data.GetFlagInfoByDefine(Define.EVENT_ID_POISON_TIMER).no);
                        Work.playData.ResetFlag(Data.GetFlagInfoByDefine(Define.EVENT_ID_BAKABON_DIED_OF_POISON).no);
                    } else {
                        if (Work.playData.lastMapID != 200630) {
                            Work.playData.currentMapID = Work.playData.lastMapID;
                        }
                        Work.playData.lastMapID = 0;
                        Work.playData.eventRestTime = Data.GetSystemParam(Define.SYSTEM_PARAM_TIME_LIMIT_OF_PLANT);
                        Work.playData.ResetFlag(Data.GetFlagInfoByDefine(Define.EVENT_ID_PLANT_TIMER).no);
                        Work.playData.ResetFlag(Data.GetFlagInfoByDefine(Define.EVENT_ID_BAKABON_DIED_OF_PLANT).no);
                    }
                    return f_continuedByAhona = true;
            }
            else if (Work.playData.IsFlagSet(Data.GetFlagInfoByDefine(Define.EVENT_ID_BAKABON_DIED_OF_HOUSE_BLAST).no)) {
                // The remaining time is raised to the map's limit but never lowered. Example: a
                // limit of 600 with 700 left keeps 700.
                int timeLimitOfHouseBlast = GetTimeLimitOfHouseBlast();
                if (timeLimitOfHouseBlast > Work.playData.eventRestTime) {
                    Work.playData.eventRestTime = timeLimitOfHouseBlast;
                }
                Work.playData.ResetFlag(Data.GetFlagInfoByDefine(Define.EVENT_ID_HOUSE_BLAST_TIMER).no);
                Work.playData.ResetFlag(Data.GetFlagInfoByDefine(Define.EVENT_ID_BAKABON_DIED_OF_HOUSE_BLAST).no);
                Work.rpgScriptPlayer.Play(Define.EVENT_ID_ALARM_STRAT);
                Work.rpgScriptPlayer.SetArgs(0, Work.playData.currentMapID);
                RpgScriptPlayer rpgScriptPlayer = Work.rpgScriptPlayer.GetChildRpgScriptPlayer(1);
                if (rpgScriptPlayer != null) {
                    rpgScriptPlayer.Play(Define.EVENT_ID_HOUSE_BLAST_TIMER);
                }
                Work.eventRestTimeUpdateEnabled = true;
                Work.limitTimer.Show();
            }
            else if (Work.playData.IsFlagSet(Data.GetFlagInfoByDefine(Define.EVENT_ID_BAKABON_DIED_OF_WALL).no)) {
                for (int i = 0; i < Work.enemies.Length; i++) {
                    if ((Work.enemies[i] != null) && (Work.enemies[i].GetType() == Enemy.Type.Wall)) {
                        Work.enemies[i].Reset();
                        Work.playData.ResetFlag(Data.GetFlagInfoByDefine(Define.EVENT_ID_BAKABON_DIED_OF_WALL).no);
                    }
                }
            }
            else if (Work.player.GetType() == Character.Type.Bakabon) {
                RpgScriptPlayer childScriptPlayer = Work.rpgScriptPlayer.GetChildRpgScriptPlayer(1);
                if (childScriptPlayer != null && childScriptPlayer.GetScriptID() == Define.EVENT_ID_HOUSE_BLAST_TIMER) {
                    int timeLimitOfHouseBlast = GetTimeLimitOfHouseBlast();
                    if (timeLimitOfHouseBlast > Work.playData.eventRestTime) {
                        Work.playData.eventRestTime = timeLimitOfHouseBlast;
                    }
                    Work.eventRestTimeUpdateEnabled = true;
                    Work.limitTimer.Show();
                }
            }
            else if (Work.player.GetType() == Character.Type.Ahona) {
                RpgScriptPlayer childScriptPlayer = Work.rpgScriptPlayer.GetChildRpgScriptPlayer(1);
                if (childScriptPlayer != null) {
                    switch (childScriptPlayer.GetScriptID()) {
                        case Define.EVENT_ID_POISON_TIMER:
                            Work.playData.eventRestTime = Data.GetSystemParam(Define.SYSTEM_PARAM_TIME_LIMIT_OF_POISON);
                            break;
                        case Define.EVENT_ID_PLANT_TIMER:
                            Work.playData.eventRestTime = Data.GetSystemParam(Define.SYSTEM_PARAM_TIME_LIMIT_OF_PLANT);
                            break;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Two stage map numbers have their own limit parameter; every other map uses the first
        /// one.
        /// </summary>
        private int GetTimeLimitOfHouseBlast() {
            int time = 0;
            switch (Work.stage.GetMapNo()) {
                case 200960:
                    time = Data.GetSystemParam(Define.SYSTEM_PARAM_TIME_LIMIT_OF_HOUSE_BLAST_2);
                    break;
                case 201190:
                    time = Data.GetSystemParam(Define.SYSTEM_PARAM_TIME_LIMIT_OF_HOUSE_BLAST_3);
                    break;
                default:
                    time = Data.GetSystemParam(Define.SYSTEM_PARAM_TIME_LIMIT_OF_HOUSE_BLAST_1);
                    break;
            }
            return time;
        }

        /// <summary>
        /// Fills all 24 entries by serial number, so the character table must have serial numbers 0
        /// to 23.
        /// </summary>
        private void CreateCharacterSortPriority() {
            for (int i = 0; i < f_characterSortPriorities.Length; i++) {
                CharacterInfo characterInfo = Data.GetCharacterInfoBySerialNo(i);
                f_characterSortPriorities[i] = characterInfo.sortPriority;
            }
        }

        /// <summary>
        /// Character.Type.Bakabon, or no player at all, uses bag 1 with 10 slots per step: 1 step
        /// plus one step for each of shop items 5 and 6, so both bought gives 30 slots. Any other
        /// player uses bag 2 with 10 slots. Work.belongingsInBag is the play data array itself, so
        /// bag edits change play data directly.
        /// </summary>
        public void UpdateBag() {
            if(Work.player == null || Work.player.GetType() == Character.Type.Bakabon) {
                Work.belongingsInBag = Work.playData.belongingsInBag1;
                int bagTypeNum = 1;
                bagTypeNum += Work.playData.shopItemPurchaseds[5] ? 1 : 0;      // 連射弾を購入した場合
                bagTypeNum += Work.playData.shopItemPurchaseds[6] ? 1 : 0;      // 増殖剤を購入した場合
                Work.numBelongingsInBag = bagTypeNum * 10;
            }
            else {
                Work.belongingsInBag = Work.playData.belongingsInBag2;
                Work.numBelongingsInBag = 10;
            }
        }
    }
}
