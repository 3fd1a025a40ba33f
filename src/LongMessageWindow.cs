/*
 * A message window that always uses the long dialog layout, drawn to the high-resolution layer at
 * four times scale with centered text and its name plate scaled to zero.
 */
using UnityEngine;

namespace Evlelia {
    public class LongMessageWindow : MessageWindow {

        public LongMessageWindow() {
        }
        
        public override void OnAwake() {
            SetName("LongMessageWindow");
            SetPauseGroup(PauseGroup.H);
            CreateSprite();

            SetTextResolution(f_textResolution);
            this.SetPosition(0, 0, -3150);
        }
        
        /// <summary>
        /// The textResolution argument is ignored; every call rebuilds the same layout and leaves
        /// the window hidden until it is shown again.
        /// </summary>
        public override void SetTextResolution(TextResolution textResolution)
        {
            f_sprite.SetRenderTarget(Define.LAYER_HR, true);
            f_sprite.SetData("MenuPrefabs/Systems/long_dialog");
            f_scale = 4.0f;
            f_sprite.SetTextAlignment(MenuSprite.AlignmentType.Center);
            f_sprite.SetText("");
            f_sprite.SetScale(0, 0, 0, "name_base");

            SetPosition(f_position.x, f_position.y, f_position.z);
            Hide();
        }
    }   
}
