/*
 * Runs the top screen of the collection menu. On start it counts the viewed events and pictures
 * and shows both counts. It places three character sprites on hook points of the menu prefab.
 * Buttons let the player close the screen or open the event or picture sub-screen. Every
 * sub-screen goes through the same path: PHASE_SUB_CALL fades out and hides everything, the target
 * phase runs its sub-task until that task exits, and PHASE_SUB_RETURN shows everything again,
 * fades in and goes back to menu selection.
 */
using UnityEngine;

namespace Evlelia
{
	public class Collection : Task
	{
		/// <summary>
		/// Listed in the same order as the Menu values, because _MenuSelect maps button i to
		/// (Menu)i.
		/// </summary>
		private static string[] ButtonNames = {
			"button_close",
			"button_event",
			"button_still",
		};
		
		/// <summary>
		/// Paired by index with HookNames; entry i is placed at hook i.
		/// </summary>
		private static string[] CharacterDatas = {
			"SpritePrefabs/Characters/character_02",
			"SpritePrefabs/Characters/character_01",
			"SpritePrefabs/Characters/character_03",
		};
		
		private static string[] HookNames = {
			"null_1",
			"null_2",
			"null_3",
		};
		
		private enum Menu
		{
			None = -1,
			
			Close,
			Event,
			Picture,
			
			Num,
		}
		
		private const int CHARACTER_NUM = 3;
		
		private const int PHASE_OPEN = 0;
		private const int PHASE_MENU_SELECT = 1;
		private const int PHASE_EVENT = 2;
		private const int PHASE_PICTURE = 3;
		private const int PHASE_CLOSE = 4;
		/// <summary>
		/// These values are far from the menu phases, so the call and return steps can't clash with
		/// a target phase.
		/// </summary>
		private const int PHASE_SUB_CALL = 24;
		private const int PHASE_SUB_RETURN = 25;
		
		private MenuSprite f_sprite;
		
		private StillSprite[] f_characters;
		
		private int f_subPhase;
		private int f_returnPhase;
		
		private Collection.Menu f_selectedMenu = Collection.Menu.None;
		
		private int f_numEventViewed = 0;
		private int f_maxEvent = 0;
		
		private int f_numPictureViewed = 0;
		private int f_maxPicture = 0;
		
		public Collection()
		{
		}
		
		public override void OnAwake()
		{
			SetName("Collection");
			SetPauseGroup(PauseGroup.D);
			
			CreateSprite();
			CreateCharacter();
		}
		
		public override void OnStart()
		{
			{
				// Collection numbers start at 1 and are read in sequence; the loop stops at the
				// first number with no info, so a gap ends the count.
				int count = 0;
				for(;;){
					StoryEventInfo p = Data.GetStoryEventInfoByCollectionNo(count + 1);
					if(p != null){
						f_maxEvent++;
						FlagInfo fi = Data.GetFlagInfoByDefine(p.ID);
						// Viewed if bit n of the bit array is set: word n >> 5, bit n % 32 (for n
						// = 37, word 1, bit 5). An event also counts when its flag is set in all
						// slots.
						if((Work.playData.collectionEventVieweds[(count + 1) >> 5] & (1 << ((count + 1) % 32))) != 0
							|| Work.playData.IsFlagSetAllSlot(fi.no)){
							f_numEventViewed++;
						}
					}else{
						break;
					}
					++count;
				}
				f_sprite.SetText("" + f_numEventViewed + " / " + f_maxEvent, "text_event_count");
			}
			{
				int count = 0;
				for(;;){
					EventPictureInfo p = Data.GetEventPictureInfoByCollectionNo(count + 1);
					if(p != null){
						f_maxPicture++;
						FlagInfo fi = Data.GetFlagInfoByDefine(p.ID);
						// Same bit test as for events, but on the picture bit array.
						if((Work.playData.collectionPictureVieweds[(count + 1) >> 5] & (1 << ((count + 1) % 32))) != 0
							|| Work.playData.IsFlagSetAllSlot(fi.no)){
							f_numPictureViewed++;
						}
					}else{
						break;
					}
					++count;
				}
				f_sprite.SetText("" + f_numPictureViewed + " / " + f_maxPicture, "text_still_count");
			}
		}
		
		public override void OnUpdate()
		{
			switch(GetPhase()){
			case PHASE_OPEN:
				_Open();
				break;
			case PHASE_MENU_SELECT:
				_MenuSelect();
				break;
			case PHASE_EVENT:
				_Event();
				break;
			case PHASE_PICTURE:
				_Picture();
				break;
			case PHASE_CLOSE:
				_Close();
				break;
				
			case PHASE_SUB_CALL:
				_SubCall();
				break;
			case PHASE_SUB_RETURN:
				_SubReturn();
				break;
			}
		}
		
		public override void OnDestroy()
		{
			DeleteCharacter();
			DeleteSprite();
		}
		
