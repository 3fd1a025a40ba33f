/*
 * Shows an event picture sprite in front of a black plane sized to the screen, both drawn on
 * render target 8. OnAwake creates the two sprites. SetScene stores the chosen scene and switches
 * to the prefab-load phase. OnUpdate then requests that prefab through the resource loader and,
 * once the loader is idle, gives the same path to the picture sprite before settling in the wait
 * phase. Position calls keep the plane at x and y of 0 and put the picture at z minus 1. Show and
 * Hide act on both sprites together, and OnDestroy removes them.
 */
using UnityEngine;

namespace Evlelia
{

    /// <summary>
    /// A Task whose phase and phase-time counters, set through SetPhase and read through GetPhase
    /// and GetPhaseTime, drive the loading sequence in OnUpdate.
    /// </summary>
    public class EventPicture : Task
    {

        // 定数宣言

        // Prefabのディレクトリ名前
        private const string    PREFAB_DIRECTORY_NAME   = "SpritePrefabs/Pictures/";

        // アクションフェーズ
        private const int PHASE_IDLE           = 0;    // アイドル
        /// <summary>
        /// SetScene enters this phase, and _PrefabLoad issues the load while the phase time reads
        /// 0.
        /// </summary>
        private const int PHASE_PREFAB_LOAD    = 1;    // Prefab読み込み
        /// <summary>
        /// The task stays in this phase, doing nothing each frame, until SetScene picks a different
        /// scene.
        /// </summary>
        private const int PHASE_WAIT           = 2;    // 待ち

        // Spriteの種別
        private const int SPRITE_PICTURE	= 0;	// 絵画
        private const int SPRITE_BASE		= 1;	// 支え
        private const int SPRITE_NUM		= 2;	// Spriteの数

        // 絵の種類
        public enum Scene
        {
            /// <summary>
            /// Starts f_scene at a value no real scene has, so the first SetScene with any EventNN
            /// value always passes the change check and triggers a load.
            /// </summary>
            Dummy       = -1,

            /// <summary>
            /// Event01 is 0, so (int)f_scene gives the serial number for the picture info lookup:
            /// Event01 maps to 0 and Event57 to 56.
            /// </summary>
            Event01,
            Event02,
            Event03,
            Event04,
            Event05,
            Event06,
            Event07,
            Event08,
            Event09,
            Event10,
            Event11,
            Event12,
            Event13,
            Event14,
            Event15,
            Event16,
            Event17,
            Event18,
            Event19,
            Event20,
            Event21,
            Event22,
            Event23,
            Event24,
            Event25,
            Event26,
            Event27,
            Event28,
            Event29,
            Event30,
            Event31,
            Event32,
            Event33,
            Event34,
            Event35,
            Event36,
            Event37,
            Event38,
            Event39,
            Event40,
            Event41,
            Event42,
            Event43,
            Event44,
            Event45,
            Event46,
            Event47,
            Event48,
            Event49,
            Event50,
            Event51,
            Event52,
            Event53,
            Event54,
            Event55,
            Event56,
            Event57,

            /// <summary>
            /// Num is 57, the number of EventNN members, because they are numbered from 0.
            /// </summary>
            Num,
        };


        // メンバ変数

        // スプライト
        private StillSprite     f_stillSprite       = null;
        /// <summary>
        /// A black plane that covers the screen behind the picture, sized once in CreateSprite.
        /// </summary>
        private PlaneSprite     f_planeSprite       = null;

        // 座標
        private Vector3         f_position          = new Vector3();        // 座標

        private bool            f_positionSet       = false;

        // 絵
        private Scene           f_scene             = Scene.Dummy;
        /// <summary>
        /// SetScene sets this to true whenever it stores a new scene.
        /// </summary>
        private bool            f_sceneSet          = false;

        // 表示
        private bool            f_shown             = true;                 // 表示しているか
        private bool            f_shownSet          = true;                 // showまたはhideが遅れているか


