/*
 * A tutorial overlay built on the message window. It adds a second sprite with three pointer
 * parts, "arrow", "target" and "finger", which callers show, hide, place, move and rotate. OnAwake
 * runs CreateSprite before SetTextResolution loads both prefabs, then parks the three pointers at
 * the origin, hidden. X and y coordinates are multiplied by f_scale before reaching the sprite,
 * while z passes through unchanged. Opening the window records each pause group's state and pauses
 * groups A to G; closing it resumes only the groups that were running before.
 */
using UnityEngine;
using System;

using Convert = System.Convert;

namespace Evlelia
{
    public class TutorialWindow : MessageWindow
    {
        private MenuSprite f_cursorSprite;
        /// <summary>
        /// Holds one flag per pause group, saying whether that group was already paused when the
        /// window opened, so OnClosed leaves such groups paused.
        /// </summary>
        private bool[]     f_paused = new bool[ (int)Task.PauseGroup.Num ];

        public TutorialWindow()
        {
        }

        public override void OnAwake()
        {
            SetName( "TutorialWindow" );

            // Group H is not among the groups OnOpen pauses.
            SetPauseGroup( Task.PauseGroup.H, false );

            // Must come before SetTextResolution, which uses f_cursorSprite and would fail on
            // null.
            CreateSprite();

            SetTextResolution( f_textResolution );
            SetPosition( 0.0f, 0.0f, Define.Z_TUTORIAL_WINDOW );
            SetArrowPosition( 0.0f, 0.0f, 0.0f );
            SetTargetPosition( 0.0f, 0.0f, 0.0f );
            SetFingerPosition( 0.0f, 0.0f, 0.0f );

            HideArrow();
            HideTarget();
            HideFinger();
            HideCursor();
        }

        public override void OnUpdate()
        {
            base.OnUpdate();

            if ( f_cursorSprite.IsShown( "arrow", null ) )
            {
                // Moves the arrow up and down by at most 12 units, driven by the window's phase
                // time, so it bobs while shown; unlike SetArrowPosition, this offset is not
                // multiplied by f_scale.
                f_cursorSprite.SetPositionOffset( 0.0f, Mathf.Sin( GetPhaseTime() * 10 % 180 ) * 12.0f, 0.0f, "arrow", null );
            }
        }

        public override void SetTextResolution( TextResolution textResolution )
        {
            // The scale is fixed at 4 whatever textResolution is passed. For example,
            // SetArrowPosition(10, 5, 0) puts the arrow at (40, 20, 0).
            f_scale = 4.0f;

            f_sprite.SetRenderTarget( Define.LAYER_HR, true );
            f_sprite.SetData( "MenuPrefabs/Systems/tutorial_window" );
            f_sprite.SetTextAlignment( MenuSprite.AlignmentType.Left );
            f_sprite.SetText( string.Empty );

            // A zero scale collapses the "name_base" part, so this window shows no name plate.
            f_sprite.SetScale( 0.0f, 0.0f, 0.0f, "name_base", null );

            f_cursorSprite.SetRenderTarget( Define.LAYER_HR, true );
            f_cursorSprite.SetData( "MenuPrefabs/Systems/tutorial_cursor" );
            f_cursorSprite.SetTextAlignment( MenuSprite.AlignmentType.Left );

            // Reapplies the stored position after the prefab data is loaded.
            SetPosition( f_position.x, f_position.y, f_position.z );
            Hide();
        }

        public void ShowArrow()
        {
            f_cursorSprite.Show( "arrow", null );
        }

        public void HideArrow()
        {
            f_cursorSprite.Hide( "arrow", null );
        }

        public void SetArrowPosition( float x, float y, float z )
        {
            f_cursorSprite.SetPosition( x * f_scale, y * f_scale, z, "arrow", null );
        }

        public void SetArrowPosition( Vector3 position )
        {
            SetArrowPosition( position.x, position.y, position.z );
        }

        public void SetArrowPosition( MapObject mapObject, int y = 24 )
        {
            // The object's screen y is shifted by y before scaling. For example, screen (100, 50)
            // with the default 24 puts the arrow at (400, 296).
            Vector3 v = mapObject.GetScreenPosition();

            SetArrowPosition( v.x, v.y + y, 0.0f );
        }

