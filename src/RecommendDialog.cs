/*
 * Presents a hint dialog with yes and no buttons, whose picture and message depend on a
 * recommendation type; the prefab's OK button is hidden. The type defaults to Continue and is read
 * only in OnStart, so SetType must run before the task starts to take effect.
 */
namespace Evlelia
{
	public class RecommendDialog : Dialog
	{
		public enum Type
		{
			None = -1,
			DefenseUp,
			LifeGauge,
			Continue,
			Num,
		}

		/// <summary>
		/// PictureNames and TextNos are both indexed by Type, so each needs one entry per type in
		/// enum order.
		/// </summary>
		private static string[] PictureNames =
		{
			"picture_hint_1",
			"picture_hint_2",
			"picture_hint_3",
		};
		
		private static int[] TextNos =
		{
			1600,
			1610,
			
			1230,
		};
		
		private Type f_type = Type.Continue;
		
		public override void OnAwake()
		{
			base.OnAwake();
			SetName("RecommendDialog");
		}

		// スプライトの生成
		protected override void CreateSprite()
		{
			base.CreateSprite();
			f_sprite.SetData("MenuPrefabs/Dialogs/hint_dialog");
			f_sprite.Hide("button_ok");

			SetMenuLabel(Menu.Yes, Data.GetText(1231));
			SetMenuLabel(Menu.No, Data.GetText(1232));
		}
		
		// スタート
		public override void OnStart()
		{
			// Continue, value 2, shows picture_hint_3 with text number 1230.
			f_sprite.SetSprite(PictureNames[(int)f_type], "picture");
			SetMessage(Data.GetText(TextNos[(int)f_type]));
		}

		// メニュー選択処理
		protected override void _MenuSelect()
		{
			base._MenuSelect();
			
			// YESメニューのボタンを決定していたら次へ移行する
			if(f_sprite.GetButtonStatus("button_yes") == MenuSprite.ButtonStatus.Decided)
			{
				// 効果音
				sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
				f_selectedMenu = Menu.Yes;
				SetPhase(PHASE_MENU_DECIDE);
			}

			// NOメニューのボタンを決定していたら次へ移行する
			if(f_sprite.GetButtonStatus("button_no") == MenuSprite.ButtonStatus.Decided)
			{
				// 効果音
				sound.effect.Play(Define.SE_CANCEL, false, 0, 0, 0, Sound.Effect.Channel.Error);
				f_selectedMenu = Menu.No;
				SetPhase(PHASE_MENU_DECIDE);
			}
		}
		
		public void SetType(Type type)
		{
			f_type = type;
		}
	}
}
