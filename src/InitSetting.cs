/*
 * Runs the first-start setup sequence as a chain of dialogs. Each dialog is opened on the first
 * frame of its phase, then closed, read and exited once the player decides. After the warning
 * prefab loads, the flow shows either the violence warning or, after a fast clear, an announcement
 * that grants a flag. It then asks about the tutorial (a first play skips this from the warning),
 * text resolution and direction key type, and closes. Each dialog is held in a shared Work field
 * while open and set back to null after Exit, and the exit code set along the way tells the caller
 * whether to start or cancel.
 */
namespace Evlelia
{
    public class InitSetting : Task
    {
        /// <summary>
        /// Exit codes read by the caller: CANCEL is set only when the violence warning is declined,
        /// and START on the other paths.
        /// </summary>
        public const int EXIT_CODE_CANCEL = 0;
        public const int EXIT_CODE_START = 1;

        private const int PHASE_RESOURCE_LOAD = 0;
        private const int PHASE_OPEN = 1;
        private const int PHASE_VIOLENCE_CONFIRM = 2;
        private const int PHASE_PRESENT_ANNOUNCE = 3;
        private const int PHASE_TUTORIAL_CONFIRM = 4;
        private const int PHASE_TEXT_RESOLUTION = 5;
        private const int PHASE_KEY_TYPE_SELECT =6;
        private const int PHASE_CLOSE = 7;

        public InitSetting() { }

        static string[] PrefabNames = {
			"MenuPrefabs/Dialogs/warning_dialog",
		};

		public override void OnAwake()
		{
			SetName("InitSetting");
		}

		public override void OnUpdate()
		{
			switch (GetPhase())
			{
				case PHASE_RESOURCE_LOAD:			_ResourceLoad();		break;
				case PHASE_OPEN:					_Open();				break;
				case PHASE_VIOLENCE_CONFIRM:		_ViolenceConfirm();		break;
				case PHASE_PRESENT_ANNOUNCE:		_PresentAnnounce();		break;
				case PHASE_TUTORIAL_CONFIRM:		_TutorialConfirm();		break;
				case PHASE_TEXT_RESOLUTION:			_TextResolution();		break;
                case PHASE_KEY_TYPE_SELECT:         _KeyTypeSelect();       break;
				case PHASE_CLOSE:					_Close();				break;
			}
		}

		private void _ResourceLoad()
		{
			if (GetPhaseTime() == 0)
			{
				// Loads the warning dialog prefab once, and later frames poll until loading ends.
				resourceLoader.LoadRsPrefab(PrefabNames);
			}
			else
			{
				if (!resourceLoader.IsLoading())
				{
					SetPhase(PHASE_OPEN);
				}
			}
		}
		
		private void _Open()
		{
			// FadeIn(0) has no wait, and this phase always moves on during its first frame.
			Work.transition.FadeIn(0);

			if (Work.gameClearedAtFastTime)
			{
				// Cleared at once so the fast-clear reward is granted only on this pass; this path
				// also sets START and skips the violence warning.
				Work.gameClearedAtFastTime = false;
				Work.playData.SetFlag(Define.FLAG_INFINITE_ROCKET_LAUNCHER_ENABLED);
				SetExitCode(EXIT_CODE_START);
				SetPhase(PHASE_PRESENT_ANNOUNCE);
			}
			else
			{
				SetPhase(PHASE_VIOLENCE_CONFIRM);
			}
		}

