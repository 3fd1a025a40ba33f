/*
 * Shows a web page inside a framed menu screen and shares one web view task through Work.webView.
 * After loading the frame prefab it fades in, hands f_url to the web view and waits for the close
 * button; subclasses set the address and view type in OnAwake after calling the base. StartLoad
 * and FinishLoad keep the web view hidden until a page finishes loading, and Error switches to an
 * OK dialog that ends in closing. Closing blanks the screen and exits in a single frame.
 */
namespace Evlelia
{
	public class PageView : Task
	{
		protected enum ViewType
		{
			Manual,
			Inquiry,
			ServiceTerm,
			Official1,
			Official2,
			Credit,
			Information,
		}

		private const int PHASE_RESOURCE_LOAD  = 0;
		private const int PHASE_OPEN           = 1;
		private const int PHASE_PAGE_VIEW      = 2;
		private const int PHASE_CLOSE          = 3;
		private const int PHASE_ERROR          = 99;
		protected MenuSprite    f_sprite = null;
		protected ViewType      f_viewType;
		private OKDialog  f_okDialog = null;
		protected string	f_url = "http://evlelia.example";
		private bool		f_loaded;
		/// <summary>
		/// Header image names indexed by ViewType, so the order must match the enum: Manual uses
		/// manual and Information uses information.
		/// </summary>
		private string[] spriteName = {"manual", "inquiry", "serviceterms", "officialsite_1", "officialsite_2", "credit", "information"};
		protected UnityEngine.Vector3 f_baseScale = new UnityEngine.Vector3();

        public override void OnAwake()
        {
			SetName("PageView");
			// Full-screen scale for the base part, applied after the prefab loads.
			f_baseScale.x = UnityEngine.Screen.width * display.GetScreenScale();
			f_baseScale.y = UnityEngine.Screen.height * display.GetScreenScale();
			f_baseScale.z = 1;
			
            // ポーズグループ設定
			SetPauseGroup(PauseGroup.C, false);

            // スプライト生成
			CreateSprite();
			CreateWebView();
            
            // The connecting icon is hidden again when the close button is pressed or the error
            // dialog opens.
            Work.connectingIcon.Show();
        }

        // スタート
        public override void OnStart()
        {
        }

        // 更新
        public override void OnUpdate()
        {
			switch(GetPhase())
			{
			case PHASE_RESOURCE_LOAD: _ResourceLoad(); break;
			case PHASE_OPEN:          _Open();         break;
			case PHASE_PAGE_VIEW:     _PageView();     break;
			case PHASE_CLOSE:         _Close();        break;
			case PHASE_ERROR:         _Error();        break;
			}
        }

        // 削除
        public override void OnDestroy()
        {
			// スプライト削除
			DeleteSprite();
			
			DeleteWebView();
        }
	
