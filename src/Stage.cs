/*
 * Loads a map into four layered tile maps and tracks the objects, event marks and chip effects
 * that live on it. LoadMap only records the map number and switches phase; OnUpdate then runs
 * _MapLoad over several frames. The first frame clears old marks and effects, loads MapData and
 * requests the layer prefabs. Once the loader is idle, it fills every layer's chips, spawns light
 * effects and marks closed chips, then rebuilds event marks and returns to the wait phase, where
 * view scrolling and screen shake advance each frame. Chip numbers are row-major (cy * width + cx)
 * throughout, and GetEvent keeps a search cursor in a field that every caller shares.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using LitJson;
using System;
using UnityEngine;

namespace Evlelia {
	/////////////////////////////////////////////////////////////////////////
	// ステージクラス（TiledMapとMapObjectの管理）
	/////////////////////////////////////////////////////////////////////////
	public class Stage : Task {

		// 定数.
		private const string PREFAB_DIRECTORY = "SpritePrefabs/Maps/";
		private const int EVENT_MARK_NUM = 50;
		private const int MAPCHIP_EFFECT_NUM = 10;

		// レイヤー.
		public enum Layer {
			/// <summary>
			/// The values double as indexes into f_tiledMaps, ZOffsets, MapData.prefabNames and
			/// each chip's imageNos, so their order must stay aligned with those arrays. Num (4) is
			/// the count used to size and loop over all of them.
			/// </summary>
			FloorAndWall = 0,
			ObjectBack,
			ObjectFront,
			Ceiling,
			Num,
		}

		// フィールド.
		private MapInfo			f_mapInfo;					// 現在のマップ情報.
		/// <summary>
		/// Holds one TiledMap child task per layer, created in OnAwake by CreateTiledMap and exited
		/// and nulled in OnDestroy; nearly every method indexes it without a null check.
		/// </summary>
		private TiledMap[]		f_tiledMaps					= new TiledMap[(int)Layer.Num];			// タイルマップ.
		private MapData			f_mapData					= new MapData();						// マップデータ.
		/// <summary>
		/// Set by LoadMap and read on the first frame of the load phase.
		/// </summary>
		private int				f_mapNo;														// マップＮＯ.
		/// <summary>
		/// Reset at the start of the fill step, then summed from each layer's GetNumSprite after
		/// that layer is filled.
		/// </summary>
		private int				f_numSprites;													// 全スプライト数.
		private Vector3			f_position					= new Vector3();						// 座標.
		/// <summary>
		/// Added to f_position for every layer in UpdatePosition; the shake writes it and EndSwing
		/// puts it back to zero.
		/// </summary>
		private Vector2			f_positionOffset			= new Vector2();						// 座標補正.
		/// <summary>
		/// A per-layer z value added to f_position.z in UpdatePosition and indexed by Layer, so it
		/// needs exactly Num entries.
		/// </summary>
		private float[]			ZOffsets = { 1.0f, 23.0f, -23.0f, -632.0f };
		private Vector2			f_viewPosition				= new Vector2();
		/// <summary>
		/// The per-frame step applied while f_vpRunning is true; each axis is zeroed once it
		/// reaches f_vpEnd, and the scroll stops when both are zero.
		/// </summary>
		private Vector2			f_vpVector					= new Vector2();
		private Vector2			f_vpStart					= new Vector2();
		private Vector2			f_vpEnd						= new Vector2();
		/// <summary>
		/// The resume point for GetEvent(…, true). It is one field for all callers, so a fresh
		/// GetEvent for any chip resets a search that is in progress for another chip.
		/// </summary>
		private int				f_eventSearchIndex			= 0;
		private List<MapObject>	f_mapObjectList				= new List<MapObject>();				// マップのゲームオブジェクトリスト
		/// <summary>
		/// The sublists are filled and emptied only in AddMapObjectToList and
		/// RemoveMapObjectFromList, always together with f_mapObjectList.
		/// </summary>
		private List<MapObject>	f_characterAndEnemyList		= new List<MapObject>();				// マップのゲームキャラネーミーリスト
		private List<MapObject>	f_characterList				= new List<MapObject>();				// マップのゲームキャラリスト
		private List<MapObject>	f_enemyList					= new List<MapObject>();				// マップのゲームエネミーリスト
		private List<MapObject>	f_gimmickList				= new List<MapObject>();				// マップのゲームギミックリスト
		private bool			f_vpRunning					= false;														// ビュー座標変更中.
		private List<EventMark>	f_eventMarkList				= new List<EventMark>();				// イベントマーク.
		private bool			f_eventMarkEnabled			= false;														// イベントマークが有効かどうか.
		private Color			f_mapObjectColor			= new Color( 255.0f, 255.0f, 255.0f, 255.0f );	// マップオブジェクトのカラー.
		/// <summary>
		/// Finished effects are replaced with null by ManageMapChipEffect instead of being removed;
		/// the list is only emptied by RemoveMapChipEffect.
		/// </summary>
		private List<MapChipEffect>	f_mapChipEffectList		= new List<MapChipEffect>();			// マップチップエフェクト.
		/// <summary>
		/// Stays false from the first load frame until every layer is filled; UpdateEventMark
		/// builds nothing while it is false.
		/// </summary>
		private bool			f_mapDataLoaded				= false;														// マップデータロード済みかどうか
		private SwingType		f_swingType					= SwingType.None;
		/// <summary>
		/// The frames of shake that remain; 0 means the shake runs until EndSwing is called.
		/// </summary>
		private int				f_swingRestTime				= 0;

		// フェイズ.
		private const int PHASE_WAIT				= 0;
		/// <summary>
		/// OnUpdate dispatches on these two values; _MapLoad switches back to PHASE_WAIT when it
		/// finishes.
		/// </summary>
		private const int PHASE_MAP_LOAD			= 1;

		//アニメーションの情報.
		//Libraの表示上のNo.から-1したものがImageNoとして使われます.
		//MapData.Chip クラスの imageNos とは無関係です.
		//MapChip クラスのフィールドに imageNo というものがありますよ

		//二枚のループアニメーション用のチップ番号を置いている２次元配列
		//黒水晶、赤水晶、砂嵐アニメーション.
		static int[][] MapChipAnimation2 = new int[][]
		{
			new[]{40, 80},				//6-9,5-9 (-1)
			new[]{120, 121},			//5-13, 5-13 (-1)
			new[]{122, 123},			//5-14, 5-14 (-1)
			new[]{124, 125},			//5-15, 5-15 (-1)
			new[]{126, 127},			//5-16, 5-16 (-1)
		};

		//三枚のループアニメーション用のチップ番号を置いている２次元配列
		//モブに置いたライト
		static int[][] MapChipAnimation3 = new int[][]
		{
			new[]{1, 41, 81},			//0-12ï¼0-12ï¼0-12(001)(-1)
			new[]{2, 42, 82},			//0-13ï¼0-13ï¼0-13(001)(-1)
			new[]{3, 43, 83},			//0-14ï¼0-14ï¼0-14(001)(-1)
			new[]{4, 44, 84},			//0-15ï¼0-15ï¼0-15(001)(-1)
			new[]{5, 45, 85},			//1-12ï¼1-12ï¼1-12(001)(-1)
			new[]{6, 46, 86},			//1-13ï¼1-13ï¼1-13(001)(-1)
			new[]{7, 47, 87},			//1-14ï¼1-14ï¼1-14(001)(-1)
		};

		//マップチップのライトエフェクトを吹き出しだった時に使うテーブル.
		static MapChipEffect.Type[] LightMapChipEffectTypes = new[]
		{
			MapChipEffect.Type.Light_01,
			MapChipEffect.Type.Light_02,
			MapChipEffect.Type.Light_03,
			MapChipEffect.Type.Light_04,
			MapChipEffect.Type.Light_05,
			MapChipEffect.Type.Light_06,
			MapChipEffect.Type.Light_07,
			MapChipEffect.Type.Light_08,
			MapChipEffect.Type.Light_09,
			MapChipEffect.Type.Light_10,
			MapChipEffect.Type.Light_11,
			MapChipEffect.Type.Light_12,
			MapChipEffect.Type.Light_13,
			MapChipEffect.Type.Light_14,
			MapChipEffect.Type.Light_15,
			MapChipEffect.Type.Light_16,
			MapChipEffect.Type.Light_17,
			MapChipEffect.Type.Light_18,
			MapChipEffect.Type.Light_19,
			MapChipEffect.Type.Light_20,
			MapChipEffect.Type.Light_21,
			MapChipEffect.Type.Light_22,
			MapChipEffect.Type.Light_23,
			MapChipEffect.Type.Light_24,
			MapChipEffect.Type.Light_25,
			MapChipEffect.Type.Light_26,
			MapChipEffect.Type.Light_27,
			MapChipEffect.Type.Light_28,
			MapChipEffect.Type.Light_29,
			MapChipEffect.Type.Light_30,
		};

		// 継承メソッド.
		public override void OnAwake() {
			SetName( "Stage" );
			// CreateTiledMap copies this pause group into each layer task, so the group must be
			// set before the maps are created.
			SetPauseGroup( PauseGroup.A, false );
			CreateTiledMap();
		}

		public override void OnStart() {
		}

		public override void OnUpdate() {
			// Only one phase body runs per frame, but ManageMapChipEffect runs in both phases.
			switch( GetPhase() ) {
				case PHASE_WAIT:		_Wait();		break;
				case PHASE_MAP_LOAD:	_MapLoad();		break;
			}
			ManageMapChipEffect();
		}

		public override void OnDestroy() {
			// Exits each layer task; RemoveMapChipEffect then exits the effects this stage still
			// tracks.
			DeleteTiledMap();
			RemoveMapChipEffect();
		}

		// 待機中.
		private void _Wait() {
			// Scrolling and shake advance only in the wait phase, so neither moves while a map is
			// loading.
			UpdateViewPositionMove();
			UpdateSwing();
		}

		// マップをロード.
		private void _MapLoad() {
			// 初回.
			if( GetPhaseTime() == 0 ) {
				// Lowered first so that any UpdateEventMark call made during the load builds no
				// marks for a half-filled map.
				f_mapDataLoaded = false;
				RemoveAllEventMark();
				RemoveMapChipEffect();
				// The map data must be loaded here, before the prefab names for each layer are
				// read below.
				f_mapData.Load( f_mapNo );
				f_mapInfo = Data.GetMapInfo( f_mapNo );
				for( int i = 0; i < (int)Layer.Num; i++ ) {
					// These are load requests; later frames poll IsLoading and do nothing until
					// every request has finished.
					resourceLoader.LoadRsPrefab( PREFAB_DIRECTORY + f_mapData.prefabNames[i] );
				}

			// タイルマッププレハブ設定中.
			} else if( !resourceLoader.IsLoading() ) {
				// Runs on the first later frame on which the loader reports idle, and fills all
				// four layers in that single frame.
				int mapW = f_mapData.width;
				int mapH = f_mapData.height;
				f_numSprites = 0;
				for( int layer = 0; layer < (int)Layer.Num; layer++ ) {
					f_tiledMaps[layer].SetMapChipSize( Define.MAP_CHIP_SIZE_W, Define.MAP_CHIP_SIZE_H );
					f_tiledMaps[layer].SetMapSize( mapW, mapH );
					f_tiledMaps[layer].SetMapChipPrefab( PREFAB_DIRECTORY + f_mapData.prefabNames[layer] );
					
					// Clears the previous map's tables before the shared tables are registered
					// again; the position in each table serves as the animation number.
					f_tiledMaps[layer].ResetMapChipAnimation();

					//汎用アニメーションの2コマ用テーブルの登録作業.
					for ( int anime = 0 ; anime < MapChipAnimation2.Length ; anime++ ) {
						f_tiledMaps[layer].SetMapChipAnimation(MapChip.AnimationType.Loop2, anime, MapChipAnimation2[anime]);
					}

					//汎用アニメーションの3コマ用テーブルの登録作業.
					for ( int anime = 0 ; anime < MapChipAnimation3.Length ; anime++ ) {
						f_tiledMaps[layer].SetMapChipAnimation(MapChip.AnimationType.Loop3, anime, MapChipAnimation3[anime]);
					}
					
					// マップチップ情報設定.
					for( int cy = 0; cy < mapH; cy++ ) {
						for( int cx = 0; cx < mapW; cx++ ) {
							// Row-major numbering, shared with f_mapData.chips. For example, with
							// mapW 20, cx 3 and cy 2 the chip number is 43.
							int mapChipNo = cy * mapW + cx;
							MapChip mapChip = f_tiledMaps[layer].GetMapChip( mapChipNo );
							MapData.Chip editChip = f_mapData.chips[ mapChipNo ];
							// Each layer takes its own image from imageNos[layer]. Sound, effect
							// and movement come from the shared chip record, so the chip on every
							// layer gets the same values.
							mapChip.imageNo = editChip.imageNos[ layer ];
							mapChip.soundNo = editChip.soundNo;
							mapChip.effectType  = (int)editChip.effectType;
							// An image number of -1 means the layer is empty at this chip, so it
							// allows every direction whatever the editor's movableType says.
							mapChip.movableDirection = (mapChip.imageNo == -1) ? MapChip.MovableDirection.All : (MapChip.MovableDirection)editChip.movableType;
							// Reset on each load, then set true below if any event on this chip is
							// a Door, Stairs, EV or Ladder move.
							mapChip.closed = false;
							// The light effect below spawns once per chip, during the FloorAndWall
							// pass only. A lightingNo of n selects LightMapChipEffectTypes[n-1],
							// so 1 to 30 index the table. Passing time 0 is the only case in which
							// the chip-number overload records the effect in f_mapChipEffectList.
							f_tiledMaps[layer].SetMapChipImage( mapChipNo, editChip.imageNos[ layer ] );
							
							//FloorAndWallのレイヤーだった場合光源エフェクト番号が1以上だった場合.
							if (layer == (int)Layer.FloorAndWall && editChip.lightingNo >= 1) {
								//エフェクトを吹き出す.
								EntryMapChipEffect(LightMapChipEffectTypes[editChip.lightingNo - 1], mapChipNo, 1200.0f, 0, true);
							}

							//イベントがドアかどうか.
							MapData.Event eventDoor = GetEvent(mapChipNo);
							// The first GetEvent call starts from index 0, and each call with true
							// resumes after the last match. If events 4 and 9 sit on this chip,
							// the calls return 4, then 9, then null.
							while (eventDoor != null) {
								if (eventDoor.type == MapData.Event.Type.Move) {
									MoveEventInfo moveEventInfo = Data.GetMoveEventInfo(eventDoor.ID);
									if (moveEventInfo != null) {
										// Any of these four types closes the chip on the current
										// layer; other move types and unknown IDs leave it open.
										switch (moveEventInfo.type) {
											case MoveEventInfo.Type.Door:
											case MoveEventInfo.Type.Stairs:
											case MoveEventInfo.Type.EV:
											case MoveEventInfo.Type.Ladder:
												mapChip.closed = true;
												break;
										}
									}
								}
								eventDoor = GetEvent(mapChipNo, true);
							}

						}
					}
					// Set after the chips are filled and before the sprite count is read.
					f_tiledMaps[layer].SetViewSize( Define.MAP_VIEW_SIZE_W, Define.MAP_VIEW_SIZE_H );
					f_numSprites += f_tiledMaps[layer].GetNumSprite();
				}
				// Raised before UpdateEventMark so that marks are built for the new map when they
				// are enabled.
				f_mapDataLoaded = true;
				UpdateEventMark();
				// Reapplies the stored stage position and offset to the freshly filled layers.
				SetPosition( f_position ); // 各タイルマップを更新するためにここで設定する.
				SetPhase( PHASE_WAIT );
			}
		}

		// マップロード.
		public void LoadMap( int mapNo ) {
			// Clears effects at once; the first load frame clears them again along with the event
			// marks.
			RemoveMapChipEffect();
			f_mapNo = mapNo;
			// The real loading happens in OnUpdate over the next frames; IsMapLoading returns true
			// until _MapLoad switches back to wait.
			SetPhase( PHASE_MAP_LOAD );
		}

		public bool IsMapLoading() {
			return ( GetPhase() == PHASE_MAP_LOAD );
		}

		private void UpdateViewPositionMove() {
			if( f_vpRunning ) {
				// Adds one step to each axis, then clamps an axis to its target once it reaches or
				// passes it.
				float x = f_viewPosition.x + f_vpVector.x;
				float y = f_viewPosition.y + f_vpVector.y;
				// A zero step falls into the >= branch. An axis that has finished or had no
				// distance already sits at f_vpEnd, so it stays clamped there.
				if( ( f_vpVector.x >= 0.0f && x >= f_vpEnd.x ) || ( f_vpVector.x < 0.0f && x <= f_vpEnd.x ) ) {
					x = f_vpEnd.x;
					f_vpVector.x = 0.0f;
				}
				if( ( f_vpVector.y >= 0.0f && y >= f_vpEnd.y ) || ( f_vpVector.y < 0.0f && y <= f_vpEnd.y ) ) {
					y = f_vpEnd.y;
					f_vpVector.y = 0.0f;
				}
				// The scroll stops once both axes are clamped; the SetViewPosition below still
				// applies the final values.
				if( f_vpVector.x == 0.0f && f_vpVector.y == 0.0f ) {
					f_vpRunning = false;
				}
				SetViewPosition( x, y );
			}
		}

		// 座標を設定.
		public void SetPosition( float x, float y, float z ) {
			f_position.x = x;
			f_position.y = y;
			f_position.z = z;
			UpdatePosition();
		}
		public void SetPosition( Vector3 position ) {
			SetPosition( position.x, position.y, position.z );
		}

		// 座標を取得.
		public Vector3 GetPosition() {
			return f_position;
		}
		
		// 座標の補正値を設定.
		public void SetPositionOffset( float x, float y ) {
			f_positionOffset.x = x;
			f_positionOffset.y = y;
			UpdatePosition();
		}
		public void SetPositionOffset( Vector2 positionOffset ) {
			SetPositionOffset( positionOffset.x, positionOffset.y );
		}

		// 座標の補正値を取得.
		public Vector2 GetPositionOffset() {
			return f_positionOffset;
		}

		// 座標を更新.
		private void UpdatePosition() {
			for( int i = 0; i < (int)Layer.Num; i++ ) {
				// Every layer gets the same x and y including the offset; only z differs, by
				// ZOffsets[i].
				f_tiledMaps[i].SetPosition( f_position.x + f_positionOffset.x, f_position.y + f_positionOffset.y, f_position.z + ZOffsets[ i ] );
			}
		}

		// ビュー座標を設定する.
		public void SetViewPosition( float x, float y ) {
			f_viewPosition.x = x;
			f_viewPosition.y = y;
			// All layers scroll together, so they stay aligned with one another.
			for( int i = 0; i < (int)Layer.Num; i++ ) {
				f_tiledMaps[i].SetViewPosition( x, y );
			}
		}
		public void SetViewPosition( Vector2 viewPosition ) {
			SetViewPosition( viewPosition.x, viewPosition.y );
		}

		// ビュー座標を取得する.
		public Vector2 GetViewPosition() {
			return f_viewPosition;
		}

		// ビュー座標をマップチップＮｏで設定する.
		public void SetViewPosition( int mapChipNo ) {
			// Uses layer 0's size for the conversion. Chip numbers outside 0 to w*h-1 are ignored,
			// and the view stays where it is.
			Size mapSize = f_tiledMaps[0].GetMapSize();
			if( mapChipNo >= 0 && mapChipNo < mapSize.w * mapSize.h ) {
				Size mapChipSize = f_tiledMaps[0].GetMapChipSize();
				// Y is negated so rows run downward. For example, with width 20 and 32-unit chips,
				// chip 43 gives x = 3*32 = 96 and y = -(2*32) = -64.
				float x = ( mapChipNo % mapSize.w ) * mapChipSize.w;
				float y = -( mapChipNo / mapSize.w ) * mapChipSize.h;
				SetViewPosition( x, y );
			}
		}

		// ビュー座標をマップチップ座標で設定する.
		public void SetViewPosition( int cx, int cy ) {
			Size mapSize = f_tiledMaps[0].GetMapSize();
			// Only the combined number is range-checked, so a cx beyond the row wraps. With width
			// 20, (21, 0) becomes chip 21, which is cell (1, 1).
			SetViewPosition( ( cy * mapSize.w ) + cx );
		}
		
		// ビュー座標を移動させる.
		public void MoveViewPosition( float x, float y, float moveSpeed = 1.0f ) {
			// moveSpeed is the distance per frame along the longer axis, and pathDist is the frame
			// count. For distX 100, distY 40 and speed 2, pathDist is 50 and the step is (2, 0.8),
			// so both axes arrive after 50 frames.
			float distX = x - f_viewPosition.x;
			float distY = y - f_viewPosition.y;
			float pathDist = 0.0f;
			if( Mathf.Abs( distX ) > Mathf.Abs( distY ) ) {
				pathDist = Mathf.Abs( distX ) / moveSpeed;
			} else {
				pathDist = Mathf.Abs( distY ) / moveSpeed;
			}
			// A target equal to the current view leaves the state untouched, so a scroll already
			// in progress continues.
			if( pathDist > 0.0f ) {
				f_vpVector.x = distX / pathDist;
				f_vpVector.y = distY / pathDist;
				f_vpStart.x = f_viewPosition.x;
				f_vpStart.y = f_viewPosition.y;
				f_vpEnd.x = x;
				f_vpEnd.y = y;
				f_vpRunning = true;
			}
		}
		public void MoveViewPosition( Vector2 viewPosition, float moveSpeed = 1.0f ) {
			MoveViewPosition( viewPosition.x, viewPosition.y, moveSpeed );
		}

		// ビュー座標をマップチップ座標で移動させる.
		public void MoveViewPosition( int cx, int cy, float moveSpeed = 1.0f ) {
			// Finds the target by briefly jumping the view to the chip and then restoring it. An
			// out-of-range chip leaves moveX and moveY at the current view, so no scroll starts.
			float nowX = f_viewPosition.x;
			float nowY = f_viewPosition.y;
			SetViewPosition( cx, cy );
			float moveX = f_viewPosition.x;
			float moveY = f_viewPosition.y;
			SetViewPosition( nowX, nowY );
			MoveViewPosition( moveX, moveY, moveSpeed );
		}
		public void MoveViewPosition( Position position, float moveSpeed = 1.0f ) {
			MoveViewPosition( position.x, position.y, moveSpeed );
		}

		// ビュー座標を移動中か確認する.
		public bool IsViewPositionMoving() {
			return f_vpRunning;
		}

		// ビュー座標を移動中に中止する.
		public void CancelMoveViewPosition() {
			// Leaves the view where it stopped; EndMoveViewPosition jumps to the target instead.
			f_vpRunning = false;
		}

		// ビュー座標を移動中に終了する.
		public void EndMoveViewPosition() {
			CancelMoveViewPosition();
			// f_vpEnd keeps the last target even when no scroll is running, so calling this
			// without a prior move jumps to that old target.
			SetViewPosition( f_vpEnd.x, f_vpEnd.y );
		}

		// 画面座標からマップチップ番号を取得する.
		public int GetMapChipNoOnScreenPosition( float x, float y, Layer layer = Layer.FloorAndWall ) {
			// The FloorAndWall layer is the default; the conversion itself is done by the
			// TiledMap.
			return f_tiledMaps[(int)layer].GetMapChipNoOnScreenPosition( x, y );
		}
		public int GetMapChipNoOnScreenPosition( Vector2 position, Layer layer = Layer.FloorAndWall ) {
			return GetMapChipNoOnScreenPosition( position.x, position.y, layer );
		}

		// 画面座標にあるマップオブジェクトを全て取得する.
		public List<MapObject> GetMapObjectListOnScreenPosition( Vector2 position, List<MapObject> resultList = null ) {
			// A list the caller passes in is appended to, not cleared, so it can be reused across
			// calls.
			if( resultList == null ) {
				resultList = new List<MapObject>();
			}
			foreach( MapObject mapObject in f_mapObjectList ) {
				Vector3 screenPos = mapObject.GetScreenPosition();
				Vector3 bodyOffset = mapObject.GetPositionOffset( MapObject.Parts.Body );
				Size mapObjSize = mapObject.GetSize();
				// The vertical reach uses the larger of depth and height.
				float d = ( mapObjSize.d > mapObjSize.h ) ? mapObjSize.d : mapObjSize.h;
				// The box is centred on the screen position plus the body offset, spans d upward
				// from the base, and has an 8-unit margin. For w 24 at x 100, the x range is 80 to
				// 120.
				if( position.x >= ( screenPos.x + bodyOffset.x ) - ( mapObjSize.w / 2 ) - 8 &&
					position.x <= ( screenPos.x + bodyOffset.x ) + ( mapObjSize.w / 2 ) + 8 &&
					position.y >= ( screenPos.y + bodyOffset.y ) - 8 &&
					position.y <= ( screenPos.y + bodyOffset.y ) + d + 8 ) {
					resultList.Add( mapObject );
				}
			}
			return resultList;
		}

		// 画面座標にあるマップオブジェクトを取得する.
		public MapObject GetMapObjectOnScreenPosition( Vector2 position ) {
			foreach( MapObject mapObject in f_mapObjectList ) {
				Vector3 screenPos = mapObject.GetScreenPosition();
				Size mapObjSize = mapObject.GetSize();
				float d = ( mapObjSize.d > mapObjSize.h ) ? mapObjSize.d : mapObjSize.h;
				// Unlike the list version, this adds no body offset and uses a 4-unit margin on
				// the sides and top but 8 below. It returns the first match in list order, or
				// null.
				if( position.x >= screenPos.x - ( mapObjSize.w / 2 ) - 4 &&
					position.x <= screenPos.x + ( mapObjSize.w / 2 ) + 4 &&
					position.y >= screenPos.y - 8 &&
					position.y <= screenPos.y + d + 4 ) {
					return mapObject;
				}
			}
			return null;
		}

		// 他のマップから飛んでくるときのマップチップＮＯを取得する.
		public int GetMapChipNoLeadingTo( int mapID, int eventID ) {
			// Returns the chip of the first Move event whose ID equals eventID and whose move info
			// lists mapID, or -1 if there is none.
			foreach( MapData.Event e in f_mapData.events ) {
				if( e.type == MapData.Event.Type.Move && e.ID == eventID ) {
					MoveEventInfo moveEventInfo = Data.GetMoveEventInfo( e.ID );
					if( moveEventInfo != null ) {
						foreach( int mID in moveEventInfo.mapIDs ) {
							if( mID == mapID ) {
								return e.chipNo;
							}
						}
					}
				}
			}
			return -1;
		}

		// タイルマップを取得.
		public TiledMap GetTiledMap( Layer layer ) {
			// Returns the live layer task; a Layer outside 0 to Num-1 falls outside the array.
			return f_tiledMaps[ (int)layer ];
		}

		// 表示する.
		public void Show() {
			for( int i = 0; i < (int)Layer.Num; i++ ) {
				f_tiledMaps[ i ].Show();
			}
		}
		public void Show( Layer layer ) {
			f_tiledMaps[ (int)layer ].Show();
		}

		// 非表示にする.
		public void Hide() {
			for( int i = 0; i < (int)Layer.Num; i++ ) {
				f_tiledMaps[ i ].Hide();
			}
		}
		public void Hide( Layer layer ) {
			f_tiledMaps[ (int)layer ].Hide();
		}

		// マップサイズを取得する.
		public Size GetMapSize( Layer layer = Layer.FloorAndWall ) {
			// FloorAndWall is the default; every layer is given the same mapW and mapH at load.
			return f_tiledMaps[ (int)layer ].GetMapSize();
		}

		// マップチップサイズを取得する.
		public Size GetMapChipSize( Layer layer = Layer.FloorAndWall ) {
			return f_tiledMaps[ (int)layer ].GetMapChipSize();
		}

		// スプライト数を取得する.
		public int GetNumSprite() {
			// Holds 0 before the first load completes and keeps the last map's total while a new
			// load is running.
			return f_numSprites;
		}

		// マップチップを取得する.
		public MapChip GetMapChip( int mapChipNo, Layer layer = Layer.FloorAndWall ) {
			return f_tiledMaps[ (int)layer ].GetMapChip( mapChipNo );
		}
		public MapChip GetMapChip( int cx, int cy, Layer layer = Layer.FloorAndWall ) {
			Size mapSize = GetMapSize( layer );
			// Row-major conversion with the chosen layer's width, and no check that cx or cy is in
			// range.
			return GetMapChip( ( cy * mapSize.w ) + cx, layer );
		}

		// 指定のマップチップＮＯに関連するイベントを全て取得.
		public List<MapData.Event> GetEventList( int mapChipNo, List<MapData.Event> eventList = null ) {
			// Appends every event on the chip and does not touch the GetEvent cursor.
			if( eventList == null ) {
				eventList = new List<MapData.Event>();
			}
			for( int i = 0; i < f_mapData.events.Length; i++ ) {
				if( f_mapData.events[i].chipNo == mapChipNo ) {
					eventList.Add( f_mapData.events[i] );
				}
			}
			return eventList;
		}

		// 指定のマップチップＮＯに関連するイベントを取得.
		public MapData.Event GetEvent( int mapChipNo, bool fromContinued = false ) {
			// Passing false restarts the scan at index 0. Passing true resumes after the previous
			// match, even if that match was for a different chip, so earlier events would be
			// skipped.
			if( !fromContinued ) {
				f_eventSearchIndex = 0;
			}
			int num = f_mapData.events.Length;
			for( int i = f_eventSearchIndex; i < num; i++ ) {
				if( f_mapData.events[i].chipNo == mapChipNo ) {
					f_eventSearchIndex = i + 1;
					return f_mapData.events[i];
				}
			}
			return null;
		}
		
		/// <summary>
		/// Returns the map data's own array, not a copy.
		/// </summary>
		public MapData.Event[] GetEvent() {
			return f_mapData.events;
		}


		// タイルマップの全マップチップを取得.
		public MapChip[] GetMapChips( Layer layer = Layer.FloorAndWall ) {
			return f_tiledMaps[(int)layer].GetMapChips();
		}

		// マップチップオブジェクト生成.
		private void CreateTiledMap() {
			for( int i = 0; i < (int)Layer.Num; i++ ) {
				// Creates only the layers that are missing, so a repeated call keeps the existing
				// tasks; the types below are set again every time.
				if( f_tiledMaps[ i ] == null ) {
					f_tiledMaps[ i ] = AddTask( typeof( TiledMap ), new object[] { } ) as TiledMap;
					f_tiledMaps[ i ].SetName( "Stage_TiledMap_" + i );
					f_tiledMaps[ i ].SetPauseGroup( GetPauseGroup() );
				}
			}
			// The floor and ceiling layers are Flat, and the two object layers use Priority.
			f_tiledMaps[ (int)Layer.FloorAndWall ].SetType( TiledMap.Type.Flat );
			f_tiledMaps[ (int)Layer.ObjectBack ].SetType( TiledMap.Type.Priority );
			f_tiledMaps[ (int)Layer.ObjectFront ].SetType( TiledMap.Type.Priority );
			f_tiledMaps[ (int)Layer.Ceiling ].SetType( TiledMap.Type.Flat );
		}
		
		// マップチップオブジェクト破棄.
		private void DeleteTiledMap() {
			for( int i = 0; i < (int)Layer.Num; i++ ) {
				if( f_tiledMaps[ i ] != null ) {
					// Exits the task and drops the reference so that a repeated call does nothing.
					f_tiledMaps[ i ].Exit();
					f_tiledMaps[ i ] = null;
				}
			}
		}

		// マップチップエフェクト管理.
		private void ManageMapChipEffect() {
			// Finished effects are nulled in place, so indexes stay stable. The list keeps those
			// null slots until RemoveMapChipEffect clears it.
			int num = f_mapChipEffectList.Count;
			for( int i = 0; i < num; i++ ) {
				if( f_mapChipEffectList[ i ] != null && f_mapChipEffectList[ i ].IsExited() ) {
					f_mapChipEffectList[ i ] = null;
				}
			}
		}
		
		// マップチップエフェクトを削除する.
		public void RemoveMapChipEffect() {
			// Exits every tracked effect and empties the list. Effects created by the chip-number
			// overload with a non-zero time were never added, so this does not reach them.
			foreach( MapChipEffect e in f_mapChipEffectList ) {
				if( e != null ) {
					e.Exit();
				}
			}
			f_mapChipEffectList.Clear();
		}

		// ユニークIDでマップエフェクトを削除する.
		public void RemoveMapChipEffectByUniqueID( int uniqueID ) {
			// Exits only the first match; its entry stays in the list until ManageMapChipEffect
			// sees it has exited.
			foreach( MapChipEffect e in f_mapChipEffectList ) {
				if( e != null ) {
					if( e.GetUniqueID() == uniqueID ) {
						e.Exit();
						break;
					}
				}
			}
		}

		// タイプでマップエフェクトを削除する.
		public void RemoveMapChipEffectByType( MapChipEffect.Type type ) {
			// Like the unique-ID version, this exits only the first effect whose type matches.
			foreach( MapChipEffect e in f_mapChipEffectList ) {
				if( e != null ) {
					if( e.GetType() == type ) {
						e.Exit();
						break;
					}
				}
			}
		}

		// イベントマークを有効にする.
		public void EnableEventMark() {
			// Marks are enabled only when the event-mark flag is set. Otherwise the call
			// does nothing.
			if( Work.playData.IsFlagSet( Define.FLAG_EVENT_MARK_SHOWN ) ) {
				// Even when the flag is set, UpdateEventMark builds nothing until the map data has
				// finished loading.
				f_eventMarkEnabled = true;
				UpdateEventMark();
			}
		}

		// イベントマークを無効にする.
		public void DisableEventMark() {
			// The flag is cleared first, so later UpdateEventMark calls also build nothing.
			f_eventMarkEnabled = false;
			RemoveAllEventMark();
		}

		// イベントマークを追加する.
		private EventMark AddEventMark( int cx, int cy, EventMark.Type type ) {
			// Returns null while marks are disabled, which lets UpdateEventMark's loop run without
			// creating anything.
			if( !f_eventMarkEnabled ) {
				return null;
			}
			EventMark eventMark = AddTask( typeof( EventMark ), new object[] { } ) as EventMark;
			eventMark.SetTargetStage( this );
			eventMark.SetType( type );
			// The z value is fixed here, and x and y come from the chip on the next line.
			eventMark.SetPosition( 0.0f, 0.0f, 3616.1f );
			eventMark.SetPositionOfMapChip( cx, cy );
			eventMark.Show();
			f_eventMarkList.Add( eventMark );
			return eventMark;
		}

		// 全てのイベントマークを削除する.
		private void RemoveAllEventMark() {
			// Exits each mark and empties the list; this runs at the start of every load and every
			// rebuild.
			foreach( EventMark eventMark in f_eventMarkList ) {
				eventMark.Exit();
			}
			f_eventMarkList.Clear();
		}

		// イベントマークを更新する.
		public void UpdateEventMark() {
			// Clearing first means a rebuild never duplicates marks, and while marks are disabled
			// or a load is running none remain.
			RemoveAllEventMark();
			if( !f_eventMarkEnabled || !f_mapDataLoaded ) {
				return;
			}
			Size mapSize = f_tiledMaps[ (int)Layer.FloorAndWall ].GetMapSize();
			for( int cy = 0; cy < mapSize.h; cy++ ) {
				for( int cx = 0; cx < mapSize.w; cx++ ) {
					int mapChipNo	= cy * mapSize.w + cx;
					// Adds one mark per event, so a chip with two events gets two marks at the
					// same spot; event types not listed in the switch become Etc.
					MapData.Event e	= GetEvent( mapChipNo );
					while( e != null ) {
						EventMark.Type type = EventMark.Type.Etc;
						switch( e.type ) {
							case Evlelia.MapData.Event.Type.Story:		type = EventMark.Type.Story;		break;
							case Evlelia.MapData.Event.Type.Move:		type = EventMark.Type.Move;			break;
							case Evlelia.MapData.Event.Type.Character:	type = EventMark.Type.Character;	break;
							case Evlelia.MapData.Event.Type.Enemy:		type = EventMark.Type.Enemy;		break;
						}
						EventMark eventMark = AddEventMark( cx, cy, type );
						e = GetEvent( mapChipNo, true );
					}
				}
			}
		}
		
		// 指定マップチップがドアイベントをもっているかどうか.
		private bool IsDoorEvent( int mapChipNo ) {
			// Looks events up through Work.stage rather than this instance. Only EV and Door moves
			// count here, while the load step also closes chips for Stairs and Ladder.
			List<MapData.Event> eventList = Work.stage.GetEventList( mapChipNo );
			foreach( MapData.Event e in eventList ) {
				if( e.type == MapData.Event.Type.Move ) {
					MoveEventInfo info = Data.GetMoveEventInfo( e.ID );
					if( info != null ) {
						switch ( info.type ) {
							case MoveEventInfo.Type.EV:		return true;
							case MoveEventInfo.Type.Door:	return true;
							default:						break;
						}
					}
				}
			}
			return false;
		}

		// IsDoorEventに絡めて.
		private bool IsImageNoForDoor( int imageNo ) {
			// ドアのイメージ.
			if( ( imageNo >= 12 && imageNo <= 39 ) || ( imageNo >= 52 && imageNo <= 79 ) || ( imageNo >= 92 && imageNo <= 119 ) ) {
				return true;
			}
			return false;
		}

		// ドアを開ける（オブジェクトレイヤーに居るものを非表示にする）.
		public void OpenDoor( int mapChipNo, bool fullOpened = true ) {
			// Checks both object layers. Offsets 0, -1, 1, -2 and 2 are tried along the row and
			// then along the column; when fullOpened is false, only the given chip is checked. A
			// chip is hidden only if its image is a door image and it carries an EV or Door event.
			Layer[] layers = new[] { Layer.ObjectBack, Layer.ObjectFront };
			int[] cxs = { 0, -1, 1, -2, 2 };
			int loop = fullOpened ? cxs.Length : 1;
			for( int layer = 0; layer < layers.Length; layer++ ) {
				Size mapSize = f_tiledMaps[ (int)layers[ layer ] ].GetMapSize();
				for( int i = 0; i < loop; i++ ) {
					// Adds the offset to the raw chip number, so near a row edge it reaches into
					// the neighbouring row; chips that GetMapChip returns as null are skipped.
					int mapChipNoT = mapChipNo + cxs[ i ];
					MapChip mapChipT = f_tiledMaps[ (int)layers[ layer ] ].GetMapChip( mapChipNoT );
					if( mapChipT != null ) {
						if( IsImageNoForDoor( mapChipT.imageNo ) ) {
							if( IsDoorEvent( mapChipNoT ) ) {
								f_tiledMaps[ (int)layers[ layer ] ].HideMapChip( mapChipNoT );
							}
						}
					}
				}
				for( int i = 0; i < loop; i++ ) {
					// Steps in whole rows. For width 20 and chip 45, the candidates are 45, 25,
					// 65, 5 and 85.
					int mapChipNoT = mapChipNo + ( cxs[ i ] * mapSize.w );
					MapChip mapChipT = f_tiledMaps[ (int)layers[ layer ] ].GetMapChip( mapChipNoT );
					if( mapChipT != null ) {
						if( IsImageNoForDoor( mapChipT.imageNo ) ) {
							if( IsDoorEvent( mapChipNoT ) ) {
								f_tiledMaps[ (int)layers[ layer ] ].HideMapChip( mapChipNoT );
							}
						}
					}
				}
			}
		}
		public void OpenDoor( int cx, int cy, bool fullOpened = true ) {
			// Converts coordinates using the ObjectBack layer's width.
			Size mapSize = f_tiledMaps[ (int)Layer.ObjectBack ].GetMapSize();
			OpenDoor( ( cy * mapSize.w ) + cx, fullOpened );
		}

		// ドアを閉める（オブジェクトレイヤーに居るものを表示にする）.
		public void CloseDoor( int mapChipNo, bool fullClosed = true ) {
			// Uses the same search pattern and tests as OpenDoor, but shows the chips again
			// instead of hiding them.
			Layer[] layers = new[] { Layer.ObjectBack, Layer.ObjectFront };
			int[] cxs = { 0, -1, 1, -2, 2 };
			int loop = fullClosed ? cxs.Length : 1;
			for( int layer = 0; layer < layers.Length; layer++ ) {
				Size mapSize = f_tiledMaps[ (int)layers[ layer ] ].GetMapSize();
				for( int i = 0; i < loop; i++ ) {
					int mapChipNoT = mapChipNo + cxs[ i ];
					MapChip mapChipT = f_tiledMaps[ (int)layers[ layer ] ].GetMapChip( mapChipNoT );
					if( mapChipT != null ) {
						if( IsImageNoForDoor( mapChipT.imageNo ) ) {
							if( IsDoorEvent( mapChipNoT ) ) {
								f_tiledMaps[ (int)layers[ layer ] ].ShowMapChip( mapChipNoT );
							}
						}
					}
				}
				for( int i = 0; i < loop; i++ ) {
					int mapChipNoT = mapChipNo + ( cxs[ i ] * mapSize.w );
					MapChip mapChipT = f_tiledMaps[ (int)layers[ layer ] ].GetMapChip( mapChipNoT );
					if( mapChipT != null ) {
						if( IsImageNoForDoor( mapChipT.imageNo ) ) {
							if( IsDoorEvent( mapChipNoT ) ) {
								f_tiledMaps[ (int)layers[ layer ] ].ShowMapChip( mapChipNoT );
							}
						}
					}
				}
			}
		}
		public void CloseDoor( int cx, int cy, bool fullClosed = true ) {
			Size mapSize = f_tiledMaps[ (int)Layer.ObjectBack ].GetMapSize();
			CloseDoor( ( cy * mapSize.w ) + cx, fullClosed );
		}

		// マップオブジェクト管理リストに登録.
		public void AddMapObjectToList( MapObject mapObject ) {
			// Ignores null and objects already listed, points the object at this stage, then files
			// it into the sublists by its runtime type.
			if( mapObject != null && !f_mapObjectList.Contains( mapObject ) ) {
				mapObject.SetTargetStage( this );
				f_mapObjectList.Add( mapObject );
				if( mapObject is Character ) {
					f_characterList.Add( mapObject );
					f_characterAndEnemyList.Add( mapObject );
				}
				if( mapObject is Enemy ) {
					f_enemyList.Add( mapObject );
					f_characterAndEnemyList.Add( mapObject );
				}
				if( mapObject is Gimmick ) {
					f_gimmickList.Add( mapObject );
				}
			}
		}
	
		// マップオブジェクト管理リストから登録解除.
		public void RemoveMapObjectFromList( MapObject mapObject ) {
			if( mapObject != null ) {
				// Clears the object's stage even if it was never listed; removing an object that
				// is absent from a list changes nothing.
				mapObject.SetTargetStage( null );
				f_mapObjectList.Remove( mapObject );
				if( mapObject is Character ) {
					f_characterList.Remove( mapObject );
					f_characterAndEnemyList.Remove( mapObject );
				}
				if( mapObject is Enemy ) {
					f_enemyList.Remove( mapObject );
					f_characterAndEnemyList.Remove( mapObject );
				}
				if( mapObject is Gimmick ) {
					f_gimmickList.Remove( mapObject );
				}
			}
		}

		// マップオブジェクト管理リストからユニークＩＤでマップオブジェクトを探して取得する.
		public MapObject GetMapObjectInList( int uniqueID ) {
			// Linear scan that returns the first object with the ID, or null.
			foreach( MapObject mapObject in f_mapObjectList ) {
				if( mapObject.GetUniqueID() == uniqueID ) {
					return mapObject;
				}
			}
			return null;
		}

		// 指定マップチップＮＯにあるマップオブジェクトを全て取得する.
		public List<MapObject> GetMapObjectListOnMapChip( int mapChipNo, List<MapObject> resultList = null, MapObject ownerMapObject = null ) {
			// A list the caller passes in is appended to, not cleared.
			if( resultList == null ) {
				resultList = new List<MapObject>();
			}
			// レイヤーのサイズを取得.
			Size layerMapSize = f_tiledMaps[ (int)Layer.FloorAndWall ].GetMapSize();
			// チップＮＯからXY座標が欲しい場合（レイヤーサイズ変更対応が必要）.
			int mapChipCX = mapChipNo % layerMapSize.w;
			// Cell from the FloorAndWall width. For width 20, chip 45 is cell (5, 2).
			int mapChipCY = mapChipNo / layerMapSize.w;
			int mapChipW = 1;
			int mapChipH = 1;
			// マップオブジェクトリストからサーチ.
			foreach( MapObject mapObject in f_mapObjectList ) {
				if( ownerMapObject != null && ownerMapObject.IsMyself( mapObject ) ) {
					// 投げたもののサイズが24以下だった場合、投げた対象が当たり判定に含まれてしまうので自分の場合は除外する.
					continue;
				}
				Size mapObjectSize = mapObject.GetSize();
				// An object no larger than one chip in width and depth is matched by chip number;
				// a larger one is matched by its footprint rectangle.
				if( mapObjectSize.w <= Define.MAP_CHIP_SIZE_W && mapObjectSize.d <= Define.MAP_CHIP_SIZE_D ) {
					if( mapObject is Character || mapObject is Enemy ) {
						// When the owner is a Weapon, a target matches on its current chip or its
						// from chip. Otherwise its destination chip matches too, and dead targets
						// are left out in both cases.
						if( ownerMapObject != null && ownerMapObject is Weapon ) {
							if( mapObject.GetMapChipNoOnPosition( Direction.Neutral ) == mapChipNo || mapObject.GetFromMapChipNo() == mapChipNo ) {
								if( !mapObject.IsDead() ) {
									resultList.Add( mapObject );
								}
							}
						} else {
							if( mapObject.GetMapChipNoOnPosition( Direction.Neutral ) == mapChipNo || mapObject.GetFromMapChipNo() == mapChipNo || mapObject.GetDestMapChipNo() == mapChipNo ) {
								if( !mapObject.IsDead() ) {
									resultList.Add( mapObject );
								}
							}
						}
					} else {
						// Small objects that are neither Character nor Enemy match only on their
						// current chip.
						if( mapObject.GetMapChipNoOnPosition( Direction.Neutral ) == mapChipNo && !mapObject.IsDead() ) {
							resultList.Add( mapObject );
						}
					}
				} else {
					// The footprint starts at the anchor chip, spans chipCountW columns to the
					// right and chipCountD rows upward. For anchor (4, 6), 2 chips wide and 3
					// deep, it covers columns 4 and 5 and rows 4 to 6.
					int anchorMapChipNo = mapObject.GetMapChipNoOnPosition( Direction.Neutral );
					int anotherCX = anchorMapChipNo % layerMapSize.w;
					int anotherCY = anchorMapChipNo / layerMapSize.w;
					// Integer division, so a part of a chip left over in width or depth does not
					// widen the footprint.
					int chipCountW = mapObjectSize.w / Define.MAP_CHIP_SIZE_W;
					int chipCountD = mapObjectSize.d / Define.MAP_CHIP_SIZE_D;
					if( mapChipCX >= anotherCX && mapChipCX < ( anotherCX + chipCountW ) && mapChipCY > ( anotherCY - chipCountD ) && mapChipCY <= anotherCY ) {
						resultList.Add( mapObject );
					}
				}
			}
			return resultList;
		}

		// 指定マップチップＮＯにあるマップオブジェクトを１つだけ取得する.
		public MapObject GetMapObjectOnMapChip( int mapChipNo ) {
			// レイヤーのサイズを取得.
			Size layerMapSize = f_tiledMaps[ (int)Layer.FloorAndWall ].GetMapSize();
			// チップＮＯからXY座標が欲しい場合（レイヤーサイズ変更対応が必要）.
			int mapChipCX = mapChipNo % layerMapSize.w;
			int mapChipCY = mapChipNo / layerMapSize.w;
			int mapChipW = 1;
			int mapChipH = 1;
			// マップオブジェクトリストからサーチ.
			foreach( MapObject mapObject in f_mapObjectList ) {
				// Uses the same tests as the list version but with no owner, from-chip or
				// destination checks, and returns the first hit in list order.
				Size mapObjectSize = mapObject.GetSize();
				if ( mapObjectSize.w <= Define.MAP_CHIP_SIZE_W && mapObjectSize.d <= Define.MAP_CHIP_SIZE_D ) {
					if ( mapObject.GetMapChipNoOnPosition(Direction.Neutral) == mapChipNo && !mapObject.IsDead() ) {
						return mapObject;
					}
				} else {
					int anchorMapChipNo = mapObject.GetMapChipNoOnPosition(Direction.Neutral);
					int anotherCX = anchorMapChipNo % layerMapSize.w;
					int anotherCY = anchorMapChipNo / layerMapSize.w;
					int chipCountW = mapObjectSize.w / Define.MAP_CHIP_SIZE_W;
					int chipCountD = mapObjectSize.d / Define.MAP_CHIP_SIZE_D;
					if ( mapChipCX >= anotherCX && mapChipCX < (anotherCX + chipCountW) && mapChipCY > (anotherCY - chipCountD) && mapChipCY <= anotherCY ) {
						return mapObject;
					}
				}
			}
			return null;
		}

		// マップオブジェクトリストを取得.
		public List<MapObject> GetMapObjectList() {
			// These getters return the live lists, so any change a caller makes alters the stage's
			// own registry.
			return f_mapObjectList;
		}
		public List<MapObject> GetCharacterAndEnemyList() {
			return f_characterAndEnemyList;
		}
		public List<MapObject> GetCharacterList() {
			return f_characterList;
		}
		public List<MapObject> GetEnemyList() {
			return f_enemyList;
		}
		public List<MapObject> GetGimmickList() {
			return f_gimmickList;
		}

		// マップNo取得.
		public int GetMapNo() {
			return f_mapNo;
		}

		// マップチップエフェクト設定.
		public MapChipEffect EntryMapChipEffect( MapChipEffect.Type type, float x, float y, float z = 3900.1f, int time = 30, bool stageSet = true ) {
			// This overload always tracks the effect, whatever the time. When stageSet is false,
			// it skips linking the effect to the stage.
			MapChipEffect mapChipEffect = AddTask( typeof( MapChipEffect ), new object[] { } ) as MapChipEffect;
			if( mapChipEffect != null ) {
				if( stageSet ) {
					mapChipEffect.SetTargetStage( this );
				}
				mapChipEffect.SetType( type, time );
				mapChipEffect.SetPosition( x, y, z );
				f_mapChipEffectList.Add( mapChipEffect );
			}
			return mapChipEffect;
		}
		public MapChipEffect EntryMapChipEffect( MapChipEffect.Type type, int mapChipNo, float z = 3900.1f, int time = 30, bool stageSet = true ) {
			MapChipEffect mapChipEffect = AddTask( typeof( MapChipEffect ), new object[] { } ) as MapChipEffect;
			if( mapChipEffect != null ) {
				if( stageSet ) {
					mapChipEffect.SetTargetStage( this );
				}
				mapChipEffect.SetType( type, time );
				mapChipEffect.SetPosition( 0.0f, 0.0f, z );
				// Sets z first; x and y are then taken from the chip's position.
				mapChipEffect.SetPositionByMapChipNo( mapChipNo );
				// Only time 0 is tracked, so effects with a set time never enter
				// f_mapChipEffectList.
				if ( time == 0 ) {
					f_mapChipEffectList.Add( mapChipEffect );
				}
			}
			return mapChipEffect;
		}
		public MapChipEffect EntryMapChipEffect( MapChipEffect.Type type, int cx, int cy, float z = 3900.1f, int time = 30, bool stageSet = true ) {
			// Converts coordinates using the FloorAndWall layer's width.
			Size mapSize = f_tiledMaps[ (int)Layer.FloorAndWall ].GetMapSize();
			return EntryMapChipEffect( type, ( mapSize.w * cy ) + cx, z, time, stageSet );
		}


		/////////////////////////////////////////////////////////////////////////
		// 画面振動.
		/////////////////////////////////////////////////////////////////////////
		// 振動タイプ.
		public enum SwingType {
			/// <summary>
			/// None turns off UpdateSwing; the other values pick the offset range, from narrowest
			/// to widest.
			/// </summary>
			None = 0,
			VeryWeak,		// A_LIGHT.
			Weak,			// モンスター.
			Strong,			// B_HEAVY.
			VeryStrong,		// A_HEAVY.
			Num,
		}

		// 振動開始.
		public void StartSwing( SwingType swingType, int time = 0 ) {
			// The shake is applied only in the wait phase. With time 0, it lasts until EndSwing.
			f_swingType = swingType;
			f_swingRestTime = time;
		}

		// 振動終了.
		public void EndSwing() {
			f_swingType = SwingType.None;
			f_swingRestTime = 0;
			// Resets the offset so every layer returns to the unshaken position.
			SetPositionOffset( 0, 0 );
		}

		// 振動更新.
		private void UpdateSwing() {
			if( f_swingType != SwingType.None ) {
				switch( f_swingType ) {
					case SwingType.VeryWeak:
						if( GetPhaseTime() % 2 == 0 ) {
							// VeryWeak and Weak draw a new offset on even phase frames only.
							// Strong and VeryStrong test % 1, which is zero for every integer, so
							// they draw a new offset every frame.
							float x = -1 + Random.NextInt( 3 );
							float y = -1 + Random.NextInt( 3 );
							SetPositionOffset( x, y );
						}
						break;
					case SwingType.Weak:
						if( GetPhaseTime() % 2 == 0 ) {
							float x = -2 + Random.NextInt( 5 );
							float y = -2 + Random.NextInt( 5 );
							SetPositionOffset( x, y );
						}
						break;
					case SwingType.Strong:
						if( GetPhaseTime() % 1 == 0 ) {
							float x = -4 + Random.NextInt( 9 );
							float y = -4 + Random.NextInt( 9 );
							SetPositionOffset( x, y );
						}
						break;
					case SwingType.VeryStrong:
						if( GetPhaseTime() % 1 == 0 ) {
							float x = -6 + Random.NextInt( 13 );
							float y = -6 + Random.NextInt( 13 );
							SetPositionOffset( x, y );
						}
						break;
				}
				// The countdown runs only when a time was given; when it reaches zero, EndSwing
				// clears the shake and the offset.
				if( f_swingRestTime > 0 ) {
					if( ( -- f_swingRestTime ) <= 0 ) {
						EndSwing();
					}
				}
			}
		}
		
		/////////////////////////////////////////////////////////////////////////
		// キャラクターの自動回復
		/////////////////////////////////////////////////////////////////////////
		private void UpdateCharacterRecovery() {
			// Requires that the player can move and that the map allows recovery. After 90 frames
			// in the phase, it heals on alternating 5-frame blocks: frames 90 to 94 heal, 95 to 99
			// do not, 100 to 104 do. Each character that is not moving and is below its maximum
			// gains 1 life per healing frame.
			if ( Work.game.IsPlayerMove() ) {
				if ( f_mapInfo.lifeRecovery ) {
					if( GetPhaseTime() >= 90 ) {
						if ( GetPhaseTime() / 5 % 2 == 0 ) {
							foreach( MapObject mapObject in f_characterList ) {
								if( mapObject != null && !mapObject.IsPositionMoving() && mapObject.GetLifePoint() < mapObject.GetLifePointMax() ) {
									mapObject.AddLifePoint( 1 );
								}
							}
						}
					}
				}
			}
		}
		
		// マップ上のオブジェクトにカラーを設定する.
		public void SetColorOfMapObject( Color color ) {
			// Stores the colour and applies it to the body of each object listed now; objects
			// added later are not recoloured by this call.
			f_mapObjectColor = color;
			foreach( MapObject mapObject in f_mapObjectList ) {
				if( mapObject != null ) {
					mapObject.SetColor( color, MapObject.Parts.Body );
				}
			}
		}

		// タイプライター装飾表示.
		public void ShowTypeWriter() {
			// Loops over layers 1 and 2, which are ObjectBack and ObjectFront. Chips with image
			// 240 or 280 switch to the next image number, so a second call finds no matches and
			// changes nothing.
			for ( int layer = 1 ; layer <= (int)Layer.ObjectFront ; layer++ ) {
				TiledMap tiledMap = GetTiledMap( (Evlelia.Stage.Layer)layer );
				Size mapSize = tiledMap.GetMapSize();
				int mapChipNum = mapSize.w * mapSize.h;
				for ( int mapChipNo = 0 ; mapChipNo < mapChipNum ; mapChipNo++ ) {
					MapChip mapChip = tiledMap.GetMapChip( mapChipNo );
					if ( mapChip.imageNo == 240 || mapChip.imageNo == 280 ) {
						tiledMap.SetMapChipImage( mapChipNo, mapChip.imageNo + 1 );
					}
				}
			}
		}
	}
}