        //================================================================================
        // 動作
        //================================================================================

        //--------------------------------------------------------------------------------
        // 生成
        //--------------------------------------------------------------------------------
        public EventPicture()
        {
        }

        //--------------------------------------------------------------------------------
        // 起動
        //--------------------------------------------------------------------------------
        public override void OnAwake()
        {
            // 名前を設定
            SetName( "EventPicture" );

            // ポーズの影響を動的に受ける設定
            SetPauseGroup( PauseGroup.C, false );

            // スプライトを生成
            CreateSprite();
        }

        //--------------------------------------------------------------------------------
        // 開始
        //--------------------------------------------------------------------------------
        public override void OnStart()
        {
        }

        //--------------------------------------------------------------------------------
        // 更新
        //--------------------------------------------------------------------------------
        public override void OnUpdate()
        {
            // PHASE_IDLE has no case here, so a task that has never been given a scene does no
            // per-frame work.
            switch ( GetPhase() )
            {
            // Prefab読み込み中
            case PHASE_PREFAB_LOAD:

                // The picture info is looked up twice, once when the load is requested and once
                // when the sprite is switched, so both steps use the same prefab path.
                _PrefabLoad();

                break;

            // 待ち
            case PHASE_WAIT:

                _Wait();

                break;
            }
        }

        //--------------------------------------------------------------------------------
        // 破棄
        //--------------------------------------------------------------------------------
        public override void OnDestroy()
        {
            // スプライトを破棄
            DeleteSprite();
        }




        //--------------------------------------------------------------------------------
        // フェーズ：Prefab読み込み中
        //--------------------------------------------------------------------------------
        private void _PrefabLoad()
        {
            // フェーズ経過時間が0の場合、Prefab読み込みを開始
            if ( GetPhaseTime() == 0 )
            {
                // Prefab読み込み
                resource.LoadRsPrefab( PREFAB_DIRECTORY_NAME + Data.GetEventPictureInfoBySerialNo( (int)f_scene ).prefabName, null );
            }
            // 読み込みを終わった場合
            else if ( !resourceLoader.IsLoading() )
            {
                // 絵を切替え
                f_stillSprite.SetData( PREFAB_DIRECTORY_NAME + Data.GetEventPictureInfoBySerialNo( (int)f_scene ).prefabName );

                // フェーズを更新
                SetPhase( PHASE_WAIT );
            }
        }


        //--------------------------------------------------------------------------------
        // フェーズ：待ち中
        //--------------------------------------------------------------------------------
        private void _Wait()
        {
        }








        //--------------------------------------------------------------------------------
        // スプライトを生成
        //--------------------------------------------------------------------------------
        private void CreateSprite()
        {
            // 絵画
            if ( f_stillSprite == null )
            {
                // AddSprite takes a type and its result is cast with as. The calls that follow
                // assume the cast gives a StillSprite.
                f_stillSprite = graphic.AddSprite( typeof( StillSprite ) ) as StillSprite;
                // The picture and the plane share render target 8, so their order depends on the z
                // values set in SetPosition and MovePosition.
                f_stillSprite.SetRenderTarget( 8 );
				f_stillSprite.SetName( GetName() + "_StillSprite" );
            }

            // 黒い板
            if ( f_planeSprite == null )
            {
                f_planeSprite = graphic.AddSprite( typeof( PlaneSprite ) ) as PlaneSprite;
                f_planeSprite.SetRenderTarget( 8 );
				f_planeSprite.SetName( GetName() + "_PlaneSprite" );
                f_planeSprite.SetColor( Color.black );
                // Range values are doubled to get the full width and height, then divided by
                // screen scale. For example, a right range of 480 with scale 1.5 gives a width of
                // 960 / 1.5 = 640.
                f_planeSprite.SetData( (display.GetRangeRight() * 2) / display.GetScreenScale(), (display.GetRangeTop() * 2) / display.GetScreenScale() );
            }
        }

