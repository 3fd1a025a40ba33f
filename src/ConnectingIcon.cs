using UnityEngine;

namespace Evlelia {
    public class ConnectingIcon : Task {
        #region カスタムメソッド
        
        protected MenuSprite f_sprite;

        public override void OnAwake() {
            SetName("ConnectingIcon");
            SetPauseGroup(PauseGroup.I);

            #region CreateSprite
            f_sprite = (MenuSprite)graphic.AddMenuSprite(typeof(MenuSprite));
            f_sprite.SetData("MenuPrefabs/Systems/connecting");
            f_sprite.SetRenderTarget(13, true);
            f_sprite.SetPosition(0.0f, 0.0f, -3201.0f);
            f_sprite.SetName("Connecting_sprite");
            f_sprite.Hide();
            #endregion
        }

        public void Show() {
            // Show and Hide do nothing before awake builds the sprite, or when the sprite is
            // already in the wanted state.
            if (f_sprite != null && !f_sprite.IsShown())
            {
                f_sprite.Show();
            }
        }

        public void Hide() {
            if (f_sprite != null && f_sprite.IsShown())
            {
                f_sprite.Hide();
            }
        }

        #endregion
    }
}
