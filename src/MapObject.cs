/*
 * Base class for objects that stand on a tile stage. It runs a per-update state machine keyed by
 * the PHASE_ constants, then keeps sprites, life gauge, poison tint, jump hop and map-chip sound
 * cooldown in step. Movement works in steps: MovePosition stores a per-update vector and
 * UpdatePositionMove adds it and clamps at the end point. Lists of chip numbers, lists of
 * directions and route searches are walked one entry per step through the shared cursor
 * f_pmCursor. Attack, damage and death run as timelines on phase time and call virtual hooks for
 * subclasses. SetTargetStage must come before the chip-based methods, which otherwise return
 * false, -1 or null, and images appear only after the prefab-load phase sets f_prefabLoaded.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Evlelia
{
/// <summary>
/// マップオブジェクト。
/// タスクレベル:Task / Lv1
/// </summary>
public class MapObject : Task
{
	/// パーツ
	public enum Parts
	{
		/// <summary>
		/// Values index f_sprites, f_partsPrefabNames and f_positionOffsets. Num gives those arrays
		/// their length. SetPositionOffset, SetColor and SetAlpha also accept Num to mean every
		/// part at once.
		/// </summary>
		Body,		///< 体
		Shadow,		///< 影
		Gauge,		///< ゲージ
		Num,		///< 総数
	}

	//影サイズ
	public enum ShadowSize
	{
		/// <summary>
		/// Values index ShadowImageNames, so the enum order must match the five image names there.
		/// </summary>
		Small,		///< 小
		Middle,		///< 中
		Large,		///< 大
		LargeLarge,	///< 特大
		ExtraLarge,	///< 超特大
	}

	/// 状態
	public enum Action
	{
		/// <summary>
		/// The value indexes the rows of BodyAnimationNames, so new actions must be added in the
		/// same position in both. Num sizes f_defaultActions, which SetAction uses to map each
		/// requested action to the one actually shown.
		/// </summary>
		Wait,			///< 待機
		Move,			///< 移動
		Damage,			///< ダメージ
		Dead_1,			///< 死亡1(遷移用）
		Dead_2,			///< 死亡2(遷移用）
		Attack_1,		///< 攻撃1(素手）
		Attack_2,		///< 攻撃2(ヴィスペル）
		Attack_3,		///< 攻撃3(棍棒）
		Angry,			///< 怒り
		Glad,			///< 喜び
		Sad,			///< 悲しみ
		Surprise,		///< 驚き
		Special_1,
		Special_2,
		Special_3,
		Special_4,
		Special_5,
		Attack_4,		///< 攻撃4(短剣）
		Attack_5,		///< 攻撃5(ギロチン）
		Attack_6,		///< 攻撃6(レーザー）
		Attack_7,		///< 攻撃7(エレキギター）
		Reload_1,		///< リロード1（素手）
		Reload_2,		///< リロード2(ヴィスペル)
		Reload_3,		///< リロード3（棍棒）
		Reload_4,		///< リロード4(短剣)
		Reload_5,		///< リロード5(ギロチン）
		Reload_6,		///< リロード6(レーザー)
		Reload_7,		///< リロード7(エレキギター）
		NoAmmo_1,		///< 弾切れ1（素手）
		NoAmmo_2,		///< 弾切れ2(ヴィスペル)
		NoAmmo_3,		///< 弾切れ3（棍棒）
		NoAmmo_4,		///< 弾切れ4(短剣)
		NoAmmo_5,		///< 弾切れ5(ギロチン）
		NoAmmo_6,		///< 弾切れ6(レーザー)
		NoAmmo_7,		///< 弾切れ7(エレキギター）
		Num				///< 総数
	}
	/// フキダシ
	public enum Feeling
	{
		/// <summary>
		/// The value indexes both FeelingAnimationNames and FeelingSoundNos, which have eight
		/// entries in this same order.
		/// </summary>
		Normal,		///< 0,通常
		Angry,		///< 1,怒り
		Glad,		///< 2,喜び
		Question,	///< 3,疑問
		Silent,		///< 4,沈黙
		Surprise,	///< 5,驚き
		Sweat1,		///< 6,汗1
		Sweat2,		///< 7,汗2
		Num			///< 総数
	}
	// ダメージモード
	public enum DamageMode
	{
		/// <summary>
		/// OnSite is the default for AttackTo and DamageFrom. _Attack switches to KnockBack when
		/// the target shares the attacker's chip.
		/// </summary>
		None,		///< 0,なし
		OnSite,		///< 1,その場
		KnockBack,	///< 2,ノックバック
		Num			///< 総数
	}
	/// 移動モード
	public enum MoveMode
	{
		/// <summary>
		/// MovePositionOfMapChip records the mode. When both lists are set, the direction list
		/// wins.
		/// </summary>
		Normal,		///< 標準
		MapChipList,	///< マップチップ
		DirectionList,	///< 向き
	}

	// ジャンプ種別
	public enum JumpKind
	{
		/// <summary>
		/// The value indexes JumpInfos, so Num is not a valid jump kind.
		/// </summary>
		Normal,		///< 0,通常
		Short,		///< 1,ショート
		High,		///< 2,ハイ
		Num			///< 総数
	}

	/// ジャンプ情報
	protected class JumpInfo
	{
		/// <summary>
		/// UpdateJump uses height as the peak Y offset in pixels and time as the length of one hop
		/// in updates.
		/// </summary>
		public int height;	///< 高さ
		public int time;	///< 時間
		public JumpInfo(int height, int time)
		{
			this.height = height;
			this.time = time;
		}
	}

	/// <summary>
	/// OnUpdate dispatches on these values. A phase with no case here still runs the shared
	/// per-update steps that follow the switch.
	/// </summary>
	protected const int PHASE_IDLE				= 0;
	protected const int PHASE_WAIT_AND_MOVE		= 1;
	protected const int PHASE_ATTACK			= 2;
	protected const int PHASE_DAMAGE			= 4;
	protected const int PHASE_DEAD				= 5;
	protected const int PHASE_WEAPON_RELOAD		= 6;
	protected const int PHASE_PREFAB_LOAD		= 7;

	//////////////////////////////////////////////////////////////////
	//	データ保持用
	//////////////////////////////////////////////////////////////////
	protected int				f_uniqueID;							///< ユニークID

	/// <summary>
	/// While this is null, most map-chip methods bail out early. SetTargetStage also refreshes the
	/// two cached sizes below from the FloorAndWall layer.
	/// </summary>
	protected Stage				f_targetStage;						///< ターゲットステージ
	/// <summary>
	/// f_mapSize is counted in chips, and a chip number is cy * f_mapSize.w + cx. f_mapChipSize is
	/// the pixel size of one chip.
	/// </summary>
	protected Size				f_mapSize = new Size();				///< マップサイズ
	protected Size				f_mapChipSize = new Size();

	/// <summary>
	/// CreateSprite fills this with one sprite per Parts entry. Many methods index it without a
	/// null check, so they are only usable between OnAwake and OnDestroy.
	/// </summary>
	protected StillSprite[]		f_sprites;							///< スプライト
	protected string[]			f_partsPrefabNames = new string[(int)Parts.Num];	///< パーツプレハブ名
	/// <summary>
	/// World position in pixels with Y growing upward. SetPositionOfMapChip places chip row cy at y
	/// = -cy * chip height.
	/// </summary>
	protected Vector3			f_position = new Vector3();			///< 座標
	protected Vector3[]			f_positionOffsets = new Vector3[(int)Parts.Num];	///< 位置オフセット
	protected Position			f_positionOfMapChip = new Position();///< マップチップごとの座標
	protected Vector3			f_scale = new Vector3( 1, 1, 1 );	///< スケール
	protected float				f_rotation;							///< 回転値
	protected Direction			f_direction = Direction.Down;		///< 向き
	protected MapObject.Action	f_action = MapObject.Action.Wait;	///< 状態
	protected ShadowSize		f_shadowSize = ShadowSize.Middle;	///< 影の大きさ
	protected float				f_shadowAlpha = 0.3f;				///< 影のアルファ値
	/// <summary>
	/// Measured in pixels per update along the dominant axis of a step; see MovePosition.
	/// </summary>
	protected float				f_moveSpeed = 4;					///< 移動速度
	protected float				f_originalMoveSpeed = 4;			///< 基本移動速度
	protected bool				f_justCenterOfMapChip;				///< コマの中心に補正をかけた？
	/// <summary>
	/// _Damage saves f_moveSpeed here when damage begins and restores it when damage ends.
	/// </summary>
	protected float				f_savedMoveSpeed;					///< 移動速度退避用
	protected MoveMode			f_moveMode;							///< 移動モード

	protected int				f_attackMapChipNo = -1;				///< 攻撃マップチップ番号
	protected DamageMode		f_damageMode;						///< ダメージモード
	/// <summary>
	/// AttackTo sets this and the attack hooks receive it. It is cleared when the attack ends and
	/// in OnDamageStart.
	/// </summary>
	protected MapObject			f_attackTargetMapObject;			///< 攻撃ターゲット
	protected MapObject			f_attackerMapObject;				///< 攻撃者マップオブジェクト
	protected int				f_lifePointMax = 100;				///< ライフ上限
	protected int				f_lifePoint = 100;					///< ライフ
	protected int				f_attackPoint;						///< 攻撃値
	protected int				f_originalAttackPoint;				///< 基本攻撃値
	protected int				f_attackDistance = 1;				///< 攻撃可能距離
	/// <summary>
	/// Number of updates between the hit moment and the end of the attack phase.
	/// </summary>
	protected int				f_attackTime	 = 15;				///< 攻撃時間
	/// <summary>
	/// Phase time at which the hit or shot resolves. With the default 0 it resolves in the same
	/// update that OnAttackStart runs.
	/// </summary>
	protected int				f_attackTimeLag;					///< 攻撃時間差
	/// <summary>
	/// Zero selects the direct melee path in _Attack and any other value calls OnWeaponShot.
	/// OnPositionMoveEnd re-issues an attack only when this is nonzero.
	/// </summary>
	protected int				f_attackItemType;					///< 攻撃時アイテム(0はなし)
	/// <summary>
	/// AttackTo clears this flag. If nothing sets it before phase time reaches f_attackTimeLag,
	/// OnAttackMiss runs instead of a hit.
	/// </summary>
	protected bool				f_attackEnabled;					///< 攻撃中の攻撃可？
	protected int				f_damagePoint;						///< ダメージ値
	protected int				f_damageTime;						///< ダメージ時間
	/// <summary>
	/// Hit size in pixels, one chip by default. Dividing w and d by the chip size gives the
	/// footprint in chips, which MovePositionOfMapChip and the shadow offset both use.
	/// </summary>
	protected Size				f_size = new Size( Define.MAP_CHIP_SIZE_W, Define.MAP_CHIP_SIZE_H, Define.MAP_CHIP_SIZE_D );	///< あたり判定サイズ
	/// <summary>
	/// While above zero, DamageFrom refuses unless forced. UpdateNoDamageTime counts it down and
	/// blinks the body sprite.
	/// </summary>
	protected int				f_noDamageTime;						///< ダメージなし時間
	/// <summary>
	/// When true, the end of the damage phase reloads f_noDamageTime from the system parameter.
	/// </summary>
	protected bool				f_noDamageTimeEnabled;				///< ダメージなし時間の自動減算可？
	/// <summary>
	/// When false, the Exists* proximity queries ignore this object and it does not block others in
	/// ExistsMapObjectOnMapChip.
	/// </summary>
	protected bool				f_existsEnabled = true;				///< 存在可？
	protected bool				f_hitEnabled = true;				///< 当り判定可？
	/// <summary>
	/// Passed as the second argument of SetPhase when entering the damage phase.
	/// </summary>
	protected bool				f_knockBackEnabled = true;			///< ノックバック可？

	protected int				f_scriptID;							///< スクリプトID
	
	protected bool				f_escaping;							///< 逃げている？

	/// <summary>
	/// Set by MovePosition when a step starts. It stays true while a list still has entries, and
	/// clears only when the last step finishes or CancelMovePosition runs.
	/// </summary>
	protected bool				f_pmRunning;						///< 移動中？
	protected int				f_mapChipNoOnPosition;				///< 座標マップチップ番号
	/// <summary>
	/// Shared index into whichever of f_pmMapChipNos or f_pmDirections is active.
	/// </summary>
	protected int				f_pmCursor;							///< 移動カーソル
	/// <summary>
	/// When true, each axis snaps to f_pmEnd once it reaches or passes it. MovePosition sets it
	/// true for every new step.
	/// </summary>
	protected bool				f_pmEndEnabled				= true;	///< 移動時の終点判定を可能とするかどうか
	protected int[]				f_pmMapChipNos;						///< マップチップ番号リスト
	protected Direction[]		f_pmDirections;						///< 目的地までの向きリスト
	/// <summary>
	/// Set when MovePositionOfMapChip finds the target blocked and cleared when a step starts.
	/// Callers poll it with IsPositionMoveReject.
	/// </summary>
	protected bool				f_pmReject;							///< 移動が拒否された
	/// <summary>
	/// When true, the route is recomputed at every chip centre toward the last entry of the current
	/// list. MovePositionOfMapChip also moves even when the target is blocked.
	/// </summary>
	protected bool				f_pmRouteSerachReview;				///< ルート探索のみ再実行するかどうか
	protected bool				f_pmDirectionChangeable		= true;	///< 移動時向き変更可能フラグ
	protected Vector3			f_pmStart					= new Vector3();	///< 移動スタート位置
	protected Vector3			f_pmEnd						= new Vector3();	///< 移動ゴール位置
	/// <summary>
	/// Per-update delta. Each axis is zeroed when it reaches f_pmEnd, and all three being zero
	/// marks the step as complete.
	/// </summary>
	protected Vector3			f_pmVector					= new Vector3();	///< 加算ベクトル
	/// <summary>
	/// Counts updates spent stopped and is passed to OnPositionMoveStop. It resets to 0 whenever
	/// movement ends.
	/// </summary>
	protected int				f_pmStopTime;						///< 移動停止時間
	/// <summary>
	/// Destination of the last route search. EndMovePosition teleports here when it is nonzero, so
	/// a value of 0 is read as no destination.
	/// </summary>
	protected int				f_pmMapChipNo;						///< 移動目的地マップチップ番号指定
	protected MapObject			f_pmMapObject;						///< 移動目的地マップオブジェクト

	/// <summary>
	/// UpdateImage does nothing until _PrefabLoad sets this.
	/// </summary>
	protected bool				f_prefabLoaded;						///< プレハブのロードが終わったかどうか
	/// <summary>
	/// Extra screen Y added to every part for floating floors and stairs; UpdatePosition recomputes
	/// it each time.
	/// </summary>
	protected float				f_floorY;

	/// <summary>
	/// Maps each requested action to the action actually shown. ResetDefaultAction makes it the
	/// identity and ReplaceAction changes single entries.
	/// </summary>
	protected MapObject.Action[] f_defaultActions = new MapObject.Action[(int)MapObject.Action.Num];	///< アクションタイプ

	protected MapChipEffect.Type f_damageEffectType;
	protected int				f_damageEffectTime = 30;

	protected MapChipEffect.Type f_deadEffectType;
	protected int				f_deadEffectTime = 30;

	/// <summary>
	/// Both are filled when a chip step starts and reset to 0 at move end, at damage start and end,
	/// and on chip change.
	/// </summary>
	protected int				f_destMapChipNo;					///< 移動目的地のマップチップ番号
	protected int				f_fromMapChipNo;					///< 移動元のマップチップ
	/// <summary>
	/// Cached by UpdatePosition and used as the base for every sprite's placement.
	/// </summary>
	protected Vector3			f_screenPosition = new Vector3();	///< スクリーン上のポジション
	/// <summary>
	/// Counts down once per update while the life gauge flag is set. Reaching 0 fades the gauge
	/// out.
	/// </summary>
	protected int				f_lifeGaugeShowTime;				///< ライフゲージ表示時間
	protected bool				f_poisoned;							///< 毒状態？
	/// <summary>
	/// Holds the previous update's poison flag, so the white colour is restored only once after
	/// poison clears.
	/// </summary>
	protected bool				f_lastPoisoned;						///< 直前の毒状態
	
	/// <summary>
	/// SetPositionOfMapChip clears this after a teleport. The next UpdatePositionMove then raises
	/// OnPositionMapChipChanged once with moving = false.
	/// </summary>
	protected bool				f_positionMoveUpdated;
	protected JumpKind			f_jumpKind;							///< 	ジャンプ種別
	protected bool				f_jumping;							///< ジャンプ中？
	/// <summary>
	/// Remaining hops. A count of 0 or less means the jump repeats until EndJump.
	/// </summary>
	protected int				f_jumpCount;						///< ジャンプ回数
	protected int				f_jumpTime;							///< ジャンプ時間

	/// <summary>
	/// EntryMapChipEffect records the effect type of the last chip it examined here.
	/// </summary>
	protected int				f_lastMapChipEffectType;			///< 直前に踏んだマップチップのエフェクトタイプ

	/// <summary>
	/// UpdatePosition scales this by 0.001 into f_z to order sprites that share a screen row.
	/// </summary>
	protected int				f_drawPriority;						///< 描画順
	protected float				f_z;								///< Z座標
	protected Feeling			f_feeling;							///< フキダシ
	protected StillSprite		f_feelingSprite;					///< フキダシスプライト
	
	/// <summary>
	/// Cooldown in updates during which EntryMapChipSound stays silent.
	/// </summary>
	protected int				f_mapChipSoundInvalidTime;			///< コマ音が無効な時間

	/// <summary>
	/// The route-search list is a private copy that also contains this object. The move list is a
	/// private copy used by blocking checks during each step.
	/// </summary>
	protected List<MapObject>	f_pmExcludeMapObjectListAtRS;		///< マップオブジェクトのリスト：ルート検索時に除外するリスト
	protected List<MapObject>	f_pmExcludeMapObjectListAtMove;		///< マップオブジェクトのリスト：移動時に除外するリスト

	/// フキダシのアニメーション名
	private static string[,] FeelingAnimationNames = {
		{ "normal_b",   "normal_f",   "normal_l",   "normal_r" },
		{ "angry_b",    "angry_f",    "angry_l",    "angry_r" },
		{ "glad_b",     "glad_f",     "glad_l",     "glad_r" },
		{ "question_b", "question_f", "question_l", "question_r" },
		{ "silent_b",   "silent_f",   "silent_l",   "silent_r" },
		{ "surprise_b", "surprise_f", "surprise_l", "surprise_r" },
		{ "sweat1_b",   "sweat1_f",   "sweat1_l",   "sweat1_r" },
		{ "sweat2_b",   "sweat2_f",   "sweat2_l",   "sweat2_r" },
	};
	/// フキダシのサウンド番号(-1はなし)
	private static int[] FeelingSoundNos = { -1, Define.SE_ANGER, Define.SE_JOY, Define.SE_QUESTION, -1, Define.SE_EXCLAMATION, Define.SE_SWEATS, Define.SE_SWEATS_2 };
	/// 体のアニメーション名
	private static readonly string[,] BodyAnimationNames = {
		{ "wait_b",     "wait_f",     "wait_l",     "wait_r" },
		{ "move_b",     "move_f",     "move_l",     "move_r" },
		{ "damage_b",   "damage_f",   "damage_l",   "damage_r" },
		{ "dead1_b",    "dead1_f",    "dead1_l",    "dead1_r" },
		{ "dead2_b",    "dead2_f",    "dead2_l",    "dead2_r" },
		{ "attack1_b",  "attack1_f",  "attack1_l",  "attack1_r" },
		{ "attack2_b",  "attack2_f",  "attack2_l",  "attack2_r" },
		{ "attack3_b",  "attack3_f",  "attack3_l",  "attack3_r" },
		{ "angry_b",    "angry_f",    "angry_l",    "angry_r" },
		{ "glad_b",     "glad_f",     "glad_l",     "glad_r" },
		{ "sad_b",      "sad_f",      "sad_l",      "sad_r" },
		{ "surprise_b", "surprise_f", "surprise_l", "surprise_r" },
		{ "special1_b", "special1_f", "special1_l", "special1_r" },
		{ "special2_b", "special2_f", "special2_l", "special2_r" },
		{ "special3_b", "special3_f", "special3_l", "special3_r" },
		{ "special4_b", "special4_f", "special4_l", "special4_r" },
		{ "special5_b", "special5_f", "special5_l", "special5_r" },
		{ "attack4_b",  "attack4_f",  "attack4_l",  "attack4_r" },
		{ "attack5_b",  "attack5_f",  "attack5_l",  "attack5_r" },
		{ "attack6_b",  "attack6_f",  "attack6_l",  "attack6_r" },
		{ "attack7_b",  "attack7_f",  "attack7_l",  "attack7_r" },
		{ "reload1_b",  "reload1_f",  "reload1_l",  "reload1_r" },
		{ "reload2_b",  "reload2_f",  "reload2_l",  "reload2_r" },
		{ "reload3_b",  "reload3_f",  "reload3_l",  "reload3_r" },
		{ "reload4_b",  "reload4_f",  "reload4_l",  "reload4_r" },
		{ "reload5_b",  "reload5_f",  "reload5_l",  "reload5_r" },
		{ "reload6_b",  "reload6_f",  "reload6_l",  "reload6_r" },
		{ "reload7_b",  "reload7_f",  "reload7_l",  "reload7_r" },
		{ "noammo1_b",  "noammo1_f",  "noammo1_l",  "noammo1_r" },
		{ "noammo2_b",  "noammo2_f",  "noammo2_l",  "noammo2_r" },
		{ "noammo3_b",  "noammo3_f",  "noammo3_l",  "noammo3_r" },
		{ "noammo4_b",  "noammo4_f",  "noammo4_l",  "noammo4_r" },
		{ "noammo5_b",  "noammo5_f",  "noammo5_l",  "noammo5_r" },
		{ "noammo6_b",  "noammo6_f",  "noammo6_l",  "noammo6_r" },
		{ "noammo7_b",  "noammo7_f",  "noammo7_l",  "noammo7_r" },
	};
	/// 影のイメージ名
	private static readonly string[] ShadowImageNames = { "small", "middle", "large", "ll", "xl" };

	/// <summary>
	/// Indexed by JumpKind: Normal hops 10 pixels high over 10 updates, Short 5 over 5, and High 15
	/// over 15.
	/// </summary>
	protected static JumpInfo[]	JumpInfos = {			///< ジャンプ情報
		new JumpInfo( 10, 10 ),
		new JumpInfo( 5, 5 ),
		new JumpInfo( 15, 15 ),
	};

	/// <summary>
	/// Static, so every MapObject shares one route searcher.
	/// </summary>
	protected static RouteSearch f_routeSearch = new RouteSearch();									///< ルート検索

	/// <summary>
	/// Offsets are allocated before CreateSprite, and the action map is reset before any SetAction
	/// can read it. The object starts in wait/move, so its images only appear after something
	/// switches it to PHASE_PREFAB_LOAD and that phase completes.
	/// </summary>
	public override void OnAwake()
	{
		SetName( "MapObject" );
		SetPauseGroup( PauseGroup.F );
		for( int i=0; i<(int)Parts.Num; i++ ) {
			f_positionOffsets[i] = new Vector3();
		}
		CreateSprite();
		ResetDefaultAction();
		SetPhase( PHASE_WAIT_AND_MOVE );
	}
	public override void OnStart()
	{
	}
	/// <summary>
	/// The phase handler runs first, so UpdatePosition places the sprites at the position the
	/// handler just moved to within the same update.
	/// </summary>
	public override void OnUpdate()
	{
		switch( GetPhase() ) {
		case PHASE_IDLE:
			_Idle();
			break;
		case PHASE_WAIT_AND_MOVE:
			_WaitAndMove();
			break;
		case PHASE_ATTACK:
			_Attack();
			break;
		case PHASE_DAMAGE:
			_Damage();
			break;
		case PHASE_DEAD:
			_Dead();
			break;
		case PHASE_WEAPON_RELOAD:
			_WeaponReload();
			break;
		case PHASE_PREFAB_LOAD:
			_PrefabLoad();
			break;
		}
		UpdatePosition();
		UpdateLifeGauge();
		UpdatePoison();
		UpdateJump();
		UpdateMapChipSoundInvalidTime();
	}
	public override void OnPause( bool paused )
	{
		// On pause the life gauge is hidden at once rather than faded. While paused, OnPausing
		// keeps the sprites aligned with the stage view.
		if( paused ) {
			if( f_sprites[(int)Parts.Gauge].GetAlpha() > 0 ) {
				f_sprites[(int)Parts.Gauge].SetAlpha( 0 );		// パーツのライフゲージ非表示
			}
		}
	}
	public override void OnPausing()
	{
		UpdatePosition();
	}
	public override void OnDestroy()
	{
		// The speech-bubble sprite is removed before the part sprites; both methods tolerate
		// having nothing to delete.
		DeleteFeelingSprite();
		DeleteSprite();
	}
	
	/// 待機状態の処理
	protected virtual void _Idle()
	{
	}
	/// 状態：待機／移動
	protected virtual void _WaitAndMove()
	{
		// The same two updates also run during the attack phase, so the object can keep walking
		// and blinking while it attacks.
		UpdatePositionMove();
		UpdateNoDamageTime();
	}
	/// 攻撃対象となるマップオブジェクトを取得
	/// @param targetMapObject [in] 攻撃目標
	private MapObject GetAttackMapObject( MapObject targetMapObject )
	{
		// 自分のマップチップ上のオブジェクト
		int mapChipNo = GetMapChipNoOnPosition( Direction.Neutral, false );
		// The object's own chip is checked first. If it is empty or holds only this object, the
		// chip in front is used. Any object of the same runtime type as this one is rejected.
		MapObject mapObject = f_targetStage.GetMapObjectOnMapChip( mapChipNo );
		if( mapObject == null || mapObject == this ) {
			// いなければ正面のマップチップ上のオブジェクト
			mapChipNo = GetMapChipNoInFront();
			mapObject = f_targetStage.GetMapObjectOnMapChip( mapChipNo );
		}
		// 自分と同じ種類のオブジェクトは対象外
		if( mapObject != null && GetType() == mapObject.GetType() ) {
			mapObject = null;
		}
		return mapObject;
	}
	/// 状態：攻撃
	protected virtual void _Attack()
	{
		// Timeline on phase time. With lag 5 and attack time 15, OnAttackStart runs at 0, the hit
		// or shot resolves at 5, and cleanup happens at 20. With lag 0, start and hit share one
		// update.
		if( GetPhaseTime() == 0 ) {
			//攻撃開始
			OnAttackStart( f_attackTargetMapObject, f_attackPoint, f_attackItemType );
		}
		if( GetPhaseTime() == f_attackTimeLag ) {
			if( f_attackEnabled ) {
				if( f_attackItemType == 0 ) {
					// 直接攻撃
					// 自分のマップチップ上にあるオブジェクトを取得
					List<MapObject> mapObjectList = f_targetStage.GetMapObjectListOnMapChip( GetMapChipNoOnPosition( Direction.Neutral, false ) );
					// The list from this object's own chip is passed into the query for the chip
					// in front. Every returned object then goes through CanAttack, which is false
					// in this base class, so hits only land in subclasses that override it.
					mapObjectList = f_targetStage.GetMapObjectListOnMapChip( GetMapChipNoInFront(), mapObjectList );
					foreach( MapObject mapObject in mapObjectList ) {
						if( CanAttack( mapObject ) ) {
							// 攻撃が当たった
							OnAttackHit( mapObject, f_attackPoint, f_attackItemType );
							// Once set, KnockBack stays in f_damageMode for later targets in the
							// same loop and for the rest of the phase.
							if( ExistsMapObjectInSame( mapObject ) ) {
								// 同じマップチップ上にあれば、ノックバック
								f_damageMode = DamageMode.KnockBack;
							}
							// ダメージを与える
							mapObject.DamageFrom( this, f_damageMode, f_attackPoint, 30 );
						}
					}
				} else {
					// 遠距離攻撃
					OnWeaponShot( f_attackTargetMapObject, f_attackItemType );
				}
			} else {
				// 攻撃ミス
				OnAttackMiss();
			}
		}
		// Clears the target and item type before OnAttackEnd runs, then returns to wait/move.
		if( GetPhaseTime() == f_attackTimeLag + f_attackTime ) {
			// 攻撃終了
			f_attackTargetMapObject = null;
			f_attackItemType = 0;
			OnAttackEnd();
			SetPhase( PHASE_WAIT_AND_MOVE );
		}

		// Movement keeps advancing during the whole attack timeline.
		UpdatePositionMove();
		UpdateNoDamageTime();
	}
	/// 遠距離攻撃
	protected virtual void OnWeaponShot( MapObject targetMapObject, int attackItemType )
	{
	}
	/// 状態：ダメージ
	protected virtual void _Damage()
	{
		// Setup happens only when entering from another phase. It gives one update of no-damage
		// time, cancels movement and saves the speed. A fresh hit during damage re-enters the
		// phase but keeps the speed saved the first time.
		if( GetPhaseTime() == 0 ) {
			if( GetLastPhase() != PHASE_DAMAGE ) {
				// ダメージ直後はダメージを受けないように。
				// ダメージ中に状態が変わっても設定
				f_noDamageTime = 1;
				UpdateNoDamageTime();
				
				CancelMovePosition();
				f_savedMoveSpeed = f_moveSpeed;
			}
			
			// 攻撃中だった場合は、攻撃を中断する
			if( GetLastPhase() == PHASE_ATTACK ) {
				OnAttackCancel( f_attackerMapObject );
			}

			// ダメージ開始イベント
			OnDamageStart( f_attackerMapObject, f_damageMode, f_damagePoint );
		}
		// From phase time 24 on, this block restores the saved speed and clears the damage data.
		// OnDamageEnd then switches to dead or wait/move depending on remaining life.
		if( GetPhaseTime() >= 24 ) {
			// ダメージ後、もとの行動に戻る

			// もとの移動速度に戻す
			f_moveSpeed = f_savedMoveSpeed;

			f_attackerMapObject = null;
			f_damageMode = DamageMode.None;
			f_damagePoint = 0;
			if( f_noDamageTimeEnabled ) {
				f_noDamageTime = Data.GetSystemParam( Define.SYSTEM_PARAM_NO_DAMAGE_TIME );
			}

			// ダメージ終了イベント
			OnDamageEnd();
		}

		UpdatePositionMove();
	}
	/// 状態：死亡
	protected virtual void _Dead()
	{
		// OnDeadStart runs at phase time 0. OnDeadEnd runs on every update from phase time 60
		// while the phase stays dead.
		if( GetPhaseTime() == 0 ) {
			// 死亡開始イベント
			OnDeadStart();
		}
		if( GetPhaseTime() >= 60 ) {
			// 死亡終了イベント
			OnDeadEnd();
		}

		UpdatePositionMove();
	}
	/// 状態：リロード
	protected virtual void _WeaponReload()
	{
		UpdateNoDamageTime();
	}

	/// プレハブのロード
	protected virtual void _PrefabLoad()
	{
		// At phase time 0, a load is queued for each part with a prefab name. Later updates poll
		// the loader, and when it is idle the prefabs are bound, images drawn, the phase reset,
		// and OnResourceLoaded called last.
		if( GetPhaseTime() == 0 ) {
			// プレハブのロード
			for( int i=0; i<(int)Parts.Num; i++ ) {
				if( f_partsPrefabNames[i] != null ) {
					resourceLoader.LoadRsPrefab( f_partsPrefabNames[i], Work.game );
				}
			}
		} else if( resourceLoader.IsLoading() == false ) {
			// プレハブの設定
			for( int i=0; i<(int)Parts.Num; i++ ) {
				if( f_partsPrefabNames[i] != null ) {
					f_sprites[i].SetData( f_partsPrefabNames[i] );
				}
			}
			// The flag must be set before UpdateImage, which returns early while it is false.
			f_prefabLoaded = true;
			// 描画
			UpdateImage();
			// 処理修了
			SetPhase( PHASE_WAIT_AND_MOVE );
			// ロード完了後の処理
			OnResourceLoaded();
		}
	}

	/// 移動状態の更新
	protected void UpdatePositionMove()
	{
		// The chip is sampled before this update's step so the later comparison can detect a chip
		// change.
		int newMapChipNoOnPosition = GetMapChipNoOnPosition();
		if( f_positionMoveUpdated == false ) {
			OnPositionMapChipChanged( newMapChipNoOnPosition );
			f_positionMoveUpdated = true;
		}

		if( f_pmRunning == false ) {
			// The stop counter is post-incremented, so the first stopped update passes 0.
			OnPositionMoveStop( f_pmStopTime++ );
			return;
		}
		// Only at an exact chip centre is the next list entry issued. When the review flag is set
		// and an exclude list exists, a new route search targets the list's last entry instead of
		// stepping to the cursor entry.
		if( f_pmMapChipNos != null && IsInJustCenterOfMapChip() ) {
			// マップチップの移動
			if( f_pmRouteSerachReview && f_pmExcludeMapObjectListAtRS != null ) {
				// 再度ルート検索をやり直す：リスト最後の番号を目的地にして再移動
				MovePositionByRouteSearch( f_pmMapChipNos[f_pmMapChipNos.Length-1], f_pmDirectionChangeable, f_pmExcludeMapObjectListAtRS, f_pmExcludeMapObjectListAtMove, false );
			} else {
				MovePositionByMapChipNo( f_pmMapChipNos[f_pmCursor], f_pmDirectionChangeable, f_pmExcludeMapObjectListAtMove );
			}
		}
		// Same as the chip list above but steps one chip in the direction at the cursor. The
		// cursor is shared, so only one list should be active at a time.
		if( f_pmDirections != null && IsInJustCenterOfMapChip() ) {
			// 向きに従った移動
			MovePositionByDirection( f_pmDirections[f_pmCursor], f_pmDirectionChangeable, f_pmExcludeMapObjectListAtMove );
		}

		OnPositionMoveUpdateBefore();
		
		// A step crossing into a new chip resets f_fromMapChipNo and raises the chip-change hook
		// with moving = true.
		f_position += f_pmVector;
		int newMapChipNo = GetMapChipNoOnPosition();
		if( newMapChipNoOnPosition != newMapChipNo ) {
			f_fromMapChipNo = 0;
			OnPositionMapChipChanged( newMapChipNo, true );
		}
		if( f_pmEndEnabled ) {
			// Clamps each axis at the end point. For example, x = 22 with vector 4 and end 24
			// becomes 26, so x snaps to 24 and vector.x becomes 0.
			if( f_pmVector.x > 0 && f_position.x >= f_pmEnd.x || f_pmVector.x < 0 && f_position.x <= f_pmEnd.x ) {
				f_position.x = f_pmEnd.x;
				f_pmVector.x = 0;
			}
			if( f_pmVector.y > 0 && f_position.y >= f_pmEnd.y || f_pmVector.y < 0 && f_position.y <= f_pmEnd.y ) {
				f_position.y = f_pmEnd.y;
				f_pmVector.y = 0;
			}
			if( f_pmVector.z > 0 && f_position.z >= f_pmEnd.z || f_pmVector.z < 0 && f_position.z <= f_pmEnd.z ) {
				f_position.z = f_pmEnd.z;
				f_pmVector.z = 0;
			}
		}
		OnPositionMoveUpdateAfter();

		// 一動作完了
		if( f_pmVector.x == 0 && f_pmVector.y == 0 && f_pmVector.z == 0 ) {
			if( f_pmMapChipNos != null ) {
				// マップチップモード
				if( f_pmMapChipNos.Length <= ++f_pmCursor ) {
					// 移動終了
					f_pmMapChipNos = null;
					f_pmCursor = 0;
				} else {
					return;
				}
			}
			if( f_pmDirections != null ) {
				if( f_pmDirections.Length <= ++f_pmCursor ) {
					// 移動終了
					f_pmDirections = null;
					f_pmCursor = 0;
				} else {
					return;
				}
			}
			// 停止状態へ
			f_pmRunning = false;
			f_pmStopTime = 0;
			OnPositionMoveEnd();
		}
	}

	/// ユニークIDの設定
	public void SetUniqueID( int uniqueID ) { f_uniqueID = uniqueID; }
	/// ユニークIDの取得
	public int GetUniqueID() { return f_uniqueID; }

	/// スケール設定
	public virtual void SetScale( float x, float y, float z )
	{
		// The part sprites receive the vector, and the bubble sprite receives the same values
		// component by component.
		f_scale.x = x;
		f_scale.y = y;
		f_scale.z = z;
		for( int i=0; i<(int)Parts.Num; i++ ) {
			f_sprites[i].SetScale( f_scale );
		}
		if( f_feelingSprite != null ) {
			f_feelingSprite.SetScale( x, y, z );
		}
	}
	/// スケール設定
	public void SetScale( Vector3 scale ) { SetScale( scale.x, scale.y, scale.z ); }

	/// 座標設定(ピクセル指定）
	/// @param x [in] X座標
	/// @param y [in] Y座標
	/// @param z [in] Z座標
	public virtual void SetPosition( float x, float y, float z )
	{
		f_position.x = x;
		f_position.y = y;
		f_position.z = z;
		UpdatePosition();
	}
	/// 座標オフセットの設定
	/// @param x [in] X座標
	/// @param y [in] Y座標
	/// @param z [in] Z座標
	/// @param parts [in] パーツ
	public virtual void SetPositionOffset( float x, float y, float z, Parts parts=Parts.Body )
	{
		// Passing Parts.Num writes the offset to every part.
		if( parts == Parts.Num ) {
			// まとめて設定
			for( int i=0; i<(int)Parts.Num; i++ ) {
				f_positionOffsets[i].x = x;
				f_positionOffsets[i].y = y;
				f_positionOffsets[i].z = z;
			}
		} else {
			f_positionOffsets[(int)parts].x = x;
			f_positionOffsets[(int)parts].y = y;
			f_positionOffsets[(int)parts].z = z;
		}
		UpdatePosition();
	}
	/// 座標オフセットの取得
	/// @param parts [in] パーツ
	public virtual Vector3 GetPositionOffset( Parts parts=Parts.Body )
	{
		return f_positionOffsets[(int)parts];
	}
	/// 座標更新
	protected virtual void UpdatePosition()
	{
		// f_z orders the sprites. For example, draw priority 10 gives 0.01, or -0.01 when facing
		// Up. Unless dead, f_z then adds the screen Y minus 284 and 24, as the comment below
		// explains.
		f_screenPosition = GetScreenPosition();

		// Z座標更新
		f_z = f_drawPriority * 0.001f * ( ( f_direction == Direction.Up ) ? (-1) : (1) );
		if( f_targetStage != null ) {
			// The comparison uses the mapped dead actions, so replaced dead actions still skip the
			// screen-Y term.
			if( f_action != f_defaultActions[(int)Action.Dead_1] && f_action != f_defaultActions[(int)Action.Dead_2] ) {
				// 死亡状態でなければ、スクリーンY座標も加算
				// スクリーンをwork.viewだけシフトさせて描写しているので、284dotを減算。
				//「f_screenPosition.y - 284」任意のパーツの立ち位置。マップオブジェクトの場合は下向き24dot分が立ち位置
				f_z += f_screenPosition.y - 284 - 24;	// Grater numeric is front. No maximum-value limit.
			}
		}
		
		// Stairs raise the sprite by a sawtooth over 12 pixels. For example, z = 30 gives 30 % 12
		// = 6, so the lift is 12 - 6 = 6, and z = 24 gives 12. Floating floor is a flat 12.
		f_floorY = 0;
		if( f_targetStage != null ) {
			//床がフワフワしてるか、階段になってたらプレイヤーをずらして表示する
			MapChip mapChip = f_targetStage.GetMapChip( GetMapChipNoOnPosition(), Stage.Layer.FloorAndWall );
			if( mapChip != null ) {
				switch( mapChip.movableDirection ) {
				case MapChip.MovableDirection.FloatingFloor_12:
					f_floorY = 12;
					break;
				case MapChip.MovableDirection.StairsFromTop_12:
				case MapChip.MovableDirection.StairsFromBottom_12:
				case MapChip.MovableDirection.StairsFromTopAndBottom_12:
					int stairsRange = 12;
					f_floorY = Mathf.Abs( stairsRange - (int)f_position.z % stairsRange );
					break;
				case MapChip.MovableDirection.StairsFromLeft_12:
				case MapChip.MovableDirection.StairsFromRight_12:
				case MapChip.MovableDirection.StairsFromLeftAndRight_12:
					int stairsRangeX = 12;
					f_floorY = Mathf.Abs( stairsRangeX - (int)f_position.x % stairsRangeX );
					break;
				}
			}
		}
		
		// 本体の位置更新
		Vector3 offset = f_positionOffsets[(int)Parts.Body];
		// A body offset of 24 or more adds -348.5 to f_z, but only while Work.stage exists.
		if( offset.y >= 24 ) {
			// 通常より高いオフセットを持つ場合は、Work.stageの参照のページ
			f_z += (Work.stage!=null) ? -348.5f : 0;
		}
		f_sprites[(int)Parts.Body].SetPosition( f_screenPosition.x + offset.x, f_screenPosition.y + offset.y + f_floorY, f_screenPosition.z + offset.z + f_z );
		
		// 影の位置更新
		float shadowOffsetX = (f_size.w/Define.MAP_CHIP_SIZE_W-1) * 12;
		float shadowOffsetY = (f_size.d/Define.MAP_CHIP_SIZE_D-1) * 12;
		offset = f_positionOffsets[(int)Parts.Shadow];
		f_sprites[(int)Parts.Shadow].SetPosition( f_screenPosition.x + shadowOffsetX + offset.x, f_screenPosition.y + shadowOffsetY + offset.y + f_floorY, f_screenPosition.z + offset.z );
		
		// ゲージの位置更新
		f_sprites[(int)Parts.Gauge].SetPosition( f_screenPosition.x + shadowOffsetX, f_screenPosition.y + f_floorY - 3 * f_scale.y, 1100f );
		
		//フキダシの位置更新
		//フキダシはキャラの頭から浮かんでるみたいに見せたいので、その調節用。大きいほどにズレ大
		if( f_feelingSprite != null ) {
			// By this point offset holds the Shadow part's offset, which is reused here. The
			// bubble also sits 568 further back in Z than the body.
			f_feelingSprite.SetPosition( f_screenPosition.x + offset.x, f_screenPosition.y + offset.y + f_floorY, f_screenPosition.z + offset.z + f_z - 568);
		}
	}
	/// 座標設定
	/// @param position [in] 座標
	public void SetPosition( Vector3 position ) { SetPosition( position.x, position.y, position.z ); }
	/// 座標設定(マップチップ番号指定）
	/// @param cx [in] X座標(マップチップ番号）
	/// @param cy [in] Y座標(マップチップ番号）
	public bool SetPositionOfMapChip( int cx, int cy )
	{
		if( f_targetStage == null ) {
			return false;
		}

		// Y is negated, so with 24-pixel chips, chip (3, 2) lands at pixel (72, -48). Z is kept as
		// it is.
		SetPosition( cx * this.f_mapChipSize.w, -cy * this.f_mapChipSize.h, f_position.z );

		// Makes the next UpdatePositionMove report the new chip once.
		f_positionMoveUpdated = false;

		return true;
	}
	/// 座標設定(マップチップ番号指定）
	/// @param positionOfMapChip [in] 座標(マップチップ番号）
	public bool SetPositionOfMapcChip( Position positionOfMapChip )
	{
		return SetPositionOfMapChip( positionOfMapChip.x, positionOfMapChip.y );
	}
	/// マップチップの取得
	public Position GetPositionOfMapChip()
	{
		if( this.f_targetStage != null ) {
			// When the position is off the map, the chip number is -1, and the % and / here yield
			// (-1, 0).
			int mapChipNo = GetMapChipNoOnPosition();
			int cx = mapChipNo % f_mapSize.w;
			int cy = mapChipNo / f_mapSize.w;
			return new Position( cx, cy );
		}
		return new Position();
	}
	
	/// 座標設定(マップチップ番号指定）
	/// @param mapChipNo [in] マップチップ番号
	public bool SetPositionByMapChipNo( int mapChipNo )
	{
		// Rejects chip numbers outside the map before converting to column and row.
		if( this.f_targetStage != null && 0 <= mapChipNo && mapChipNo < f_mapSize.w * f_mapSize.h ) {
			int cx = mapChipNo % f_mapSize.w;
			int cy = mapChipNo / f_mapSize.w;
			return SetPositionOfMapChip( cx, cy );
		}
		return false;
	}
	/// 向きに従って位置を設定
	/// @param direction [in] 向き Neutralは、現在の向き
	public bool SetPositionByDirection( Direction direction=Direction.Neutral )
	{
		if( this.f_targetStage != null ) {
			if( direction == Direction.Neutral ) {
				direction = GetDirection();
			}
			
			// The neighbouring chip is computed from the current chip; Neutral uses the current
			// facing. The result is placed instantly through SetPositionByMapChipNo, which
			// validates the range.
			int mapChipNo = GetMapChipNoOnPosition();
			int cx = mapChipNo % f_mapSize.w;
			int cy = mapChipNo / f_mapSize.w;
			switch( direction ) {
			case Direction.Left:
				cx--;
				break;
			case Direction.Right:
				cx++;
				break;
			case Direction.Up:
				cy--;
				break;
			case Direction.Down:
				cy++;
				break;
			}
			return SetPositionByMapChipNo( cy * f_mapSize.w + cx );
		}
		return false;

	}

	/// 移動
	/// @param x [in] X座標
	/// @param y [in] Y座標
	/// @param z [in] Z座標
	public virtual void MovePosition( float x, float y, float z )
	{
		// 同じコマへの移動なら保留
		if( f_pmRunning && f_pmEnd.x == x && f_pmEnd.y == y && f_pmEnd.z == z ) {
			return;
		}
		float offsetX = x - f_position.x;
		float offsetY = y - f_position.y;
		float offsetZ = z - f_position.z;
		float time = 0;
		// The step length comes from the dominant axis. For example, offset (24, 12) at speed 4
		// gives time 6 and vector (4, 2), so both axes arrive together. A zero time starts nothing
		// and raises no event.
		if( Mathf.Abs( offsetX ) >= Mathf.Abs( offsetY ) ) {
			time = Mathf.Abs( offsetX ) / f_moveSpeed;
		} else {
			time = Mathf.Abs( offsetY ) / f_moveSpeed;
		}
		if( time > 0 ) {

			f_pmVector.x = offsetX / time;
			f_pmVector.y = offsetY / time;
			f_pmVector.z = offsetZ / time;
			f_pmStart.x = f_position.x;
			f_pmStart.y = f_position.y;
			f_pmStart.z = f_position.z;
			f_pmEnd.x = x;
			f_pmEnd.y = y;
			f_pmEnd.z = z;
			f_pmRunning = true;
			f_pmEndEnabled = true;
			// OnPositionMoveStart switches the action to Move and may turn the object to face
			// along the vector.
			OnPositionMoveStart();
		}
	}
	/// 移動
	/// @param position [in] 座標
	public void MovePosition( Vector3 position ) { MovePosition( position.x, position.y, position.z ); }
	/// 移動(マップチップ番号指定）
	/// @param cx [in] X座標(マップチップ番号）
	/// @param cy [in] Y座標(マップチップ番号）
	/// @param directionChangeable [in] 向きを変更するかどうか
	/// @param excludeMapObjectListAtMove [in] 移動先のマップチップ上にあるマップオブジェクトのリスト
	public bool MovePositionOfMapChip( int cx, int cy, bool directionChangeable = true, List<MapObject> excludeMapObjectListAtMove = null )
	{
		if( f_targetStage == null ) {
			return false;
		}
		// オブジェクトのマップチップ上のサイズ
		int oWMapChip = f_size.w / Define.MAP_CHIP_SIZE_W;
		int oDMapChip = f_size.d / Define.MAP_CHIP_SIZE_D;
		// 範囲内処理
		if( cx < 0 || ( cx + oWMapChip ) >= f_mapSize.w || ( cy - oDMapChip ) < 0 || cy >= f_mapSize.h ) {
			return false;
		}

		// Records which kind of walk issued this step before anything else changes.
		if( f_pmDirections != null ) {
			f_moveMode = MoveMode.DirectionList;
		} else if( f_pmMapChipNos != null ) {
			f_moveMode = MoveMode.MapChipList;
		} else {
			f_moveMode = MoveMode.Normal;
		}
		if( directionChangeable ) {
			SetDirection( cx, cy );
		}
		bool canMove = true;
 		// Only the chips on the leading edge of the footprint in the facing direction are tested.
 		// Facing comes from SetDirection when directionChangeable is true; otherwise the current
 		// facing is used.
 		switch( f_direction ) {
		case Direction.Up:
			for( int x=0; x<oWMapChip; x++ ) {
				if( CanMove( cx + x, cy - oDMapChip + 1, f_direction, excludeMapObjectListAtMove ) == false ) {
					canMove = false;
				}
			}
			break;
		case Direction.Down:
			for( int x=0; x<oWMapChip; x++ ) {
				if( CanMove( cx + x, cy, f_direction, excludeMapObjectListAtMove ) == false ) {
					canMove = false;
				}
			}
			break;
		case Direction.Left:
			for( int y=0; y<oDMapChip; y++ ) {
				if( CanMove( cx, cy - y, f_direction, excludeMapObjectListAtMove ) == false ) {
					canMove = false;
				}
			}
			break;
		case Direction.Right:
			for( int y=0; y<oDMapChip; y++ ) {
				if( CanMove( cx + oWMapChip - 1, cy - y,f_direction, excludeMapObjectListAtMove ) == false ) {
					canMove = false;
				}
			}
			break;
		}
		// 移動可能(ルートサーチの場合は無条件で再度ルートサーチ可)
		if( canMove || f_pmRouteSerachReview ) {
			f_pmReject = false;
			f_fromMapChipNo = GetMapChipNoOnPosition();
			f_destMapChipNo = cy * f_mapSize.w + cx;
			MovePosition( cx * this.f_mapChipSize.w, -cy * this.f_mapChipSize.h, f_position.z );
		} else {
			// 移動不可
			f_pmReject = true;//移動拒否status
			// The base OnPositionMoveReject returns true, which cancels the whole walk including
			// any list.
			if( OnPositionMoveReject() ) {
				CancelMovePosition();
			}
		}
		return canMove;
	}
	/// 移動(マップチップ番号指定）
	/// @param mapChipNo [in] マップチップ番号
	/// @param directionChangeable [in] 向きを変更するかどうか
	/// @param excludeMapObjectListAtMove [in] 移動先のマップチップ上にあるマップオブジェクトのリスト
	public bool MovePositionByMapChipNo( int mapChipNo, bool directionChangeable = true, List<MapObject> excludeMapObjectListAtMove = null )
	{
		if( f_targetStage != null ) {
			// Converts the chip number to column and row using the map width.
			return MovePositionOfMapChip( mapChipNo % f_mapSize.w, mapChipNo / f_mapSize.w, directionChangeable, excludeMapObjectListAtMove );
		}
		return false;
	}
	/// 移動(マップチップ番号リスト指定）
	/// @param mapChipNos [in] マップチップ番号リスト
	/// @param directionChangeable [in] 向きを変更するかどうか
	/// @param excludeMapObjectListAtMove [in] 移動先のマップチップ上にあるマップオブジェクトのリスト
	public bool MovePositionByMapChipNo( int[] mapChipNos, bool directionChangeable = true, List<MapObject> excludeMapObjectListAtMove = null )
	{
		if( mapChipNos == null || mapChipNos.Length == 0 ) {
			return false;
		}
		// The caller's array is stored by reference. The move exclude list is copied unless it is
		// the route-search list itself, in which case no move list is kept.
		f_pmMapChipNos = mapChipNos;
		f_pmDirectionChangeable = directionChangeable;

		f_pmCursor = 0;
		if( excludeMapObjectListAtMove != null && excludeMapObjectListAtMove != f_pmExcludeMapObjectListAtRS ) {
			f_pmExcludeMapObjectListAtMove = new List<MapObject>( excludeMapObjectListAtMove );
		} else {
			f_pmExcludeMapObjectListAtMove = null;
		}
		// If the walker already stands on the first entry, that entry is skipped.
		if( GetMapChipNoOnPosition() == f_pmMapChipNos[0] ) {
			f_pmCursor++;
		}
		return MovePositionByMapChipNo( f_pmMapChipNos[f_pmCursor], directionChangeable, f_pmExcludeMapObjectListAtMove );
	}
	/// 移動(マップオブジェクト指定）
	/// @param mapObject [in] マップオブジェクト
	/// @param directionChangeable [in] 向きを変更するかどうか
	/// @param excludeMapObjectListAtMove [in] 移動先のマップチップ上にあるマップオブジェクトのリスト
	public bool MovePositionByMapObject( MapObject mapObject, bool directionChangeable = true, List<MapObject> excludeMapObjectListAtMove = null )
	{
		if( mapObject == null ) {
			return false;
		}
		// The target object is remembered only when the first step starts.
		if( MovePositionByMapChipNo( mapObject.GetMapChipNoOnPosition(), directionChangeable, excludeMapObjectListAtMove ) ) {
			f_pmMapObject = mapObject;
			return true;
		}
		return false;
	}
	/// 向きに従って移動
	/// @param direction [in] 向き Neutralは、現在の向き
	/// @param directionChangeable [in] 向きを変更するかどうか
	/// @param excludeMapObjectListAtMove [in] 移動先のマップチップ上にあるマップオブジェクトのリスト
	public bool MovePositionByDirection( Direction direction=Direction.Neutral, bool directionChangeable = true, List<MapObject> excludeMapObjectListAtMove = null )
	{
		if( f_targetStage == null ) {
			return false;
		}
		
		// Neutral means the current facing. The neighbouring chip is then handed to
		// MovePositionOfMapChip, which checks range and blocking.
		if( direction == Direction.Neutral ) {
			direction = f_direction;
		}
		int mapChipNo = GetMapChipNoOnPosition();
		int cx = mapChipNo % f_mapSize.w;
		int cy = mapChipNo / f_mapSize.w;
		switch( direction ) {
		case Direction.Left:
			cx--;
			break;
		case Direction.Right:
			cx++;
			break;
		case Direction.Up:
			cy--;
			break;
		case Direction.Down:
			cy++;
			break;
		}
		return MovePositionOfMapChip( cx, cy, directionChangeable, excludeMapObjectListAtMove );
	}
	/// 向きに従って移動(向きリスト指定）
	/// @param directions [in] 向きリスト
	/// @param directionChangeable [in] 向きを変更するかどうか
	/// @param excludeMapObjectListAtMove [in] 移動先のマップチップ上にあるマップオブジェクトのリスト
	public bool MovePositionByDirection( Direction[] directions, bool directionChangeable = true, List<MapObject> excludeMapObjectListAtMove = null )
	{
		if( directions == null || directions.Length == 0 ) {
			return false;
		}
		
		// Stores the list and starts walking from its first entry. Later entries are issued by
		// UpdatePositionMove at each chip centre.
		f_pmDirections = directions;
		f_pmDirectionChangeable = directionChangeable;
		
		f_pmCursor = 0;
		if( excludeMapObjectListAtMove != null && excludeMapObjectListAtMove != f_pmExcludeMapObjectListAtRS ) {
			f_pmExcludeMapObjectListAtMove = new List<MapObject>( excludeMapObjectListAtMove );
		} else {
			f_pmExcludeMapObjectListAtMove = null;
		}
		return MovePositionByDirection( f_pmDirections[f_pmCursor], directionChangeable, f_pmExcludeMapObjectListAtMove );
	}
	/// 移動(ルートサーチ（マップチップ指定）
	/// @param mapChipNo [in] マップチップ番号
	/// @param directionChangeable [in] 向きを変更するかどうか
	/// @param excludeMapObjectListAtRS [in] ルートサーチで除外するマップオブジェクトのリスト
	/// @param excludeMapObjectListAtMove [in] 移動先のマップチップ上にあるマップオブジェクトのリスト
	/// @param routeSearchReview [in] 移動中に再度ルートサーチを行うかどうか
	public int[] MovePositionByRouteSearch( int mapChipNo, bool directionChangeable = true, List<MapObject> excludeMapObjectListAtRS = null, List<MapObject> excludeMapObjectListAtMove = null, bool routeSearchReview = false )
	{
		if( f_targetStage == null ) {
			return null;
		}
		
		// Kept so EndMovePosition can jump straight to the destination.
		f_pmMapChipNo = mapChipNo;
		
		int[] newPmMapChipNos = null;
		// A new exclude list is copied and this object is added to it. Passing the stored list
		// back, as the route review in UpdatePositionMove does, reuses it unchanged.
		if( excludeMapObjectListAtRS != null ) {
			if( excludeMapObjectListAtRS != f_pmExcludeMapObjectListAtRS ) {
				f_pmExcludeMapObjectListAtRS = new List<MapObject>( excludeMapObjectListAtRS );
				f_pmExcludeMapObjectListAtRS.Add( this );
			}
			newPmMapChipNos = f_routeSearch.CalcRoute( this, f_targetStage, GetMapChipNoOnPosition(), mapChipNo, f_pmExcludeMapObjectListAtRS );
		} else {
			f_pmExcludeMapObjectListAtRS = null;
			newPmMapChipNos = f_routeSearch.CalcRoute( this, f_targetStage, GetMapChipNoOnPosition(), mapChipNo, this );
		}
		// The review flag is set before the list starts, so the first step already honours it.
		f_pmRouteSerachReview = routeSearchReview;
		if( newPmMapChipNos != null && MovePositionByMapChipNo( newPmMapChipNos, directionChangeable, excludeMapObjectListAtMove ) ) {
			return newPmMapChipNos;
		}
		return null;
	}
	/// 移動(ルートサーチ（マップチップ指定）
	/// @param cx [in] X座標(マップチップ番号）
	/// @param cy [in] Y座標(マップチップ番号）
	/// @param directionChangeable [in] 向きを変更するかどうか
	/// @param excludeMapObjectListAtRS [in] ルートサーチで除外するマップオブジェクトのリスト
	/// @param excludeMapObjectListAtMove [in] 移動先のマップチップ上にあるマップオブジェクトのリスト
	/// @param routeSearchReview [in] 移動中に再度ルートサーチを行うかどうか
	public int[] MovePositionByRouteSearch( int cx, int cy, bool directionChangeable = true, List<MapObject> excludeMapObjectListAtRS = null, List<MapObject> excludeMapObjectListAtMove = null, bool routeSearchReview = false )
	{
		if( f_targetStage == null ) {
			return null;
		}

		// Converts column and row to a chip number.
		return MovePositionByRouteSearch( cy * f_mapSize.w + cx, directionChangeable, excludeMapObjectListAtRS, excludeMapObjectListAtMove, routeSearchReview );
	}
	/// 移動(ルートサーチ（マップオブジェクト指定）
	/// @param mapObject [in] マップオブジェクト
	/// @param directionChangeable [in] 向きを変更するかどうか
	/// @param excludeMapObjectListAtRS [in] ルートサーチで除外するマップオブジェクトのリスト
	/// @param excludeMapObjectListAtMove [in] 移動先のマップチップ上にあるマップオブジェクトのリスト
	/// @param routeSearchReview [in] 移動中に再度ルートサーチを行うかどうか
	public int[] MovePositionByRouteSearch( MapObject mapObject, bool directionChangeable = true, List<MapObject> excludeMapObjectListAtRS = null, List<MapObject> excludeMapObjectListAtMove = null, bool routeSearchReview = false )
	{
		if( mapObject == null ) {
			return null;
		}
		// The target object is remembered only when a route was found and its first step started.
		int[] nPmMapChipNos = MovePositionByRouteSearch( mapObject.GetMapChipNoOnPosition(), directionChangeable, excludeMapObjectListAtRS, excludeMapObjectListAtMove, routeSearchReview );
		if( nPmMapChipNos != null ) {
			f_pmMapObject = mapObject;
		}
		return nPmMapChipNos;
	}
	/// 移動をキャンセル
	public void CancelMovePosition()
	{
		// Resets every piece of walk state and raises OnPositionMoveEnd even when nothing was
		// moving.
		f_fromMapChipNo = 0;
		f_pmMapChipNo = 0;

		// 移動を停止
		f_pmRunning = false;
		f_pmCursor = 0;
		f_pmStopTime = 0;
		f_pmMapChipNos = null;
		f_pmDirections = null;
		f_pmMapObject = null;
		f_pmExcludeMapObjectListAtRS = null;
		f_pmExcludeMapObjectListAtMove = null;
		f_pmDirectionChangeable = true;
		OnPositionMoveEnd();
	}
	/// 移動を強制的に終了
	public void EndMovePosition()
	{
		// With a route destination the object teleports there. With a direction list, every
		// remaining direction is applied instantly, turning each time.
		if( f_pmMapChipNo != 0 ) {
			// マップチップ番号
			SetPositionByMapChipNo( f_pmMapChipNo );
		} else if( f_pmDirections != null ) {
			// 向きリスト
			for( int i=f_pmCursor; i<f_pmDirections.Length; i++ ) {
				SetPositionByDirection( f_pmDirections[i] );
				SetDirection( f_pmDirections[i] );
			}
		}
		// For the player, the final chip and facing are written to play data and the party members
		// are repositioned.
		if( Work.player == this ) {
			// パーティメンバーに、プレイヤーの座標情報を伝達
			Work.playData.currentMapChipNo = Work.player.GetMapChipNoOnPosition();
			Work.playData.playerDirection = Work.player.GetDirection();
			Work.game.UpdatePartyMemberPosition();
		}
		// CancelMovePosition already raises OnPositionMoveEnd, so the hook runs once inside it and
		// once more on the following line.
		CancelMovePosition();
		OnPositionMoveEnd();
	}
	/// 座標の取得
	public Vector3 GetPosition() { return new Vector3(f_position.x, f_position.y, f_position.z); }
	/// 座標の取得(サイズが反映された値）
	public Vector3 GetPositionBySize() { return new Vector3( f_position.x+f_size.w/2-12, f_position.y+f_size.h/2-12, f_position.z ); }
	/// 正面座標の取得(サイズが反映された値）
	public Vector3 GetPositionInFront()
	{
		// The point 12 pixels ahead in the facing direction. Up adds to Y because world Y grows
		// upward.
		Vector3 vector = new Vector3();
		switch( f_direction ) {
		case Direction.Left:
			vector.x -= 12;
			break;
		case Direction.Right:
			vector.x += 12;
			break;
		case Direction.Up:
			vector.y += 12;
			break;
		case Direction.Down:
			vector.y -= 12;
			break;
		}
		return new Vector3( f_position.x+vector.x, f_position.y+vector.y, f_position.z );
	}
	/// スクリーン座標の取得
	public Vector3 GetScreenPosition()
	{
		// Without a stage, the world position is returned as it is. Otherwise the stage position
		// and offset are added and the view scroll is applied, subtracted in X and added in Y.
		Vector3 screenPosition = new Vector3();
		screenPosition.x = f_position.x;
		screenPosition.y = f_position.y;
		screenPosition.z = f_position.z;
		if( f_targetStage != null ) {
			Vector3 stagePosition = f_targetStage.GetPosition();
			Vector2 offset = f_targetStage.GetPositionOffset();
			Vector3 viewPosition = (Vector3)f_targetStage.GetViewPosition();
			screenPosition.x += stagePosition.x + offset.x - viewPosition.x;
			screenPosition.y += stagePosition.y + offset.y + viewPosition.y;
		}
		return screenPosition;
	}
	/// 移動速度の設定
	/// @param moveSpeed [in] 移動速度
	public void SetMoveSpeed( float moveSpeed ) { f_moveSpeed = moveSpeed; }
	/// 移動速度の取得
	public float GetMoveSpeed() { return f_moveSpeed; }
	/// 基本移動速度の設定
	/// @param originalMoveSpeed [in] 基本移動速度
	public void SetOriginalMoveSpeed( float originalMoveSpeed ) { f_originalMoveSpeed = originalMoveSpeed; }
	/// 基本移動速度の取得
	public float GetOriginalMoveSpeed() { return f_originalMoveSpeed; }
	/// 移動中？
	public bool IsPositionMoving() { return f_pmRunning; }
	/// 移動元のマップチップ番号の指定
	public int GetFromMapChipNo() { return f_fromMapChipNo; }
	/// 移動目的地のマップチップ番号の取得
	public int GetDestMapChipNo() { return f_destMapChipNo; }
	/// マップチップ番号の取得
	public int GetMapChipNoOnPosition( Direction direction=Direction.Neutral, bool positionOffsetEnabled=false )
	{
		if( f_targetStage == null ) {
			return -1;
		}
		//座標を真ん中データで切る+12(座標真ん中を画面中央に持っていくため)
		int x = (int)(f_position.x)+(f_mapChipSize.w/2);
		int y = (int)(f_position.y*(-1))+(f_mapChipSize.h/2);
		
		// The offset applied here is the Body part's.
		if (positionOffsetEnabled) {
			// オフセットを反映する場合
			x += (int)f_positionOffsets[0].x;
			y -= (int)f_positionOffsets[0].y;
		}
		
		int cx = x / f_mapChipSize.w;
		int cy = y / f_mapChipSize.h;
		switch( direction ) {
		case Direction.Left:
			cx--;
			break;
		case Direction.Right:
			cx++;
			break;
		case Direction.Up:
			cy--;
			break;
		case Direction.Down:
			cy++;
			break;
		}
		int mapChipNo = cy * f_mapSize.w + cx;
		// Any chip off the map, including one reached by the direction shift, is reported as -1.
		if( cx < 0 || cx >= f_mapSize.w || cy < 0 || cy >= f_mapSize.h || mapChipNo < 0 || mapChipNo >= f_mapSize.w * f_mapSize.h ) {
			mapChipNo = -1;
		}
		return mapChipNo;
	}
	/// 正面のマップチップ番号の取得
	public int GetMapChipNoInFront()
	{
		return GetMapChipNoOnPosition( f_direction );
	}
	/// 背面のマップチップ番号の取得
	public int GetMapChipNoInBack()
	{
		return GetMapChipNoOnPosition( GetReverseDirection( f_direction ) );
	}
	/// 隣接しているマップチップ上にあるかどうか
	public bool IsAdjacentToTargetMapChip( int targetMapChipNo )
	{
		if( f_targetStage != null ) {
			int mapChipNo = GetMapChipNoOnPosition();
			// Compares raw chip numbers: one apart horizontally or one map width apart vertically.
			if( targetMapChipNo == mapChipNo - 1 ||
				targetMapChipNo == mapChipNo + 1 ||
				targetMapChipNo == mapChipNo - f_mapSize.w ||
				targetMapChipNo == mapChipNo + f_mapSize.w ) {
				return true;
			}
		}
		return false;
	}
	
	/// 回転値の設定
	public void SetRotation( float rotation )
	{
		f_rotation = rotation;
		// Rotation is applied only to the Body sprite at index 0.
		f_sprites[0].SetRotation( 0, 0, rotation );
	}

	/// 回転値を指定して回転させる 
	public void MoveRotation( float rotation, int time )
	{
		f_rotation = rotation;
		f_sprites[0].MoveRotation( 0, 0, rotation, time, Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType.None, 0 );
	}
	/// 回転状態？
	public bool IsRotationMoving()
	{
		return f_sprites[0].IsRotationMoving();
	}
	/// 回転をキャンセルして初期状態に戻す
	public void CancelMoveRotation()
	{
		f_sprites[0].CancelMoveRotation();
	}
	
	/// スプライト生成
	protected virtual void CreateSprite()
	{
		// Creates the sprites once, one per part, on the main layer. Each is named after the
		// object plus its index.
		if( f_sprites == null ) {
			f_sprites = new StillSprite[(int)Parts.Num];
			for( int i=0; i<f_sprites.Length; i++ ) {
				f_sprites[i] = graphic.AddSprite( typeof( StillSprite ), null ) as StillSprite;
				f_sprites[i].SetRenderTarget( Define.LAYER_MAIN, true );
				f_sprites[i].SetName( GetName() + "_StillSprite_" + i );
			}
		}
	}
	/// スプライト削除
	protected virtual void DeleteSprite()
	{
		if( f_sprites != null ) {
			for( int i=0; i<f_sprites.Length; i++ ) {
				graphic.RemoveSprite( f_sprites[i] );
				f_sprites[i] = null;
			}
			f_sprites = null;
		}
	}
	/// フキダシ表示用スプライト生成
	protected virtual void CreateFeelingSprite()
	{
		// Named with index 3 to follow the three part sprites. SetFeeling shows Normal right away,
		// which has no sound.
		if( f_feelingSprite == null ) {
			f_feelingSprite = graphic.AddSprite( typeof( StillSprite ), null ) as StillSprite;
			f_feelingSprite.SetRenderTarget( Define.LAYER_MAIN, true );
			f_feelingSprite.SetName( GetName() + "_StillSprite_" + 3 );
			f_feelingSprite.SetData( "SpritePrefabs/Characters/character_feelingmark" );
			f_feelingSprite.Hide();
			SetFeeling( Feeling.Normal, true, true );
		}
	}
	/// フキダシ表示用スプライト削除
	protected virtual void DeleteFeelingSprite()
	{
		if( f_feelingSprite != null ) {
			graphic.RemoveSprite( f_feelingSprite );
			f_feelingSprite = null;
		}
	}
	/// パーツプレハブ名を指定
	/// @param parts [in] パーツ
	/// @param partsPrefabName [in] プレハブ名
	public void SetPartsPrefab( Parts parts, string partsPrefabName )
	{
		// Only stores the name. It is loaded and bound the next time the prefab-load phase runs.
		f_partsPrefabNames[(int)parts] = partsPrefabName;
	}
	/// 状態の設定
	/// @param action [in] 状態
	/// @param forced [in] 強制的に変更するかどうか
	public virtual void SetAction( Action action, bool forced=false )
	{
		// The request is mapped through f_defaultActions first. The image is redrawn only when the
		// result differs or forced is set.
		action = f_defaultActions[(int)action];
		if( forced || f_action != action ) {
			f_action = action;
			UpdateImage();
		}
	}
	/// 状態の取得
	public Action GetAction() { return f_action; }
	
	/// 向きの設定
	/// @param direction [in] 向き
	/// @param forced    [in] 強制的に変更するかどうか
	public virtual void SetDirection( Direction direction, bool forced=false )
	{
		// Neutral is ignored, so f_direction never becomes Neutral through this method.
		if( direction != Direction.Neutral ) {
			if( forced || f_direction != direction ) {
				f_direction = direction;
				UpdateImage();
			}
		}
	}
	/// 向きの設定
	/// @param cx     [in] X座標(マップチップ番号）
	/// @param cy     [in] Y座標(マップチップ番号）
	/// @param forced [in] 強制的に変更するかどうか
	public bool SetDirection( int cx, int cy, bool forced = false )
	{
		if( f_targetStage == null ) {
			return false;
		}
		Direction newDirection = f_direction;
		int mapChipNo = GetMapChipNoOnPosition();
		int mapChipNoX = mapChipNo % f_mapSize.w;
		int mapChipNoY = mapChipNo / f_mapSize.w;
		int distanceX = Mathf.Abs( cx - mapChipNoX );
		int distanceY = Mathf.Abs( cy - mapChipNoY );
		// The axis with the larger distance wins. For example, from (5, 5) toward (7, 4) the
		// result is Right. Equal nonzero distances keep the current facing, and the object's own
		// chip gives Down.
		if( cx == mapChipNoX || distanceX < distanceY ) {
			if( cy < mapChipNoY ) {
				newDirection = Direction.Up;
			} else {
				newDirection = Direction.Down;
			}
		} else if( cy == mapChipNoY || distanceX > distanceY ) {
			if( cx < mapChipNoX ) {
				newDirection = Direction.Left;
			} else {
				newDirection = Direction.Right;
			}
		}
		SetDirection( newDirection, forced );
		return true;
	}

	public bool SetDirection( int targetMapChipNo, bool forced = false )
	{
		if( f_targetStage == null ) {
			return false;
		}
		// Converts the chip number to column and row using the map width.
		return SetDirection( targetMapChipNo % f_mapSize.w, targetMapChipNo / f_mapSize.w, forced );
	}
	
	/// 向きの設定
	/// @param mapObject [in] マップオブジェクト
	/// @param forced    [in] 強制的に変更するかどうか
	public bool SetDirection( MapObject targetMapObject, bool forced=false )
	{
		if( targetMapObject != null ) {
			// Faces by angle between positions; see GetDirectionTargetPosition.
			SetDirection( GetDirectionTargetMapObject( targetMapObject ), forced );
			return true;
		}
		return false;
	}
	
	/// 向きの取得
	public Direction GetDirection() { return f_direction; }
	
	/// フキダシを様々な感情によって変化させる
	/// @param feeling [in] 感情
	/// @param forced [in] 強制的に変更するかどうか
	/// @param soundPlayed [in] サウンドを鳴らすかどうか
	public void SetFeeling( Feeling feeling, bool forced=false, bool soundPlayed=true )
	{
		// Needs CreateFeelingSprite to have run first. The animation uses the current facing, and
		// changing direction later does not replay it.
		if( f_feeling != feeling || forced ) {
			f_feeling = feeling;
			f_feelingSprite.PlayAnimation( FeelingAnimationNames[ (int)f_feeling, (int)f_direction ], 0 );
			f_feelingSprite.Show();
			if( soundPlayed && FeelingSoundNos[(int)feeling] != -1 ) {
				PlaySound( FeelingSoundNos[(int)feeling], 0.5f, Sound.Effect.Channel.E );
			}
		}
	}
	
	/// フキダシの状態の取得
	public Feeling GetFeeling()
	{
		return f_feeling;
	}
	
	/// 忙し中?
	public bool IsBusy() { return GetPhase() == PHASE_PREFAB_LOAD; }
	/// 待機状態にする
	public void Idle() { SetPhase( PHASE_IDLE ); }
	/// 待機状態？
	public bool IsIdle() { return GetPhase() == PHASE_IDLE; }
	/// 移動状態にする
	public void WaitAndMove() { SetPhase( PHASE_WAIT_AND_MOVE ); }
	/// 移動状態？
	public bool IsWaitAndMove() { return GetPhase() == PHASE_WAIT_AND_MOVE; }
	/// 攻撃中？
	public bool IsAttack() { return GetPhase() == PHASE_ATTACK; }
	/// 攻撃を受けている状態？
	public bool IsDamage() { return GetPhase() == PHASE_DAMAGE; }
	/// 死亡？
	public bool IsDead()
	{
		// Zero life counts as dead even before the dead phase begins.
		return	f_lifePoint == 0 ||
				GetPhase() == PHASE_DEAD;
	}
	/// 遠距離攻撃を発射する状態？
	public bool IsWeaponReload() { return GetPhase() == PHASE_WEAPON_RELOAD; }

	/// 表示
	public void Show()
	{
		// Only body and shadow. The gauge is shown and hidden through its alpha instead.
		Show( Parts.Body );
		Show( Parts.Shadow );
	}
	
	/// 表示(パーツ指定）
	/// @param parts [in] パーツ
	public virtual void Show( Parts parts )
	{
		f_sprites[(int)parts].Show();
	}
	
	/// 非表示
	public void Hide()
	{
		Hide( Parts.Body );
		Hide( Parts.Shadow );
	}
	
	/// 非表示(パーツ指定）
	/// @param parts [in] パーツ
	public virtual void Hide( Parts parts )
	{
		f_sprites[(int)parts].Hide();
	}
	
	/// 表示状態？
	public bool IsShown()
	{
		// True if any part, the gauge included, is shown.
		for( int i=0; i<(int)Parts.Num; i++ ) {
			if( f_sprites[i].IsShown() ) {
				return true;
			}
		}
		return false;
	}
	
	/// 表示状態？(パーツ指定）
	/// @param parts [in] パーツ
	public bool IsShown( Parts parts )
	{
		return f_sprites[(int)parts].IsShown();
	}
	
	/// ターゲットステージを設定
	/// @param targetStage ターゲットステージ
	public void SetTargetStage( Stage targetStage )
	{
		f_targetStage = targetStage;

		if( f_targetStage != null ) {
			// A null stage leaves the previously cached sizes in place.
			f_mapSize = f_targetStage.GetMapSize( Stage.Layer.FloorAndWall );
			f_mapChipSize = f_targetStage.GetMapChipSize( Stage.Layer.FloorAndWall );
		}
	}
	
	/// コマの中央にジャストでいる？
	public bool IsInJustCenterOfMapChip()
	{
		if( f_targetStage != null ) {
			// ステージの影響を受けないようにコマの中心を判断
			float keepScale = 100;	//小数値の計算を整数値に丸めて、スッキリ計算したいので、同じ値を切る
			int positionXOffset = (int)(f_position.x*keepScale) % (int)(f_mapChipSize.w*keepScale);
			int positionYOffset = (int)(f_position.y*keepScale) % (int)(f_mapChipSize.h*keepScale);
			return (positionXOffset == 0 && positionYOffset == 0);
		}
		return false;
	}
	/// 経路のマップチップ番号列を取得
	public int[] GetRouteByMapChipNo()
	{
		return f_pmMapChipNos;
	}
	/// 移動モードの取得
	public MoveMode GetMoveMode()
	{
		return f_moveMode;
	}
	
	/// イメージ更新
	protected virtual void UpdateImage()
	{
		for( int i=0; i<(int)Parts.Num; i++ ) {
			UpdateImage( (Parts)i );
		}
	}
	protected virtual void UpdateImage( Parts parts )
	{
		// Calls made before loading finishes are dropped. _PrefabLoad redraws everything once
		// loading is done.
		if( f_prefabLoaded == false ) {
			return;
		}
		switch( parts ){
		case Parts.Body:
			// Row is the current action and column is (int)f_direction, so the four columns must
			// follow the Direction enum's order.
			f_sprites[(int)Parts.Body].PlayAnimation( BodyAnimationNames[ (int)f_action, (int)f_direction ], 0 );
			break;
		case Parts.Shadow:
			f_sprites[(int)Parts.Shadow].SetImage( ShadowImageNames[ (int)f_shadowSize ] );
			f_sprites[(int)Parts.Shadow].SetAlpha( f_shadowAlpha );
			break;
		case Parts.Gauge:
			break;
		}
	}
	
	/// 影のサイズを設定
	public void SetShadowSize( ShadowSize shadowSize )
	{
		f_shadowSize = shadowSize;
		UpdateImage( Parts.Shadow );
	}
	/// 影の透明度を設定
	public void SetShadowAlpha( float shadowAlpha )
	{
		f_shadowAlpha = shadowAlpha;
		UpdateImage( Parts.Shadow );
	}
	    
	/// リソースロード後の処理
	protected virtual void OnResourceLoaded()
	{
		UpdateImage();
		f_sprites[(int)Parts.Gauge].SetAlpha( 0 );		// パーツのライフゲージ非表示
	}
	/// 移動開始時の処理
	protected virtual void OnPositionMoveStart()
	{
		SetAction( Action.Move );
		
		// 現在の向きを求める
		Direction newDirection = f_direction;	// 変更しない
		// A horizontal component larger than the vertical one picks Left or Right; ties count as
		// vertical. Negative Y means Down because world Y grows upward.
		if( Mathf.Abs( f_pmVector.x ) > Mathf.Abs( f_pmVector.y ) ) {
			// 横移動
			if( f_pmVector.x < 0 ) {
				newDirection = Direction.Left;
			} else if( f_pmVector.x > 0 ) {
				newDirection = Direction.Right;
			}
		} else {
			// 縦移動
			if( f_pmVector.y < 0 ) {
				newDirection = Direction.Down;
			} else if( f_pmVector.y > 0 ) {
				newDirection = Direction.Up;
			}
		}
		if( f_pmDirectionChangeable ) {
			SetDirection( newDirection );
		}
	}
	/// 移動可能かどうか
	/// @param cx     [in] X座標(マップチップ番号）
	/// @param cy     [in] Y座標(マップチップ番号）
	/// @param direction              [in] 移動方向
	/// @param excludeMapObjectListAtMove [in] 移動先のマップチップ上にあるマップオブジェクトのリスト
	protected bool CanMove( int cx, int cy, Direction direction=Direction.Neutral, List<MapObject> excludeMapObjectListAtMove=null  )
	{
		if( f_targetStage != null ) {
			// Without a stage every chip is passable.
			return CanMove( cy * f_mapSize.w + cx, direction, excludeMapObjectListAtMove );
		}
		return true;
	}
	protected bool CanMove( int mapChipNo, Direction direction=Direction.Neutral, List<MapObject> excludeMapObjectListAtMove=null )
	{
		if( f_targetStage != null ) {
			// A missing chip skips the tile rules and leaves only the object check.
			MapChip mapChip = f_targetStage.GetMapChip( mapChipNo, Stage.Layer.FloorAndWall );
			if( mapChip != null ) {
				// コマ単位の移動不可チェック
				if( mapChip.movableDirection == MapChip.MovableDirection.Unmovable ) {
					return false;
				}
				if( mapChip.movableDirection == MapChip.MovableDirection.UnmovableEnemyOnly && this as Enemy != null ) {
					return false;
				}
				if( mapChip.movableDirection == MapChip.MovableDirection.UnmovableCharacterAndEnemy && ( this as Enemy != null || this as Character != null || this as Gimmick != null ) ) {
					return false;
				}
				if( mapChip.closed ) {
					return false;
				}
				// コマ単位の移動可能方向チェック
				if( mapChip.movableDirection == MapChip.MovableDirection.TopOnly && direction != Direction.Down ||
					mapChip.movableDirection == MapChip.MovableDirection.BottomOnly && direction != Direction.Up ||
					mapChip.movableDirection == MapChip.MovableDirection.LeftOnly && direction != Direction.Right ||
					mapChip.movableDirection == MapChip.MovableDirection.RightOnly && direction != Direction.Left ) {
					return false;
				}
				// 階段の移動可能方向チェック
				if( mapChip.movableDirection == MapChip.MovableDirection.StairsFromTop_12 && direction != Direction.Down ||
					mapChip.movableDirection == MapChip.MovableDirection.StairsFromBottom_12 && direction != Direction.Up ||
					mapChip.movableDirection == MapChip.MovableDirection.StairsFromLeft_12 && direction != Direction.Right ||
					mapChip.movableDirection == MapChip.MovableDirection.StairsFromRight_12 && direction != Direction.Left ) {
					return false;
				}
				//上下左右どちらからもOKな階段
				if( mapChip.movableDirection == MapChip.MovableDirection.StairsFromTopAndBottom_12 && ( direction != Direction.Down && direction != Direction.Up ) ||
					mapChip.movableDirection == MapChip.MovableDirection.StairsFromLeftAndRight_12 && ( direction != Direction.Left && direction != Direction.Right ) ) {
					return false;
				}
			}
			// マップオブジェクトとの重なりチェック
			return !ExistsMapObjectOnMapChip( mapChipNo, excludeMapObjectListAtMove );
		}
		return true;

	}
	/// マップオブジェクトがマップチップ上にあるかどうか
	/// @param mapChipNo [in] マップチップ番号
	/// @param excludeMapObjectList [in] 移動先のマップチップ上にあるマップオブジェクトのリスト
	protected virtual bool ExistsMapObjectOnMapChip( int mapChipNo, List<MapObject> excludeMapObjectList=null )
	{
		if( f_targetStage != null ) {
			// 同じ座標にいるオブジェクトを取得
			List<MapObject> mapObjectList = f_targetStage.GetMapObjectListOnMapChip( mapChipNo, null, this );
			foreach( MapObject mapObject in mapObjectList ) {
				// 除外リストがある場合のみ判定する
				if( mapObject.IsExistsEnabled() && excludeMapObjectList != null ) {
					// 除外リストに存在する？
					bool isFound = false;
					foreach( MapObject excludeMapObject in excludeMapObjectList ) {
						if( excludeMapObject == mapObject ) {
							isFound = true;
							break;
						}
					}
					// 除外リストに存在しなければ通過不可
					if( isFound == false ) {
						// 自分が防御無敵中は、敵のいるコマを通過できる
						if( this.f_noDamageTime <= 0 || mapObject as Enemy == null ) {
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	/// マップオブジェクトがマップチップ上にあるかどうか
	/// @param cx [in] X座標(マップチップ番号）
	/// @param cy [in] Y座標(マップチップ番号）
	/// @param excludeMapObjectList [in] 移動先のマップチップ上にあるマップオブジェクトのリスト
	protected bool ExistsMapObject( int cx, int cy, List<MapObject> excludeMapObjectList=null )
	{
		if( f_targetStage != null ) {
			// Converts column and row to a chip number.
			return ExistsMapObjectOnMapChip( cy * f_mapSize.w + cx, excludeMapObjectList );
		}
		return false;
	}
	/// 自分と同じマップチップ上にいるかどうか
	/// @param mapObject [in] マップオブジェクト
	public bool ExistsMapObjectInSame( MapObject mapObject )
	{
		// Every proximity query below skips objects whose exists flag is off and compares raw chip
		// numbers.
		if( f_targetStage != null && mapObject != null && mapObject.IsExistsEnabled() ) {
			int thisMapChipNo = GetMapChipNoOnPosition();
			int thatMapChipNo = mapObject.GetMapChipNoOnPosition();
			if( thisMapChipNo == thatMapChipNo ) {
				return true;
			}
		}
		return false;
	}
	/// 自分の正面にいるかどうか
	/// @param mapObject [in] マップオブジェクト
	public bool ExistsMapObjectInFront( MapObject mapObject )
	{
		if( f_targetStage != null && mapObject != null && mapObject.IsExistsEnabled() ) {
			int thisMapChipNo = GetMapChipNoOnPosition();
			int thatMapChipNo = mapObject.GetMapChipNoOnPosition();
			// Only the single chip in the facing direction counts.
			switch( f_direction ) {
			case Direction.Left:
				if( thisMapChipNo - 1 == thatMapChipNo ) {
					return true;
				}
				break;
			case Direction.Right:
				if( thisMapChipNo + 1 == thatMapChipNo ) {
					return true;
				}
				break;
			case Direction.Up:
				if( thisMapChipNo - f_mapSize.w == thatMapChipNo ) {
					return true;
				}
				break;
			case Direction.Down:
				if( thisMapChipNo + f_mapSize.w == thatMapChipNo ) {
					return true;
				}
				break;
			}
		}
		return false;
	}
	/// 自分の四方位マップチップ上にいるかどうか
	/// @param mapObject [in] マップオブジェクト
	public bool ExistsMapObjectIn4Directions( MapObject mapObject )
	{
		if( f_targetStage != null && mapObject != null && mapObject.IsExistsEnabled() ) {
			int thisMapChipNo = GetMapChipNoOnPosition();
			int thatMapChipNo = mapObject.GetMapChipNoOnPosition();
			// Checks the four neighbouring chips, not including the object's own chip.
			if( thisMapChipNo - 1 == thatMapChipNo ||
				thisMapChipNo + 1 == thatMapChipNo ||
				thisMapChipNo - f_mapSize.w == thatMapChipNo ||
				thisMapChipNo + f_mapSize.w == thatMapChipNo ) {
				return true;
			}
		}
		return false;
	}
	/// 自分の五方位マップチップ上にいるかどうか
	/// @param mapObject [in] マップオブジェクト
	public bool ExistsMapObjectIn5Directions( MapObject mapObject )
	{
		if( f_targetStage != null && mapObject != null && mapObject.IsExistsEnabled() ) {
			int thisMapChipNo = GetMapChipNoOnPosition();
			int thatMapChipNo = mapObject.GetMapChipNoOnPosition();
			// Like the four-direction check but also accepts the object's own chip.
			if( thisMapChipNo == thatMapChipNo ||
				thisMapChipNo - 1 == thatMapChipNo ||
				thisMapChipNo + 1 == thatMapChipNo ||
				thisMapChipNo - f_mapSize.w == thatMapChipNo ||
				thisMapChipNo + f_mapSize.w == thatMapChipNo ) {
				return true;
			}
		}
		return false;
	}
	/// 自分の一定範囲内にいるかどうか
	/// @param mapObject [in] マップオブジェクト
	/// @param range     [in] 範囲（ピクセル／デフォルト24:隣接）
	public bool ExistsMapObjectInRange( MapObject mapObject, float range=24 )
	{
		if( f_targetStage != null && mapObject != null && mapObject.IsExistsEnabled() ) {
			// 位置取得
			Vector3 position1 = this.GetPosition();
			Size size1 = this.GetSize();
			Vector3 position2 = mapObject.GetPosition();
			Size size2 = mapObject.GetSize();
			
			// Distance between foot points that account for each object's size. The default range
			// of 24 covers direct neighbours.
			if( Mathf.CalcDistance(position1.x+(size1.w-24)/2, position1.y+(size1.d-24), position2.x+(size2.w-24)/2, position2.y+(size2.d-24) ) <= range ) {
				return true;
			}
		}
		return false;
	}
	/// 指定したオブジェクトを攻撃する
	/// @param mapObject [in] 攻撃ターゲット
	/// @param damageMode [in] ダメージモード
	public virtual bool AttackTo( MapObject targetMapObject, DamageMode damageMode=DamageMode.OnSite )
	{
		// Resets attack point, item type and the hit flag. Overrides or callers must set them
		// after this for the attack to land or fire.
		f_attackTargetMapObject = targetMapObject;
		f_attackPoint = 0;
		f_attackItemType = 0;
		f_attackEnabled = false;
		f_damageMode = damageMode;
		SetPhase( PHASE_ATTACK );
		return true;
	}

	/// 直接攻撃するアイテムかどうか
	/// @param itemType [in] アイテム種別
	protected bool IsDirectWeapon( int itemType )
	{
		// Item types 0, 6 and 1 count as direct weapons.
		return	( itemType == 0 ) ||
				( itemType == 6 ) ||		// 棍棒
				( itemType == 1 );			// ナイフ
	}

	/// 攻撃を受けた場合の処理
	/// @param attackerMapObject [in] 攻撃者マップオブジェクト
	/// @param damageMode [in] ダメージモード
	/// @param damagePoint [in] ダメージ値
	/// @param damageTime [in] ダメージが受けられるまでの無敵時間
	/// @param forced [in] 強制的に受けるかどうか
	public virtual bool DamageFrom( MapObject attackerMapObject, DamageMode damageMode, int damagePoint, int damageTime, bool forced )
	{
		// The forced flag bypasses every other condition. Otherwise the object needs zero
		// no-damage time, life above zero, and one of the four active phases.
		if( forced || f_noDamageTime == 0 && f_lifePoint > 0 && (
			IsWaitAndMove() || IsWeaponReload() || IsDamage() || IsAttack() ) ) {
			// ダメージ可能な状態？
			if( GetPhase() != PHASE_DAMAGE || GetPhase() == PHASE_DAMAGE && GetPhaseTime() >= 15 ) {
				// 前のダメージ処理が終わっている？
				f_attackerMapObject = attackerMapObject;
				f_damageMode = damageMode;
				// A forced hit during no-damage time records 0 points. Life itself is not changed
				// here.
				f_damagePoint = ( f_noDamageTime == 0 ) ? damagePoint : 0;
				f_damageTime = damageTime;
				SetPhase( PHASE_DAMAGE, f_knockBackEnabled );
				return true;
			}
		}
		return false;
	}

	/// 攻撃を受けた場合の処理
	/// @param attackerMapObject [in] 攻撃者マップオブジェクト
	/// @param damageMode [in] ダメージモード
	/// @param damagePoint [in] ダメージ値
	/// @param damageTime [in] ダメージが受けられるまでの無敵時間
	public virtual bool DamageFrom( MapObject attackerMapObject, DamageMode damageMode, int damagePoint, int damageTime )
	{
		return DamageFrom( attackerMapObject, damageMode, damagePoint, damageTime, false );
	}
	/// 攻撃を受けた場合の処理
	/// @param attackerMapObject [in] 攻撃者マップオブジェクト
	/// @param damageMode [in] ダメージモード
	/// @param damagePoint [in] ダメージ値
	public virtual bool DamageFrom( MapObject attackerMapObject, DamageMode damageMode=DamageMode.OnSite, int damagePoint=0 )
	{
		return DamageFrom( attackerMapObject, damageMode, damagePoint, 30 );
	}

	/// ライフの追加
	/// @param point [in] 追加ポイント
	public virtual int AddLifePoint( int point )
	{
		// SetLifePoint clamps to 0..max. Any nonzero change shows the gauge for
		// LIFE_GAUGE_SHOW_TIME updates.
		SetLifePoint( f_lifePoint + point );
		if( point != 0 ) {
			// ライフの増減が合った場合は、ライフゲージを一定時間表示させる
			f_lifeGaugeShowTime = Define.LIFE_GAUGE_SHOW_TIME;
		}
		return f_lifePoint;
	}

	/// ライフの上限値を設定
	/// @param lifePointMax [in] ライフの上限値
	public void SetLifePointMax( int lifePointMax ) { f_lifePointMax = lifePointMax; }
	/// ライフの上限値を取得
	public int GetLifePointMax() { return f_lifePointMax; }

	/// ライフの設定
	/// @param lifePoint [in] ライフ
	public void SetLifePoint( int lifePoint )
	{
		// Clamps to the range 0 to f_lifePointMax, so a large add or subtract cannot overshoot.
		f_lifePoint = lifePoint;
		if( f_lifePoint < 0 ) {
			f_lifePoint = 0;
		}
		if( f_lifePoint > f_lifePointMax ) {
			f_lifePoint = f_lifePointMax;
		}
	}
	/// ライフの取得
	public int GetLifePoint() { return f_lifePoint; }

	/// マップチップ音の無効時間を更新
	private void UpdateMapChipSoundInvalidTime()
	{
		// Counts the sound cooldown down to 0, one step per update.
		if( f_mapChipSoundInvalidTime > 0 ) {
			f_mapChipSoundInvalidTime--;
		}
	}
	/// ライフゲージを更新
	protected virtual void UpdateLifeGauge()
	{
		if( Work.playData.IsFlagSet( Define.FLAG_LIFE_GAUGE_SHOWN ) && f_lifeGaugeShowTime > 0 ) {
			// Gauge length is the life fraction clamped to 0..1. For example, 30 of 120 gives a
			// scale of 0.25.
			float barRate = 1.0f / f_lifePointMax * f_lifePoint;
			if( barRate < 0 ) {
				barRate = 0;
			}
			if( barRate > 1.0f ) {
				barRate = 1.0f;
			}
			// ゲージの長さを設定
			f_sprites[(int)Parts.Gauge].SetScale( barRate, 1, 1, "gauge" );
			// 表示の終了判定
			if( --f_lifeGaugeShowTime <= 0 ) {
				f_lifeGaugeShowTime = 0;
				// 終了時に非表示
				f_sprites[(int)Parts.Gauge].MoveAlpha( 0, 5, Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType.None, 0 );
			} else {
				// ゲージを表示
				f_sprites[(int)Parts.Gauge].SetAlpha( 1 );
			}
		}
	}
	/// 攻撃値の設定
	/// @param attackPoint [in] 攻撃値
	public void SetAttackPoint( int attackPoint ) { f_attackPoint = attackPoint; }
	/// 攻撃値の取得
	public virtual int GetAttackPoint() { return f_attackPoint; }
	
	/// 攻撃時間の取得
	public int GetAttackTime() { return f_attackTime; }
	
	/// 基本攻撃値の設定
	/// @param originalAttackPoint [in] 基本攻撃値
	public void SetOriginalAttackPoint( int originalAttackPoint ) { f_originalAttackPoint = originalAttackPoint; }
	/// 基本攻撃値の取得
	public int GetOriginalAttackPoint() { return f_originalAttackPoint; }
	/// 攻撃可能距離の取得
	protected int GetAttackDistance() { return f_attackDistance; }
	/// 攻撃開始時間の取得
	protected int GetAttackTimeLag() { return f_attackTimeLag; }
    /// 大きさの設定
	public virtual void SetSize( int w, int h, int d )
	{
		// Changing the size does not move or redraw sprites until the next UpdatePosition.
		f_size.w = w;
		f_size.h = h;
		f_size.d = d;
	}
	/// 大きさの設定
	/// @param size [in] 大きさ
	public virtual void SetSize( Size size )
	{
		SetSize( size.w, size.h, size.d );
	}
	/// 大きさの取得
	public virtual Size GetSize() { return f_size; }

	/// 移動状態の処理の前で行う処理
	protected virtual void OnPositionMoveUpdateBefore()
	{
	}
	/// マップチップ番号変更時の処理
	/// @param mapChipNo [in] マップチップ番号
	/// @param moving [in] 移動時に呼ばれたかどうか
	protected virtual void OnPositionMapChipChanged( int mapChipNo, bool moving=false )
	{
	}
	/// マップチップ特殊効果
	/// @param effectType [in] 効果タイプ
	/// @return 効果を発動できたかどうか
	protected virtual bool OnMapChipEffect( int effectType )
	{
		// Effect types 1 to 3 start the Grass, Water1 or Water2 effect on the current chip. Any
		// other type does nothing and returns false.
		switch( effectType ) {
		case 1:		// Grass
			f_targetStage.EntryMapChipEffect( MapChipEffect.Type.Grass, GetMapChipNoOnPosition(), 3899.1f, 30, true );
			return true;
		case 2:		// Water1
			f_targetStage.EntryMapChipEffect( MapChipEffect.Type.Water1, GetMapChipNoOnPosition(), 3899.1f, 30, true );
			return true;
		case 3:		// Water2
			f_targetStage.EntryMapChipEffect( MapChipEffect.Type.Water2, GetMapChipNoOnPosition(), 3899.1f, 30, true );
			return true;
		default:
			return false;
		}
	}
	/// マップチップ効果の発動
	/// @return 効果を発動できたかどうか
	protected bool EntryMapChipEffect()
	{
		// The effect type is recorded even when OnMapChipEffect declines it. The method returns
		// true whenever a chip exists.
		MapChip mapChip = f_targetStage.GetMapChip( GetMapChipNoOnPosition(), Stage.Layer.FloorAndWall );
		if( mapChip != null ) {
			OnMapChipEffect( mapChip.effectType );
			
			// 一つ前のマップチップ状態
			f_lastMapChipEffectType = mapChip.effectType;
			return true;
		}
		return false;
	}
	/// マップチップ効果音の発動
	/// @param channel [in] 効果音のチャンネル／Sound.Effect.Channel.Dはマップチップ用
	/// @return 効果を発動できたかどうか
	protected bool EntryMapChipSound( Sound.Effect.Channel channel=Sound.Effect.Channel.D )
	{
		MapChip mapChip = f_targetStage.GetMapChip( GetMapChipNoOnPosition(), Stage.Layer.FloorAndWall );
		// Plays the chip's sound only when it has one and the 15-update cooldown has expired.
		if( mapChip != null && mapChip.soundNo != -1 && f_mapChipSoundInvalidTime == 0 ) {
			PlaySound( mapChip.soundNo, 0.5f, channel );
			// 直前のコマ音から15フレームは次のコマ音を再生できなくする
			// ウィンドウの移動などで不自然な音になるため。
			f_mapChipSoundInvalidTime = 15;
			return true;
		}
		return false;
	}
	/// 移動状態の処理の後で行う処理
	protected virtual void OnPositionMoveUpdateAfter()
	{
	}
	/// 移動が拒否された場合の処理
	/// @return current移動を中止／狭いルートで移動が重なったりした場合に発生イベント
	protected virtual bool OnPositionMoveReject()
	{
		// Returning true makes MovePositionOfMapChip cancel the whole walk; overrides can return
		// false to keep it.
		return true;
	}
	/// 移動完了時の処理
	protected virtual void OnPositionMoveEnd()
	{
		// Clears the step chips. In wait/move or attack, an attack resumes when a target and a
		// nonzero item type are still set.
		f_destMapChipNo = 0;
		f_fromMapChipNo = 0;
		switch( GetPhase() ) {
		case PHASE_WAIT_AND_MOVE:
		case PHASE_ATTACK:
			// 攻撃ターゲットがいれば攻撃
			if( f_attackTargetMapObject != null && f_attackItemType != 0 ) {
				AttackTo( f_attackTargetMapObject );
			}
			break;
		}
	}
	/// 移動停止時の処理
	/// @param stopTime [in] 停止時間
	protected virtual void OnPositionMoveStop( int stopTime )
	{
		// Only in wait/move. An off-centre object starts a step to its nearest chip. A centred one
		// switches from Move to Wait after 3 stopped updates.
		if( GetPhase() != PHASE_WAIT_AND_MOVE ){
			return;
		}
		// 最も近いマスにジャストで移動させる
		if(IsInJustCenterOfMapChip()==false) {
			MovePositionByMapChipNo( GetMapChipNoOnPosition(), true );
		} else {
			// 停止状態のまま3フレーム後、ジャストポジションならば
			if( stopTime == 3 && f_action == Action.Move ) {
				SetAction( Action.Wait );
			}
		}
	}
	/// 攻撃開始時の処理
	/// @param targetMapObject [in] 攻撃目標
	/// @param attackPoint [in] 攻撃値
	/// @param attackItemType [in] アイテム種別
	protected virtual void OnAttackStart( MapObject targetMapObject, int attackPoint, int attackItemType )
	{
	}
	/// 攻撃の命中時の処理
	/// @param targetMapObject [in] 攻撃目標
	/// @param attackPoint [in] 攻撃値
	/// @param attackItemType [in] アイテム種別
	protected virtual void OnAttackHit( MapObject targetMapObject, int attackPoint, int attackItemType )
	{
	}
	/// 攻撃が命中しなかったときの処理
	protected virtual void OnAttackMiss()
	{
	}
	/// 攻撃終了時の処理
	protected virtual void OnAttackEnd()
	{
	}
	/// 攻撃の途中終了時の処理
	/// @param attackerMapObject [in] 攻撃者マップオブジェクト
	protected virtual void OnAttackCancel( MapObject attackerMapObject )
	{
	}
	/// ダメージ開始時の処理
	/// @param attackerMapObject [in] 攻撃者マップオブジェクト
	/// @param damageMode [in] ダメージモード
	/// @param damagePoint [in] ダメージ値
	protected virtual void OnDamageStart( MapObject attackerMapObject, DamageMode damageMode, int damagePoint )
	{
		// Damage drops any pending attack and step chips.
		f_destMapChipNo = 0;
		f_fromMapChipNo = 0;
		
		f_attackTargetMapObject = null;
		f_attackEnabled = false;
		f_attackItemType = 0;
	}
	/// ダメージ終了時の処理
	protected virtual void OnDamageEnd()
	{
		f_destMapChipNo = 0;
		f_fromMapChipNo = 0;
		
		// Zero life leads to the dead phase; otherwise the object returns to wait/move.
		if( f_lifePoint == 0 ) {
			SetPhase( PHASE_DEAD );
		} else {
			SetPhase( PHASE_WAIT_AND_MOVE );
		}
	}
	/// 毒状態でダメージを受けた時の処理
	protected virtual void OnPoisonDamage()
	{
	}
	/// 死亡開始時の処理
	protected virtual void OnDeadStart()
	{
		// 非表示
		DisableExists();
	}
	/// 死亡終了時の処理
	protected virtual void OnDeadEnd()
	{
		// 表示
		EnableExists();
	}

	/// 移動拒否状態？
	public bool IsPositionMoveReject() { return f_pmReject; }
	/// 移動拒否状態をリセット
	public void ResetPositionMoveReject() { f_pmReject = false; }
	
	/// 逆向きの向きを取得
	/// @param direction [in] 基準となる向き
	/// @return 逆の向き
	public Direction GetReverseDirection( Direction direction = Direction.Neutral )
	{
		// Neutral uses the current facing, and unknown values are returned as they are.
		if( direction == Direction.Neutral ) {
			direction = GetDirection();
		}
		if( direction == Direction.Left ) {
			return Direction.Right;
		} else if( direction == Direction.Right ) {
			return Direction.Left;
		} else if( direction == Direction.Up ) {
			return Direction.Down;
		} else if( direction == Direction.Down ) {
			return Direction.Up;
		} else {
			return direction;
		}
	}
	/// スクリプトIDの設定
	/// @param scriptID [in] スクリプトID
	public void SetScriptID( int scriptID )
	{
		f_scriptID = scriptID;
	}
	/// スクリプトIDの取得
	public int GetScriptID()
	{
		return f_scriptID;
	}
	/// セーブ用パラメータの取得
	public virtual int[] GetSaveParam()
	{
		// Base objects save nothing; override together with SetSaveParam.
		return null;
	}
	/// セーブ用パラメータの設定
	/// @param saveParam [in] セーブ用パラメータ
	public virtual void SetSaveParam( int[] saveParam )
	{
	}	
	/// スクリーン範囲内？
	public bool IsScreenRange()
	{
		if( f_targetStage != null ) {
		}
		return true;
	}
	/// 状態差し替え初期化
	protected void ResetDefaultAction()
	{
		// Identity mapping, so every action shows itself until ReplaceAction changes an entry.
		for( int i=0; i<(int)Action.Num; i++ ) {
			f_defaultActions[i] = (Action)i;
		}
	}
	/// 状態の差し替え
	/// @param targetAction   [in] 差し替え元状態
	/// @param replaceAction  [in] 差し替え後状態
	protected void ReplaceAction( Action targetAction, Action replaceAction )
	{
		f_defaultActions[(int)targetAction] = replaceAction;
	}
	
	/// ダメージなし時間を有効にする
	public void EnableNoDamageTime()
	{
		// Both switches also clear any running no-damage time.
		f_noDamageTimeEnabled = true;
		f_noDamageTime = 0;
	}
	/// ダメージなし時間を無効にする
	public void DisableNoDamageTime()
	{
		f_noDamageTimeEnabled = false;
		f_noDamageTime = 0;
	}
	/// 現在のダメージなし時間を設定
	public void SetNoDamageTime( int noDamageTime )
	{
		f_noDamageTime = noDamageTime;
	}
	/// 現在のダメージなし時間を取得
	public int GetNoDamageTime()
	{
		return f_noDamageTime;
	}
	/// ダメージなし時間を更新
	protected void UpdateNoDamageTime()
	{
		// Counts down only while the game allows player movement and the object is not escaping.
		if( f_noDamageTime > 0 ) {
			// 「ダメージなし」が0になるまで、ダメージを受けない
			if( Work.game.IsPlayerMove() && f_escaping == false ) {
				// Playerは移動時のみ
				f_noDamageTime--;
			}

			// Blinks on alive time: updates 0 to 4 hide the body and 5 to 9 show it. The body is
			// shown while movement is paused and when the time has run out.
			if( f_noDamageTime == 0 || ( this.GetAliveTime() / 5 ) % 2 == 1 || Work.game.IsPlayerMove() == false ) {
				// 5Frame表示⇔5Frame消えて残り時間を知らせる演出。と防御間の無敵が終わったらAlpha値増加＋移動中以外プレイヤーAlphaなし
				f_sprites[(int)Parts.Body].SetAlpha( 1 );
			} else {
				f_sprites[(int)Parts.Body].SetAlpha( 0 );
			}
		}
	}
	
	/// <summary>
	/// Toggled by OnDeadStart and OnDeadEnd and read by every proximity and blocking check.
	/// </summary>
	public void EnableExists() { f_existsEnabled = true; }
	public void DisableExists() { f_existsEnabled = false; }
	public bool IsExistsEnabled() { return f_existsEnabled; }
	
	public void EnableHit() { f_hitEnabled = true; }
	public void DisableHit() { f_hitEnabled = false; }
	public bool IsHitEnabled() { return f_hitEnabled; }
	
	/// 攻撃可能かどうか
	public virtual bool CanAttack( MapObject mapObject )
	{
		// Base objects attack nothing, so direct attacks hit only in subclasses that override
		// this.
		return false;
	}
	/// 画面内か調べる
	public bool IsInScreen()
	{
		Vector3 screenPosition = GetScreenPosition();
		// Screen-space bounds are -104 to 104 in X and -166 to 166 in Y, lower bounds inclusive.
		if( ( -104 <= screenPosition.x && screenPosition.x < 104 ) &&
			( -166 <= screenPosition.y && screenPosition.y < 166 ) ) {
			return true;
		}
		return false;
	}
	/// 画面中央からの距離を取得
	public float GetDistanceFromScreenCenter()
	{
		Vector3 screenPosition = GetScreenPosition();
		return Mathf.CalcDistance( 0, 0, screenPosition.x, screenPosition.y );
	}
	/// 距離による音量を取得
	public float GetSoundVolumeByDistance()
	{
		// くっきり聞こえて、徐々に減衰するカーブ
		float volume = 100.0f - 100 / 144.0f * GetDistanceFromScreenCenter();
		if( volume < 0 ) {
			volume = 0;
		}
		return volume * 0.01f;
	}
	
	/// 音再生
	/// @param soundNo [in] サウンド番号
	/// @param volume [in] ボリューム
	/// @param channel [in] サウンドチャンネル
	protected void PlaySound( int soundNo, float volume = 1.0f, Sound.Effect.Channel channel = Sound.Effect.Channel.Error )
	{
		float nvolume = volume * GetSoundVolumeByDistance();
		// The default Error channel plays a one-shot. A named channel is skipped when
		// Work.effectSoundNos shows it already holds this sound; otherwise the sound is played and
		// its volume set.
		if( channel == Sound.Effect.Channel.Error ) {
			sound.effect.PlayOneShot( soundNo, nvolume );
		} else {
			if( Work.effectSoundNos[(int)channel] != soundNo ) {
				channel = sound.effect.Play( soundNo, false, 0, 0, 0, channel );
				sound.effect.SetVolume( channel, nvolume, 0 );
			}
		}
	}
	
	
	/// ターゲットへの方向を取得
	/// @param targetPosition [in] ターゲットの座標
	/// @return 方向
	public Direction GetDirectionTargetPosition( Vector3 targetPosition )
	{
		//角度によって向き決める
		float angle = Mathf.CalcAngle( f_position.x+(f_size.w-24)/2, f_position.y+(f_size.d-24)/2, targetPosition.x, targetPosition.y );
		// Angle buckets in world coordinates: 0 to 45 is Right, 45 to 135 Up, 135 to 225 Left, 225
		// to 315 Down, and anything else Right.
		if( angle >= 0f && angle < 45f ) {
			return Direction.Right;
		} else if( angle >= 45f && angle < 135f ) {
			return Direction.Up;
		} else if( angle >= 135f && angle < 225f ) {
			return Direction.Left;
		} else if( angle >= 225f && angle < 315f ) {
			return Direction.Down;
		} else {
			return Direction.Right;
		}
	}
	/// ターゲットへの方向を取得
	/// @param targetMapObject [in] ターゲットのマップオブジェクト
	/// @return 方向
	public Direction GetDirectionTargetMapObject( MapObject targetMapObject )
	{
		// Throws on a null target because it reads the target's position directly.
		return GetDirectionTargetPosition( targetMapObject.GetPosition() );
	}
	
	/// ターゲットへの方向を取得
	public Direction GetDirectionTargetMapChipNo( int targetMapChipNo )
	{
		Direction direction = Direction.Neutral;
		if( f_targetStage != null ) {
			int mapChipNo = GetMapChipNoOnPosition();
			float x1 = (mapChipNo % f_mapSize.w) * Define.MAP_CHIP_SIZE_W;
			float y1 = (mapChipNo / f_mapSize.w) * Define.MAP_CHIP_SIZE_H;
			float x2 = (targetMapChipNo % f_mapSize.w) * Define.MAP_CHIP_SIZE_W;
			float y2 = (targetMapChipNo / f_mapSize.w) * Define.MAP_CHIP_SIZE_H;
			// Uses chip-grid pixel coordinates, where row numbers grow downward, and shifts the
			// angle by -45 before bucketing. A null stage or an angle outside every bucket gives
			// Neutral.
			float shiftedAngle = -45 + Mathf.CalcAngle( x1, y1, x2, y2 );
			// 向きの変更
			if( shiftedAngle >= -45 && shiftedAngle < 45 ) {
				return Direction.Right;
			} else if( shiftedAngle >= 45 && shiftedAngle < 135 ) {
				return Direction.Down;
			} else if( shiftedAngle >= 135 && shiftedAngle < 225 ) {
				return Direction.Left;
			} else if( shiftedAngle >= 225 && shiftedAngle < 315 ) {
				return Direction.Up;
			}
		}
		return direction;
	}
	
	/// 毒状態設定
	/// @param poisoned [in] 毒？
	public void SetPoisoned( bool poisoned ) { f_poisoned = poisoned; }
	/// 毒状態取得
	public bool IsPoisoned() { return f_poisoned; }
	
	/// 毒状態更新
	protected virtual void UpdatePoison()
	{
		if( f_poisoned ) {
			// The body alternates between two purples every 5 updates. Every 30 alive updates,
			// during player movement and with life left, OnPoisonDamage runs.
			if( ( this.GetAliveTime() / 5 ) % 2 == 0 ) {
				f_sprites[0].SetColor( 0.85f, 0.31f, 0.85f );
			} else {
				f_sprites[0].SetColor( 0.65f, 0.18f, 0.65f );
			}
			if( Work.game.IsPlayerMove() && ( this.GetAliveTime() % 30 ) == 0 && GetLifePoint() > 0 ) {
				OnPoisonDamage();
			}
		} else if( f_lastPoisoned ) {
			// Restores white once, on the first update after poison clears.
			f_sprites[0].SetColor( 1, 1, 1 );
		}
		f_lastPoisoned = f_poisoned;
	}
	
	/// ジャンプ開始
	/// @param jumpKind [in] ジャンプ種別
	/// @param count [in] 繰り返し回数（範囲外であれば無限ループ）
	public void StartJump( JumpKind jumpKind, int count = 0 )
	{
		// Starts at time 1 so the first hop begins mid-climb rather than on the wrap frame.
		f_jumpKind = jumpKind;
		f_jumpCount = count;
		f_jumping = true;
		f_jumpTime = 1;
	}
	/// ジャンプ終了
	public void EndJump()
	{
		if( f_jumping ) {
			f_jumping = false;
			// Clears only the body offset; the bubble keeps its last jump offset.
			f_sprites[0].SetPositionOffset( 0, 0, 0 );
		}
	}
	/// ジャンプ中？
	public bool IsJumping()
	{
		return f_jumping;
	}
	/// ジャンプの更新
	protected virtual void UpdateJump()
	{
		if( f_jumping ) {
			// ジャンプの高さ取得
			int height = JumpInfos[(int)f_jumpKind].height;
			int time = JumpInfos[(int)f_jumpKind].time;
			// 180 / time is integer division, for example 18 for Normal. The phase wraps every
			// time + 1 updates, so Normal repeats every 11 updates with offset 0 on the wrap.
			float y = Mathf.Sin( 180/time * ( f_jumpTime % (time+1) ) ) * height;
			// Y座標オフセット更新
			f_sprites[0].SetPositionOffset( 0, y, 0 );
			if( f_feelingSprite != null ) {
				f_feelingSprite.SetPositionOffset( 0, y, 0 );
			}
			// Each wrap spends one hop. A positive count ends the jump on the wrap update, where
			// the offset is 0, while a count of 0 or less never stops.
			if( f_jumpTime++ % (time+1) == 0 && f_jumpCount > 0 ) {
				if( --f_jumpCount == 0 ) {
					f_jumping = false;
				}
			}
		}
	}
	/// 色設定
	/// @param color [in] 色
	/// @param parts [in] パーツ
	public virtual void SetColor( Color color, Parts parts=Parts.Num )
	{
		// Parts.Num, the default, colours every part.
		if( parts == Parts.Num ) {
			for( int i=0; i<(int)Parts.Num; i++ ) {
				f_sprites[i].SetColor( color );
			}
		} else {
			f_sprites[(int)parts].SetColor( color );
		}
	}
	/// アルファ値設定
	/// @param alpha [in] アルファ値
	/// @param parts [in] パーツ
	public virtual void SetAlpha( float alpha, Parts parts=Parts.Num )
	{
		// Parts.Num, the default, sets every part, including the gauge.
		if( parts == Parts.Num ) {
			for( int i=0; i<(int)Parts.Num; i++ ) {
				f_sprites[i].SetAlpha( alpha );
			}
		} else {
			f_sprites[(int)parts].SetAlpha( alpha );
		}
	}
	/// 描画優先度を設定
	public void SetDrawPriority( int drawPriority ) { f_drawPriority = drawPriority; }
	/// 描画優先度を取得
	public int GetDrawPriority() { return f_drawPriority; }
	
	/// 当たりチェック
	/// @param targetMapObject ターゲットのマップオブジェクト
	public bool IsHit( MapObject targetMapObject, int range=1 )
	{
		// Circle test between foot points with this object's radius widened by range. For example,
		// two 24-wide objects with range 1 hit when within 13 + 12 = 25 pixels.
		Vector3 position1 = this.f_position;
		Size size = this.f_size;
		float r1 = this.f_size.w / 2 + range;
		float x1 = position1.x + (size.w-24)/2;
		float y1 = position1.y + (size.d-24);
		
		Vector3 position2 = targetMapObject.GetPosition();
		Size size2 = targetMapObject.GetSize();
		float r2 = targetMapObject.GetSize().w / 2;
		float x2 = position2.x + (size2.w-24)/2;
		float y2 = position2.y + (size2.d-24);
		
		float x = x1 - x2;
		float y = y1 - y2;
		float r = r1 + r2;
		
		return ( x * x + y * y <= r * r );
	}
	
	/// 引き数のマップオブジェクトが自分自身かどうか
	public virtual bool IsMyself( MapObject mapObject )
	{
		// Reference equality; subclasses may widen it.
		return this == mapObject;
	}
}



} // namespace Evlelia
