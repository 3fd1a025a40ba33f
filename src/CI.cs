/*
 * Shows one full-screen splash image and then ends itself. It loads the image prefab, fades in
 * from white, holds the image, fades out to black and exits. OnStart first blanks the screen white
 * so that the fade-in starts from white. OnUpdate runs the four phases in order, one step per
 * tick. The sprite is created hidden in OnAwake and removed in OnDestroy.
 */
using UnityEngine;

namespace Evlelia
{
	public class CI : Task
	{
		private static string[] SpritePrefabNames = {
			"MenuPrefabs/Subs/sub_ci",
		};
		
		private const int SPRITE_LOGO = 0;
		private const int SPRITE_NUM = 1;
		
		private const int PHASE_RESOURCE_LOAD = 0;
		private const int PHASE_OPEN = 1;
		private const int PHASE_WAIT = 2;
		private const int PHASE_CLOSE = 3;
		
		private MenuSprite f_sprite = null;
		
		public CI()
		{
		}
		
		public override void OnAwake()
		{
			SetName("CI");
			CreateSprite();
		}
		
		public override void OnStart()
		{
			Work.transition.Blank(Color.white);
		}
		
		public override void OnUpdate()
		{
			switch(GetPhase()){
			case PHASE_RESOURCE_LOAD:
				_ResourceLoad();
				break;
			case PHASE_OPEN:
				_Open();
				break;
			case PHASE_WAIT:
				_Wait();
				break;
			case PHASE_CLOSE:
				_Close();
				break;
			}
		}
		
		public override void OnDestroy()
		{
			DeleteSprite();
		}
		
		private void _ResourceLoad()
		{
			// The load is requested once, at phase time 0; later ticks only poll the loader until
			// it is done.
			if(GetPhaseTime() == 0){
				resource.LoadRsPrefab(SpritePrefabNames);
			}else if(resourceLoader.IsLoading() == false){
				SetPhase(PHASE_OPEN);
			}
		}
		
		private void _Open()
		{
			if(GetPhaseTime() == 0){
				// The prefab's data is set only here, after loading has finished in the previous
				// phase.
				f_sprite.SetData("MenuPrefabs/Subs/sub_ci");
				f_sprite.SetScale(Screen.width, Screen.height, 1, "base");
				f_sprite.Show();
				
				Work.transition.FadeIn(10, Color.white);
			}else if(Work.transition.IsPlaying() == false){
				SetPhase(PHASE_WAIT);
			}
		}
		
		private void _Wait()
		{
			// Holds the image for 30 units of phase time before closing.
			if(GetPhaseTime() >= 30){
				SetPhase(PHASE_CLOSE);
			}
		}
		
		private void _Close()
		{
			if(GetPhaseTime() == 0){
				Work.transition.FadeOut(10, Color.black);
			}else if(Work.transition.IsPlaying() == false){
				Exit();
			}
		}
		
		protected void CreateSprite()
		{
			// The null guard keeps a repeated call from adding a second sprite.
			if(f_sprite == null){
				f_sprite = graphic.AddSprite(typeof(MenuSprite)) as MenuSprite;
				f_sprite.SetName("CI_sprite");
				f_sprite.SetRenderTarget(11);
				f_sprite.SetPosition(0, 0, -2000);
				f_sprite.Hide();
			}
		}
		
		protected void DeleteSprite()
		{
			if(f_sprite != null){
				graphic.RemoveSprite(f_sprite);
				f_sprite = null;
			}
		}
	}
}
