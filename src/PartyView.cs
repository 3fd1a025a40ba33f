/*
 * Shows a party screen with a single close button while tasks in pause group A are paused. It
 * loads its prefab, fades in and waits for the close button through a pair of select and decide
 * phases. It then fades out over 15 frames and exits, and OnDestroy lifts the pause set in
 * OnAwake.
 */
namespace Evlelia
{
	public class PartyView : Task
	{
		// メニュー
		public enum Menu
		{
			None = -1,
			Close,
			Num,
		}

		/// <summary>
		/// Indexed by Menu value, with one name for each entry before Num.
		/// </summary>
		private static string[] ButtonNames =
		{
			"button_close",
		};

		// フェイズ
		private const int PHASE_RESOURCE_LOAD = 0;
		private const int PHASE_OPEN          = 1;
		private const int PHASE_MENU_SELECT   = 2;
		private const int PHASE_MENU_DECIDE   = 3;
		private const int PHASE_CLOSE         = 4;

		private MenuSprite  f_sprite               = null;
		private Menu        f_selectedMenu         = Menu.None;

		public override void OnAwake()
		{
			SetName("MapView");

			// ポーズグループ設定
			SetPauseGroup(PauseGroup.C, false);
			
			// スプライト生成
			CreateSprite();

			// 背後のタスクを一時停止する
			Pause(PauseGroup.A, true);
		}

		public override void OnStart()
		{
		}
		
		public override void OnUpdate()
		{
			switch(GetPhase())
			{
				case PHASE_RESOURCE_LOAD: _ResourceLoad(); break;
				case PHASE_OPEN:          _Open();         break;
				case PHASE_MENU_SELECT:   _MenuSelect();   break;
				case PHASE_MENU_DECIDE:   _MenuDecide();   break;
				case PHASE_CLOSE:         _Close();        break;
			}
		}

		public override void OnDestroy()
		{
			// Undoes the pause from OnAwake, so the paused tasks resume whenever this view is
			// destroyed.
			Pause(PauseGroup.A, false);
			
			// スプライト削除
			DeleteSprite();
		}

		// スプライトの生成
		protected void CreateSprite()
		{
			// 既にスプライトがあれば何もしない
			if (f_sprite == null)
			{
				f_sprite = graphic.AddSprite(typeof(MenuSprite)) as MenuSprite;
				f_sprite.SetName("PartyView_sprite");
				f_sprite.SetRenderTarget(Define.LAYER_UI, true);
				f_sprite.SetTextFilterMode(MenuSprite.TextFilterMode.Point);
				f_sprite.SetPosition(0, 0, Define.Z_SUB);
				f_sprite.Hide();
			}
		}
		
		// スプライトの破壊
		protected void DeleteSprite()
		{
			// スプライトが無効であれば何もしない
			if (f_sprite != null)
			{
				graphic.RemoveSprite(f_sprite);
				f_sprite = null;
			}
		}

		// リソースロード処理
		private void _ResourceLoad()
		{
			if(GetPhaseTime()==0)
			{
				resource.LoadRsPrefab("MenuPrefabs/Subs/sub_party");
			}
			else
			{
				// ロード終了
				if(!resourceLoader.IsLoading())
				{
					f_sprite.SetData("MenuPrefabs/Subs/sub_party");
					f_sprite.PlayAnimation("wait", true);
					
						// Stretches the base to the screen size times the display scale.
						f_sprite.SetScale(UnityEngine.Screen.width * display.GetScreenScale(), UnityEngine.Screen.height * display.GetScreenScale(), 1, "base");

					SetPhase(PHASE_OPEN);
				}
			}
		}

		// オープン処理（フェイドイン）
		private void _Open()
		{
			if(GetPhaseTime()==0)
			{
				// スプライト表示
				f_sprite.Show();
				
				// フェードイン開始
				Work.transition.FadeIn(15);
			}
			else
			{
				if(!Work.transition.IsPlaying())
				{
					SetPhase(PHASE_MENU_SELECT);
				}
			}
		}
		
		// メニュー選択
		private void _MenuSelect()
		{
			if(GetPhaseTime()==0)
			{
				// The selection is cleared and the buttons re-enabled once per entry into the
				// phase, including after a return from the decide phase.
				f_selectedMenu = Menu.None;
				f_sprite.EnableButton();
			}

			// ボタン判定
			for (int i = 0; i < (int)Menu.Num; ++i)
			{
				if(f_sprite.GetButtonStatus(ButtonNames[i])==MenuSprite.ButtonStatus.Decided)
				{
					f_selectedMenu = (Menu)i;
					break;
				}
			}
			
			// 決定
			if(f_selectedMenu!=Menu.None)
			{
				SetPhase(PHASE_MENU_DECIDE);
			}
		}

		// メニュー決定
		private void _MenuDecide()
		{
			if(GetPhaseTime()==0)
			{
				// The switch below runs in the same frame, so the decide phase lasts only one
				// frame.
				f_sprite.DisableButton();
			}

			switch(f_selectedMenu)
			{
				// 閉じる
				case Menu.Close:
					SetPhase(PHASE_CLOSE);
					break;
				// それ以外は選択へ戻る
				default:
					SetPhase(PHASE_MENU_SELECT);
					break;
			}
		}

		// クローズ処理（フェイドアウト）
		private void _Close()
		{
			if(GetPhaseTime()==0)
			{
				Work.transition.FadeOut(15);
			}
			else
			{
				if(!Work.transition.IsPlaying())
				{
					// Exit waits until the fade-out finishes.
					Exit();
				}
			}
		}
	}
}