        public void MoveArrowPosition( float x, float y, float z, int runTime, bool looped = false )
        {
            // Passing looped as true selects loop type 1; false selects 0.
            f_cursorSprite.MovePosition( x * f_scale, y * f_scale, z, runTime, Mathf.InterpolationMode.Sub, ( Mathf.InterpolationLoopType )( looped ? 1 : 0 ), 0, "arrow", null );
        }

        public void SetArrowRotation( float z )
        {
            f_cursorSprite.SetRotation( 0.0f, 0.0f, z, "arrow", null );
        }

        public void ShowTarget()
        {
            f_cursorSprite.Show( "target", null );
        }

        public void HideTarget()
        {
            f_cursorSprite.Hide( "target", null );
        }

        public void SetTargetPosition( float x, float y, float z )
        {
            f_cursorSprite.SetPosition( x * f_scale, y * f_scale, z, "target", null );
        }

        public void SetTargetPosition( Vector3 position )
        {
            SetTargetPosition( position.x, position.y, position.z );
        }

        /// <summary>
        /// Uses the same scaling as the arrow overload, but with a default offset of 12.
        /// </summary>
        public void SetTargetPosition( MapObject mapObject, int y = 12 )
        {
            Vector3 v = mapObject.GetScreenPosition();

            SetTargetPosition( v.x, v.y + y, 0.0f );
        }

        public void ShowFinger()
        {
            f_cursorSprite.Show( "finger", null );
        }

        public void HideFinger()
        {
            f_cursorSprite.Hide( "finger", null );
        }

        public void SetFingerPosition( float x, float y, float z )
        {
            f_cursorSprite.SetPosition( x * f_scale, y * f_scale, z, "finger", null );
        }

        public void SetFingerPosition( Vector3 position )
        {
            SetFingerPosition( position.x, position.y, position.z );
        }

        public void MoveFingerPosition( float x, float y, float z, int runTime, bool looped = false )
        {
            // Same conversion as MoveArrowPosition, applied to the "finger" part.
            f_cursorSprite.MovePosition( x * f_scale, y * f_scale, z, runTime, Mathf.InterpolationMode.Sub, ( Mathf.InterpolationLoopType )( looped ? 1 : 0 ), 0, "finger", null );
        }

        public void MoveFingerPosition( Vector3 position, int runTime )
        {
            MoveFingerPosition( position.x, position.y, position.z, runTime, false );
        }

        public void SetFingerPosition( MapObject mapObject, int y = 12 )
        {
            Vector3 v = mapObject.GetScreenPosition();

            SetFingerPosition( v.x, v.y + y, 0.0f );
        }

        public void SetFingerRotation( float z )
        {
            f_cursorSprite.SetRotation( 0.0f, 0.0f, z, "finger", null );
        }

        protected override void OnOpen()
        {
            // The snapshot has to be taken before the pauses below. Otherwise groups A to G would
            // all read as paused and would never be resumed on close.
            for ( int i = 0; i < (int)Task.PauseGroup.Num; ++i ) f_paused[i] = Task.CheckPause( ( Task.PauseGroup )i );

            Task.Pause( Task.PauseGroup.A, true );
            Task.Pause( Task.PauseGroup.B, true );
            Task.Pause( Task.PauseGroup.C, true );
            Task.Pause( Task.PauseGroup.D, true );
            Task.Pause( Task.PauseGroup.E, true );
            Task.Pause( Task.PauseGroup.F, true );
            Task.Pause( Task.PauseGroup.G, true );
        }

        protected override void OnClosed()
        {
            // Resumes only the groups that were unpaused at open, so a pause set by other code
            // before the tutorial appeared survives it.
            for ( int i = 0; i < (int)Task.PauseGroup.Num; ++i ) if ( f_paused[i] == false ) Task.Pause( ( Task.PauseGroup )i, false );
        }

        //--------------------------------
        // Sprite
        //--------------------------------
        protected override void CreateSprite()
        {
            base.CreateSprite();

            // The null check stops repeated calls from adding a second cursor sprite to graphic.
            if ( f_cursorSprite == null )
            {
                f_cursorSprite = graphic.AddMenuSprite( typeof( MenuSprite ), null );
                f_cursorSprite.SetName( "TutorialWindow_sprite" );
                Hide();
            }
        }

        protected override void DeleteSprite()
        {
            base.DeleteSprite();

            if ( f_cursorSprite != null )
            {
                graphic.RemoveSprite( f_cursorSprite );
                // Clearing the field lets a later CreateSprite build a new cursor sprite, and
                // keeps this method from removing the same sprite twice.
                f_cursorSprite = null;
            }
        }
    }
}
