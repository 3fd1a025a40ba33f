/*
 * Plays a full-screen door, stairs or ladder scene as a task driven by phases. OnAwake creates a
 * still sprite and a black backdrop plane. OnUpdate then moves through resource load, open and
 * close. The load phase requests the prefab named by SetType, or the default name, on its first
 * update and waits for the loader before giving the prefab to the still sprite. The open phase
 * plays the animation, sounds and fade-in for the type, the close phase fades out and exits, and
 * OnDestroy removes both sprites.
 */
using UnityEngine;

namespace Evlelia
{
    /**
     * 扉デモクラス
     */
    public class DoorDemo : Task
    {
        public enum Type
        {
            Door,
            Stairs,
            Ladder,
            Num
        }
        
        private const string PREFAB_DIRECTORY_NAME = "SpritePrefabs/Demos/";

        private const int PHASE_RESOURCE_LOAD = 0;
        private const int PHASE_OPEN = 1;
        private const int PHASE_CLOSE = 3;

        private StillSprite f_stillSprite = null;                 // 静止画
        private PlaneSprite f_planeSprite = null;       // 黒幕背景
        /// <summary>
        /// 0 is the first enum value, Door.
        /// </summary>
        private Type f_type = 0;                                            // タイプ
        private string f_prefabName = "demo_door_0003";               // プレハブ名

        /**
         * コンストラクタ
         */
        public DoorDemo()
        {
        }

        /**
         * 初期化処理
         */
        public override void OnAwake()
        {
            SetName(typeof(global::Evlelia.DoorDemo).Name);
            SetPauseGroup(Task.PauseGroup.A, false);

            CreateSprite();
        }
        
        /**
         * 開始処理
         */
        public override void OnStart()
        {
        }

        /**
         * 更新処理
         */
        public override void OnUpdate()
        {
            switch (GetPhase()) {
            case PHASE_RESOURCE_LOAD:
                _ResourceLoad();
                break;
            case PHASE_OPEN:
                _Open();
                break;
            case PHASE_CLOSE:
                _Close();
                break;            
            }
        }

        /**
         * 終了処理
         */
        public override void OnDestroy()
        {
            DeleteSprite();
        }

        /**
         * スプライトを作成
         */
        public void CreateSprite()
        {
            // Creation is guarded, so repeated calls reuse existing sprites, while the positions
            // below are set again on every call.
            if (f_stillSprite == null) {
                f_stillSprite = graphic.AddSprite(typeof(StillSprite)) as StillSprite;
                f_stillSprite.SetRenderTarget(Graphic.RenderTarget.A, true);
                f_stillSprite.SetName("DoorDemo_StillSprite");
                f_stillSprite.SetPosition(0, 0, -2000);
                f_stillSprite.Hide();
            }

            if (f_planeSprite == null) {
                f_planeSprite = graphic.AddSprite(typeof(PlaneSprite)) as PlaneSprite;
                f_planeSprite.SetRenderTarget(Graphic.RenderTarget.A, true);
                f_planeSprite.SetName(GetName() + "_PlaneSprite");
                f_planeSprite.SetColor(Color.black);
                // The plane spans twice the right and top display range divided by the screen
                // scale, so it covers the visible area.
                f_planeSprite.SetData(display.GetRangeRight() * 2 / display.GetScreenScale(), display.GetRangeTop() * 2 / display.GetScreenScale());
            }
            
            // The depths set here replace the earlier -2000 for the still sprite, giving the two
            // sprites adjacent, fixed depths.
            f_stillSprite.SetPosition(0, 0, -2001);
            f_planeSprite.SetPosition(0, 0, -2000);
        }

        /**
         * スプライトを削除
         */
        private void DeleteSprite()
        {
            if (f_stillSprite != null) {
                graphic.RemoveSprite(f_stillSprite);
                f_stillSprite = null;
            }

            if (f_planeSprite != null) {
                graphic.RemoveSprite(f_planeSprite);
                f_planeSprite = null;
            }
        }

        /**
         * リソース読み込み
         */
        private void _ResourceLoad()
        {
            // Loading starts at phase time 0; later updates poll the loader and set the sprite
            // data only once it has finished.
            if (GetPhaseTime() == 0) {
                resource.LoadRsPrefab(PREFAB_DIRECTORY_NAME + f_prefabName);
            }
            else if (!resourceLoader.IsLoading())
            {
                f_stillSprite.SetData(PREFAB_DIRECTORY_NAME + f_prefabName);
                // The sprite is scaled to the screen's pixel size times the screen scale.
                f_stillSprite.SetScale(Screen.width * display.GetScreenScale(), Screen.height * display.GetScreenScale(), 1.0f);
                SetPhase(PHASE_OPEN);
            }
        }
        
        /**
         * 開く
         */
        private void _Open()
        {
            switch (f_type) {
            case Type.Door:
            // Types not listed fall back to the door timeline.
            default:
                if (GetPhaseTime() == 0) {
                    f_stillSprite.Show();
                    f_stillSprite.PlayAnimation("open");
                    // Door timeline: zoom to 1.25 over 30 updates with a 15-update fade-in, door
                    // sound at 60, zoom to 1.5 at 90, then close once the animation stops.
                    f_stillSprite.MoveScale(1.25f, 1.25f, 1.0f, 30);
                    Work.transition.FadeIn(15);
                }
                if (GetPhaseTime() == 60) {
                    sound.effect.Play(Work.soundNoOfDoorOpen);
                }
                if (GetPhaseTime() == 90) {
                    f_stillSprite.MoveScale(1.5f, 1.5f, 1.0f, 30);
                }
                if (!f_stillSprite.IsAnimationPlaying()) {
                    SetPhase(PHASE_CLOSE);
                }
                break;

            case Type.Stairs:
                if (GetPhaseTime() == 0) {
                    f_stillSprite.Show();
                    f_stillSprite.PlayAnimation("open");
                    Work.transition.FadeIn(15);
                }
                // Footsteps play at each multiple of 30 from 0, so five times, at 0 through 120,
                // before closing at 120.
                if (GetPhaseTime() % 30 == 0) {
                    sound.effect.Play(Define.SE_FOOTSTEPS_3);
                }   
                if (GetPhaseTime() == 120) {
                    SetPhase(PHASE_CLOSE);
                }
                break;
            case Type.Ladder:
                if (GetPhaseTime() == 0) {
                    f_stillSprite.Show();
                    f_stillSprite.PlayAnimation("open");
                    Work.transition.FadeIn(15);
                }
                // Ladder plays the door sound once at 30 and closes at 120.
                if (GetPhaseTime() == 30) {
                    sound.effect.Play(Work.soundNoOfDoorOpen);
                }   
                if (GetPhaseTime() == 120) {
                    SetPhase(PHASE_CLOSE);
                }
                break;
            }
        }

        /**
         * 閉じる
         */
        private void _Close()
        {            
            // The fade-out starts at time 0; Exit waits until the transition stops playing.
            if (GetPhaseTime() == 0) {
                Work.transition.FadeOut(15);
            }
            else if (!Work.transition.IsPlaying()) {
                Exit();
            }
        }

        /**
         * タイプを設定
         * @param type タイプ        
         * @param prefabName プレハブ名
         */
        public void SetType(Type type, string prefabName)
        {
            // The name is read when the load phase starts, so the type must be set before that
            // first update.
            f_type = type;
            f_prefabName = prefabName;
        }
    }
}