		// スプライトの生成
		protected void CreateSprite()
		{
			// 既にスプライトがあれば何もしない
			if (f_sprite == null)
			{
				f_sprite = graphic.AddSprite(typeof(MenuSprite)) as MenuSprite;
				f_sprite.SetName("Dialog_sprite");
				f_sprite.SetRenderTarget(Define.LAYER_UI_2, true);
				f_sprite.SetTextFilterMode(MenuSprite.TextFilterMode.Point);
				f_sprite.SetPosition(0, 0, -2001);
				f_sprite.SetDepth(10, true);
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
		
		// Webビュータスク作成
		protected void CreateWebView()
		{
			// Webビュータスクが無ければ作る
			if (Work.webView == null)
			{
				Work.webView = AddTask(typeof(WebView)) as WebView;
				// Created only when no shared web view exists; otherwise the existing one is
				// reused.
				Work.webView.SetMargins(0, 200, 0, 0, true);
			}
			
			// 表示した直後は非表示にしておく
			Work.webView.SetVisibility(false);
		}
		
		// Webビュータスク削除
		protected void DeleteWebView()
		{
			// Webビュータスクがあれば表示をオフにして参照を外す
			if (Work.webView != null)
			{
				Work.webView.SetVisibility(false);
				// Only the shared reference is dropped, so the next CreateWebView call adds a new
				// web view task.
				Work.webView = null;
			}
		}

		// URL設定
		protected void SetURL(string url)
		{
			f_url = url;
		}

		// 表示タイプ設定
		protected void SetType(ViewType viewType)
		{
			f_viewType = viewType;
		}
		
		// リソース読み込み
		private void _ResourceLoad()
		{
			if(GetPhaseTime()==0)
			{
				resource.LoadRsPrefab("MenuPrefabs/Subs/sub_webview");
			}
			else
			{
				// ロード終了
				if(!resourceLoader.IsLoading())
				{
					f_sprite.SetData("MenuPrefabs/Subs/sub_webview");
					f_sprite.PlayAnimation("wait", true);
					// The header image comes from spriteName at the view type's index.
					f_sprite.SetSprite(spriteName[(int)f_viewType], "header_image");
					f_sprite.SetScale(f_baseScale, "base");
					f_sprite.SetAlpha(1, "base");
					
					SetPhase(PHASE_OPEN);
				}
			}
		}

		// オープン
		private void _Open()
		{
			if(GetPhaseTime()==0)
			{
				// スプライト表示
				f_sprite.Show();
				
				// トランジション開始
				Work.transition.FadeIn(15);
			}
			else
			{
				// トランジション終了待ち
				if(!Work.transition.IsPlaying())
				{
					SetPhase(PHASE_PAGE_VIEW);
				}
			}
		}
		
		// ページ表示
		private void _PageView()
		{
			if(GetPhaseTime()==0)
			{
				// The URL is sent only on the first page-view frame, after the fade-in, so f_url
				// may change any time before then.
				Work.webView.SetURL(f_url);
			}
			
			if (f_sprite.GetButtonStatus("button_close") == MenuSprite.ButtonStatus.Decided)
			{
				Work.connectingIcon.Hide();

				// 効果音
				sound.effect.Play(Define.SE_CANCEL, false, 0, 0, 0, Sound.Effect.Channel.Error);
				SetPhase(PHASE_CLOSE);
			}
		}

		// クローズ
		private void _Close()
		{
			// 暗転する
			Work.transition.Blank();

			// Exits in the same frame as the blank, without waiting for the transition.
			Exit();
		}
		
		// エラー
		private void _Error()
		{
			// OKダイアログを表示
			if(f_okDialog == null)
			{
				Work.connectingIcon.Hide();
				sound.effect.Play(Define.SE_ERROR, false, 0, 0, 0, Sound.Effect.Channel.Error);
				f_okDialog = AddTask(typeof(OKDialog)) as OKDialog;
				f_okDialog.SetMessage(Data.GetText(9130));
				f_okDialog.SetPosition(0, 0, Define.Z_DIALOG);
				f_okDialog.Open(13);
			}
			// ページリストへ
			else if(f_okDialog.IsMenuDecided())
			{
				// OKダイアログをクローズ
				if(f_okDialog.IsOpened())
				{
					f_okDialog.Close();
				}
				// ダイアログの削除
				else if(f_okDialog.IsClosed())
				{
					// The dialog is exited and cleared only after it reports closed; PHASE_CLOSE
					// then ends the page.
					f_okDialog.Exit();
					f_okDialog = null;
					
					// ページのクローズ
					SetPhase(PHASE_CLOSE);
				}
			}
		}

        // エラー時
        public void Error(string errorString)
        {
            // Hides the web page and switches to the error phase; the string argument is not used.
            Work.webView.SetVisibility(false);
            SetPhase(PHASE_ERROR);
        }

        // コンテンツ読み込み開始時
        public void StartLoad(string startString)
        {
			// Clearing the flag lets the next FinishLoad show the web view again.
			f_loaded = false;
			Work.webView.SetVisibility(false);
        }

        // コンテンツ読み込み終了時
        public void FinishLoad(string finishString)
        {
			// Reveals the view only in the load, open or page-view phases (values 0 to 2), and
			// only once per load. A finish during closing or in the error phase (99) leaves it
			// hidden.
			if(GetPhase()<PHASE_CLOSE && !f_loaded)
			{
				f_loaded = true;
				Work.webView.SetVisibility(true);
			}
        }

	}
}
