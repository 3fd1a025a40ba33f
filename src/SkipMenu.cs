/*
 * Drives an on-screen skip button as a phase machine: OnUpdate calls the current phase's handler
 * each frame, and each handler does its setup when GetPhaseTime() is 0. Open moves an idle menu
 * into the open animation, which hands over to button selection when it ends. A decided press
 * enters the decide phase, which disables the button, raises f_menuDecided and stays until Close
 * plays the close animation, hides the sprite and returns to idle. Callers poll IsMenuDecided and
 * the Is* queries rather than receiving a callback.
 */
using UnityEngine;

//-----------------------------------------------------------------------------
// ----> SkipMenu
//-----------------------------------------------------------------------------
namespace Evlelia{
	public class SkipMenu : Task{
		private const int PHASE_IDLE = 0;
		private const int PHASE_OPEN = 1;
		private const int PHASE_MENU_SELECT = 2;
		private const int PHASE_MENU_DECIDE = 3;
		private const int PHASE_CLOSE = 4;

		private MenuSprite f_sprite = null;
		/// <summary>
		/// True only once the decide phase has been entered since the last Open or Close, both of
		/// which reset it.
		/// </summary>
		private bool f_menuDecided = false;

		public SkipMenu(){

		}

		public override void OnAwake(){
			SetName("SkipMenu");
			SetPauseGroup(PauseGroup.H);

			CreateSprite();
		}

		public override void OnStart(){
		}

		public override void OnUpdate(){
			switch(GetPhase()){
			case PHASE_IDLE :
				_Idle();
				break;
			case PHASE_OPEN :
				_Open();
				break;
			case PHASE_MENU_SELECT :
				_MenuSelect();
				break;
			case PHASE_MENU_DECIDE :
				_MenuDecide();
				break;
			case PHASE_CLOSE :
				_Close();
				break;
			}
		}

		public override void OnDestroy(){
			DeleteSprite();
		}

		private void CreateSprite(){
			if(f_sprite == null){
				f_sprite = graphic.AddMenuSprite(typeof(MenuSprite));
				f_sprite.SetName("SkipMenu_sprite");
				f_sprite.SetRenderTarget(Graphic.RenderTarget.HR, true);
				f_sprite.SetData("MenuPrefabs/Systems/button_skip");
				f_sprite.SetTextFilterMode(MenuSprite.TextFilterMode.Point);

				float screenScale = display.GetScreenScale();
				float width = Screen.width * screenScale;
				float height = Screen.height * screenScale;
				// Places the sprite half the scaled screen width to the left and 40 units below
				// half the scaled height; for example 1280x720 at scale 1 gives (-640, 320).
				f_sprite.SetPosition(-width / 2, + height / 2 - 40.0f, Define.Z_SKIP_MENU);

				f_sprite.Hide();
			}
		}

		private void DeleteSprite(){
			if(f_sprite != null){
				graphic.RemoveSprite(f_sprite);
				f_sprite = null;
			}
		}

		private void _Idle(){
			if(this.GetPhaseTime() == 0){
				// Keeps the button unresponsive for as long as the menu is idle.
				f_sprite.DisableButton();
			}
		}

		private void _Open(){
			if(this.GetPhaseTime() == 0){
				f_menuDecided = false;
				f_sprite.Show();
				f_sprite.PlayAnimation("open", true);
			}else{
				if(!f_sprite.IsAnimating()){
					SetPhase(PHASE_MENU_SELECT);
				}
			}
		}

		private void _MenuSelect(){
			if(this.GetPhaseTime() == 0){
				f_sprite.EnableButton();
			}

			if(f_sprite.GetButtonStatus() == MenuSprite.ButtonStatus.Decided){
				sound.effect.Play( Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error );
				SetPhase(PHASE_MENU_DECIDE);
			}
		}

		private void _MenuDecide(){
			if(this.GetPhaseTime() == 0){
				f_sprite.DisableButton();
				f_menuDecided = true;
			}
		}

		private void _Close(){
			if(this.GetPhaseTime() == 0){
				f_sprite.DisableButton();
				f_sprite.PlayAnimation("close", true);
			}else{
				if(!f_sprite.IsAnimating()){
					f_sprite.Hide();
					SetPhase(PHASE_IDLE);
				}
			}
		}

		public void Open(){
			if(GetPhase() == PHASE_IDLE){
				f_menuDecided = false;
				SetPhase(PHASE_OPEN);
			}
		}

		public void Close(){
			// Calling Close while idle or already closing does nothing, so repeated calls do not
			// restart the close animation.
			if(GetPhase() == PHASE_OPEN || GetPhase() == PHASE_MENU_SELECT || GetPhase() == PHASE_MENU_DECIDE){
				f_menuDecided = false;
				SetPhase(PHASE_CLOSE);
			}
		}

		public bool IsClosing(){
			return (GetPhase() == PHASE_CLOSE);
		}

		public bool IsClosed(){
			return (GetPhase() == PHASE_IDLE);
		}

		public bool IsOpening(){
			return (GetPhase() == PHASE_OPEN);
		}

		public bool IsOpened(){
			// The decide phase still counts as opened because the sprite stays visible until Close
			// is called.
			return (GetPhase() == PHASE_MENU_SELECT || GetPhase() == PHASE_MENU_DECIDE);
		}

		public bool IsMenuDecided(){
			return f_menuDecided;
		}

		public void Show(){
			f_sprite.Show();
		}

		public void Hide(){
			f_sprite.Hide();
		}
	}
}