        //--------------------------------------------------------------------------------
        // スプライトを破棄
        //--------------------------------------------------------------------------------
        private void DeleteSprite()
        {
            // The null checks and the nulling after removal let DeleteSprite run more than once
            // without removing a sprite twice. A later CreateSprite would then build fresh
            // sprites.
            if ( f_stillSprite != null )
            {
                graphic.RemoveSprite( f_stillSprite );
                f_stillSprite = null;
            }

            if ( f_planeSprite != null )
            {
                graphic.RemoveSprite( f_planeSprite );
                f_planeSprite = null;
            }
        }


        //--------------------------------------------------------------------------------
        // データを設定
        //--------------------------------------------------------------------------------
        public void SetScene( Scene scene )
        {
            // 値に変化がある場合
            if ( f_scene != scene )
            {
                // 値を保存
                f_scene = scene;
                // Calling with the scene already stored skips this block, so it neither reloads
                // the prefab nor restarts the phase.
                f_sceneSet = true;

                // フェーズを更新
                SetPhase( PHASE_PREFAB_LOAD );
            }
        }


        //--------------------------------------------------------------------------------
        // 座標を設定
        //--------------------------------------------------------------------------------
        public void SetPosition( float x, float y, float z )
        {
            // 座標の値を設定
            f_position.x = x;
            // The stored position is kept in f_position, while the sprites get values derived from
            // it below.
            f_position.y = y;
            f_position.z = z;

            // 座標を設定
            f_planeSprite.SetPosition( 0, 0, f_position.z );
            // The plane stays at x and y of 0 and only follows z. The picture goes one step lower
            // in z. For example, z = 10 puts the plane at 10 and the picture at 9. These calls
            // need the sprites from OnAwake, because the fields are null before it and after
            // OnDestroy.
            f_stillSprite.SetPosition( f_position.x, f_position.y, f_position.z - 1 );
        }

        /// <summary>
        /// Passes the vector's components to the float overload, so both overloads place the
        /// sprites the same way.
        /// </summary>
        public void SetPosition( Vector3 position )
        {
            SetPosition( position.x, position.y, position.z );
        }


        //--------------------------------------------------------------------------------
        // 座標を移動
        //--------------------------------------------------------------------------------
        public void MovePosition( float x, float y, float z, int time, Mathf.InterpolationMode interpolationMode = Mathf.InterpolationMode.Linear )
        {
            // 座標の値を設定
            f_position.x = x;
            // The target is stored at once, so f_position holds the end point of the move while
            // the animation is still running.
            f_position.y = y;
            f_position.z = z;

            // 座標を設定
            f_planeSprite.SetPosition( 0, 0, f_position.z );
            // Only the picture is animated over time with the given interpolation. The plane jumps
            // straight to the new z, and the picture keeps its z minus 1 offset once the move
            // ends.
            f_stillSprite.MovePosition( f_position.x, f_position.y, f_position.z - 1, time, interpolationMode );
        }

        /// <summary>
        /// Forwards to the float version with the same duration and interpolation mode.
        /// </summary>
        public void MovePosition( Vector3 position, int time, Mathf.InterpolationMode interpolationMode = Mathf.InterpolationMode.Linear )
        {
            MovePosition( position.x, position.y, position.z, time, interpolationMode );
        }


        //--------------------------------------------------------------------------------
        // 表示
        //--------------------------------------------------------------------------------
        public void Show()
        {
            // Both sprites are shown together, and the f_shown and f_shownSet flags are left
            // unchanged.
            f_stillSprite.Show();
            f_planeSprite.Show();
        }


        //--------------------------------------------------------------------------------
        // 非表示
        //--------------------------------------------------------------------------------
        public void Hide()
        {
            // Hides the picture and the plane together. Like Show, it needs both sprites to exist.
            f_stillSprite.Hide();
            f_planeSprite.Hide();
        }

    } // class EventPicture

} // namespace Evlelia