		private void _ViolenceConfirm()
		{
			if (GetPhaseTime() == 0)
			{
				// 開始時の暴力的な表現についての確認
				sound.effect.Play(Define.SE_WARNING, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
				Work.warningDialog = AddTask(typeof(WarningDialog)) as WarningDialog;
				Work.warningDialog.Open(10);
			}
			else if (Work.warningDialog.IsMenuDecided())
			{
				if (Work.warningDialog.IsOpened())
				{
					Work.warningDialog.Close();
				}
				else if (Work.warningDialog.IsClosed())
				{
					switch (Work.warningDialog.GetSelectedMenu())
					{
						case Dialog.Menu.Yes:
							
							SetExitCode(EXIT_CODE_START);
				            // A first play (playCount 0) skips the tutorial question and goes
				            // straight to text resolution.
				            if (Work.playData.playCount == 0)
				            {
								SetPhase(PHASE_TEXT_RESOLUTION);
					        }
					        else
					        {
								SetPhase(PHASE_TUTORIAL_CONFIRM);
					        }
							break;
						case Dialog.Menu.No:
							
							SetExitCode(EXIT_CODE_CANCEL);
							SetPhase(PHASE_CLOSE);
							break;
					}
					// Exit and null run after the switch so the shared Work slot is free for the
					// next dialog.
					Work.warningDialog.Exit();
					Work.warningDialog = null;
				}
			}
		}
        
		private void _PresentAnnounce()
		{
			if (GetPhaseTime() == 0)
			{
				// 全クリ状態で開始する場合のアナウンス
				sound.effect.Play(Define.SE_JOY, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
				Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
				Work.okDialog.SetMessage(Data.GetText((int)Data.GameTextList.textInitSetting22));
				Work.okDialog.Open(10);
			}
			else if (Work.okDialog.IsMenuDecided())
			{
				if (Work.okDialog.IsOpened())
				{
					Work.okDialog.Close();
				}
				else if (Work.okDialog.IsClosed())
				{
					Work.okDialog.Exit();
					Work.okDialog = null;
					// The announcement path always asks about the tutorial, whatever playCount is.
					SetPhase(PHASE_TUTORIAL_CONFIRM);
				}
			}
		}

		private void _TutorialConfirm()
		{
			if (GetPhaseTime() == 0)
			{
				// チュートリアルスキップについての確認
				sound.effect.Play(Define.SE_QUESTION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
				Work.yesNoDialog = AddTask(typeof(YesNoDialog)) as YesNoDialog;
				Work.yesNoDialog.SetMessage(Data.GetText((int)Data.GameTextList.textInitSetting21));
				Work.yesNoDialog.Open(10);
			}
			else if (Work.yesNoDialog.IsMenuDecided())
			{
				if (Work.yesNoDialog.IsOpened())
				{
					Work.yesNoDialog.Close();
				}
				else if (Work.yesNoDialog.IsClosed())
				{
					switch (Work.yesNoDialog.GetSelectedMenu())
					{
						case Dialog.Menu.Yes:
					        // チュートリアルを見るので何もしない
							break;
						case Dialog.Menu.No:
					        // チュートリアルを飛ばすのでそれに必要な全てのフラグをOnにする
					        for (int i = Define.FLAG_TUTORIAL_START; i <= Define.FLAG_TUTORIAL_END; ++i)
					        {
					            Work.playData.SetFlag(i);
					        }
					        break;
					}
					Work.yesNoDialog.Exit();
					Work.yesNoDialog = null;
					SetPhase(PHASE_TEXT_RESOLUTION);
				}
			}
		}


		private void _TextResolution()
		{
			if (GetPhaseTime() == 0)
			{
				// プレイヤーに文字表示域を選択させる
				sound.effect.Play(Define.SE_QUESTION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
				Work.fontSelectDialog = AddTask(typeof(FontSelectDialog)) as FontSelectDialog;
				Work.fontSelectDialog.Open(10);
			}
			else if (Work.fontSelectDialog.IsMenuDecided())
			{
				if (Work.fontSelectDialog.IsOpened())
				{
					Work.fontSelectDialog.Close();
				}
				else if (Work.fontSelectDialog.IsClosed())
				{
					// Menu A picks low text resolution and B picks high; any other result leaves
					// the stored value unchanged.
					switch (Work.fontSelectDialog.GetSelectedMenu())
					{
						case Dialog.Menu.A:
							Work.playData.textResolution = TextResolution.Low;
							break;
						case Dialog.Menu.B:
							Work.playData.textResolution = TextResolution.High;
							break;
					}
					Work.fontSelectDialog.Exit();
					Work.fontSelectDialog = null;
					SetPhase(PHASE_KEY_TYPE_SELECT);
				}
			}
		}

        private void _KeyTypeSelect()
        {
            if (GetPhaseTime() == 0)
            {
                // プレイヤーに方向キータイプを選択させる
                sound.effect.Play(Define.SE_QUESTION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                Work.keyTypeSelectDialog = AddTask(typeof(KeyTypeSelectDialog)) as KeyTypeSelectDialog;
                Work.keyTypeSelectDialog.Open(10);
            }
            else if (Work.keyTypeSelectDialog.IsMenuDecided())
            {
                if (Work.keyTypeSelectDialog.IsOpened())
                {
                    Work.keyTypeSelectDialog.Close();
                }
                else if (Work.keyTypeSelectDialog.IsClosed())
                {
                    // Each option stores its own key type, and all four set the move and turn
                    // start distances to 5.
                    switch (Work.keyTypeSelectDialog.GetSelectedMenu())
                    {
                        case Dialog.Menu.A:
                            Work.playData.directionKeyType = DirectionKeyType.Follow;
                            Work.playData.moveStartDistance = 5;
                            Work.playData.turnStartDistance = 5;
                            break;
                        case Dialog.Menu.B:
                            Work.playData.directionKeyType = DirectionKeyType.Fixed;
                            Work.playData.moveStartDistance = 5;
                            Work.playData.turnStartDistance = 5;
                            break;
                        case Dialog.Menu.C:
                            Work.playData.directionKeyType = DirectionKeyType.Fixed_L;
                            Work.playData.moveStartDistance = 5;
                            Work.playData.turnStartDistance = 5;
                            break;
                        case Dialog.Menu.D:
                            Work.playData.directionKeyType = DirectionKeyType.Fixed_R;
                            Work.playData.moveStartDistance = 5;
                            Work.playData.turnStartDistance = 5;
                            break;
                    }
                    Work.keyTypeSelectDialog.Exit();
                    Work.keyTypeSelectDialog = null;
                    // Marked as selected whichever option was chosen, before closing.
                    Work.playData.keyTypeSelected = true;
                    SetPhase(PHASE_CLOSE);
                }
            }
        }

        
        
		private void _Close()
		{
			// Fades out and exits on the same frame, without waiting for the transition.
			Work.transition.FadeOut(0);
			Exit();
		}
	}
}