		// Sprite
		protected void CreateSprite()
		{
			if(f_sprite == null){
				f_sprite = graphic.AddSprite(typeof(MenuSprite)) as MenuSprite;
				f_sprite.SetName("Collection_sprite");
				f_sprite.SetData("MenuPrefabs/Subs/sub_collection_top");
				f_sprite.SetRenderTarget(12);
				f_sprite.SetTextFilterMode(MenuSprite.TextFilterMode.Point);
				f_sprite.SetPosition(0, 0, -2000);
				f_sprite.SetDepth(2);
				f_sprite.SetScale(Screen.width * display.GetScreenScale(), Screen.height * display.GetScreenScale(), 1, "base");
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
		
		// キャラクター
		private void CreateCharacter()
		{
			// Reads hook positions from f_sprite, so CreateSprite must run first, as it does in
			// OnAwake.
			if(f_characters == null){
				f_characters = new StillSprite[CHARACTER_NUM];
				for(int i = 0; i < CHARACTER_NUM; ++i){
					f_characters[i] = graphic.AddSprite(typeof(StillSprite)) as StillSprite;
					f_characters[i].SetData(CharacterDatas[i]);
					f_characters[i].PlayAnimation("wait_f");
					f_characters[i].SetRenderTarget(13);
					// The hook node itself is hidden; it only gives a position.
					f_sprite.Hide(HookNames[i]);
					Vector3 p = f_sprite.GetPosition(HookNames[i]);
					// Each character is placed 12 units below its hook's y.
					f_characters[i].SetPosition(p.x, p.y - 12, p.z);
				}
			}
		}
		
		private void DeleteCharacter()
		{
			if(f_characters != null){
				for(int i = 0; i < CHARACTER_NUM; ++i){
					graphic.RemoveSprite(f_characters[i]);
					f_characters[i] = null;
				}
				f_characters = null;
			}
		}
		
		// 開く
		private void _Open()
		{
			if(GetPhaseTime() == 0){
				f_sprite.Show();
				f_sprite.PlayAnimation("open", true);
				
				Work.transition.FadeIn(5);
			}
			
			// This check also runs on the first tick, right after FadeIn is started; the phase
			// moves on once the fade reports it is no longer playing.
			if(Work.transition.IsPlaying() == false){
				SetPhase(PHASE_MENU_SELECT);
			}
		}
		
		// 選択
		private void _MenuSelect()
		{
			// Runs on every entry to this phase, including each return from a sub-screen, so the
			// buttons and the wait animation are set up again each time.
			if(GetPhaseTime() == 0){
				f_sprite.Show();
				f_sprite.PlayAnimation("wait", true);
				
				f_sprite.EnableButton();
			}
			
			// Reset every tick, so a selection acts only on a tick when a button reports Decided;
			// if several do, the last one in Menu order wins.
			f_selectedMenu = Menu.None;
			for(int i = 0; i < (int)Menu.Num; i++){
				if(f_sprite.GetButtonStatus(ButtonNames[i]) == MenuSprite.ButtonStatus.Decided){
					f_selectedMenu = (Menu)i;
				}
			}
			
			switch(f_selectedMenu){
			case Menu.Close:
				sound.effect.Play(Define.SE_CANCEL, false, 0, 0, 0, Sound.Effect.Channel.Error);
				SetPhase(PHASE_CLOSE);
				break;
			case Menu.Event:
				sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
				CallToSub(PHASE_EVENT);
				break;
			case Menu.Picture:
				sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
				CallToSub(PHASE_PICTURE);
				break;
			}
		}
		
		// イベント
		private void _Event()
		{
			// The first tick creates the sub-task. Later ticks wait for it to exit, then clear the
			// shared reference so the next visit creates a new one.
			if(Work.eventCollection == null){
				Work.eventCollection = AddTask(typeof(EventCollection)) as EventCollection;
			}else if(Work.eventCollection.IsExited()){
				Work.eventCollection = null;
				ReturnFromSub();
			}
		}
		
		// 静止画
		private void _Picture()
		{
			if(Work.pictureCollection == null){
				Work.pictureCollection = AddTask(typeof(PictureCollection)) as PictureCollection;
			}else if(Work.pictureCollection.IsExited()){
				Work.pictureCollection = null;
				ReturnFromSub();
			}
		}
		
		// 閉じる
		private void _Close()
		{
			if(GetPhaseTime() == 0){
				// The buttons are disabled first, so no selection can start while the screen fades
				// out.
				f_sprite.DisableButton();
				
				Work.transition.FadeOut(5);
			}
			
			if(Work.transition.IsPlaying() == false){
				Exit();
			}
		}
		
		// サブ呼び出し
		private void CallToSub(int subPhase)
		{
			// Records the current phase and the target phase; _SubCall switches to f_subPhase once
			// its fade has finished.
			f_returnPhase = GetPhase();
			f_subPhase = subPhase;
			SetPhase(PHASE_SUB_CALL);
		}
		
		// サブから戻り
		private void ReturnFromSub()
		{
			SetPhase(PHASE_SUB_RETURN);
		}
		
		// サブの前に
		private void _SubCall()
		{
			if(GetPhaseTime() == 0){
				Work.transition.FadeOut(5);
			}
			
			// Everything is hidden only after the fade-out has finished, so the hiding is never
			// seen.
			if(Work.transition.IsPlaying() == false){
				for(int i = 0; i < CHARACTER_NUM; i++){
					f_characters[i].Hide();
				}
				f_sprite.Hide();
				
				SetPhase(f_subPhase);
			}
		}
		
		// サブの後に
		private void _SubReturn()
		{
			if(GetPhaseTime() == 0){
				for(int i = 0; i < CHARACTER_NUM; i++){
					f_characters[i].Show();
				}
				f_sprite.Show();
				
				Work.transition.FadeIn(5);
			}
			
			if(Work.transition.IsPlaying() == false){
				SetPhase(PHASE_MENU_SELECT);
			}
		}
	}
}
