/*
 * Runs an on-screen numeric keypad that builds a decimal value digit by digit and reports whether
 * it was entered or cancelled. Open sets the starting value and limit, then the keypad moves
 * through opening into input, where each frame the first decided button is applied. Enter blinks
 * the result for 30 frames before closing, and the close button cancels. The completion and cancel
 * flags stay readable after closing until the next input phase begins, and the value stays until
 * the next Open. The sprite is created in OnStart, so the phase handlers rely on the task having
 * started.
 */
namespace Evlelia
{
    public class NumericKeypad : Task
    {
        // ボタンの種類
        enum Button
        {
            None = -1,
            /// <summary>
            /// Digit members must equal their digit, because the input handler adds the enum value
            /// itself to the number.
            /// </summary>
            Num_0 = 0, // 数値ボタンの先頭に 0 を指定する事
            Num_1,
            Num_2,
            Num_3,
            Num_4,
            Num_5,
            Num_6,
            Num_7,
            Num_8,
            Num_9,
            Clear,
            Delete,
            Enter,
            Close,
            /// <summary>
            /// Count of real buttons; it bounds the loop over ButtonNames.
            /// </summary>
            Num,
        }
        /// <summary>
        /// Default upper limit; a digit is accepted only if the new value stays at or below the
        /// limit.
        /// </summary>
        private const int INPUT_VALUE_MAX = 999999;

        // フェイズ
        private const int PHASE_IDLE   = 0;
        private const int PHASE_OPEN   = 1;
        private const int PHASE_INPUT  = 2;
        private const int PHASE_ENTER  = 3;
        private const int PHASE_CLOSE  = 4;

        /// <summary>
        /// Indexed by Button value, so its order and count must match the enum up to Num.
        /// </summary>
        private static string[] ButtonNames =
        {
            "button_0",
            "button_1",
            "button_2",
            "button_3",
            "button_4",
            "button_5",
            "button_6",
            "button_7",
            "button_8",
            "button_9",
            "button_clear",
            "button_delete",
            "button_enter",
            "button_close",
        };

        private MenuSprite f_sprite = null;
        private Button     f_selectedButton = Button.None;
        private bool       f_inputCompleted = false;
        /// <summary>
        /// Set by the close button; like f_inputCompleted it is cleared on the first input frame,
        /// not in Open.
        /// </summary>
        private bool       f_inputCanceled = false;
        private int        f_inputValue = 0;
        /// <summary>
        /// Replaced on every Open by its inputValueMax argument.
        /// </summary>
        private int        f_inputValueMax = INPUT_VALUE_MAX;

        /// <summary>
        /// 生成直後に呼び出される処理です。
        /// </summary>
        public override void OnAwake()
        {
            // オブジェクトの名前設定
            SetName("NumericKeypad");

            // ポーズグループ設定
            SetPauseGroup(Task.PauseGroup.C, false);
        }

        /// <summary>
        /// タスク開始時の処理を行います。
        /// </summary>
        public override void OnStart()
        {
            // スプライト生成
            CreateSprite();
            // Fills the result text with the value, which is 0 before any Open.
            UpdateDisplay();
        }

        /// <summary>
        /// 毎フレームの更新処理を行います。
        /// </summary>
        public override void OnUpdate()
        {
            switch (GetPhase())
            {
                case PHASE_IDLE:  _Idle();  break;
                case PHASE_OPEN:  _Open();  break;
                case PHASE_INPUT: _Input(); break;
                case PHASE_ENTER: _Enter(); break;
                case PHASE_CLOSE: _Close(); break;
            }
        }

        /// <summary>
        /// 削除時の処理を行います。
        /// </summary>
        public override void OnDestroy()
       {
            DeleteSprite();
        }

        // IDLE 処理
        private void _Idle()
        {
            // Buttons are disabled and the sprite hidden once, on entering idle.
            if (GetPhaseTime() == 0)
            {
                f_sprite.DisableButton();
                f_sprite.Hide();
            }
        }
        
        // OPEN 処理
        private void _Open()
        {
            if (GetPhaseTime() == 0)
            {
                UpdateDisplay();
                f_sprite.Show();
            }

            // Input starts one frame after the sprite is shown.
            if (GetPhaseTime() == 1)
            {
                SetPhase(PHASE_INPUT);
            }
        }
        
        // INPUT 処理
        private void _Input()
        {
            if (GetPhaseTime() == 0)
            {
                f_inputCompleted = false;
                    f_inputCanceled = false;
                f_sprite.EnableButton();
            }

            f_selectedButton = Button.None;
            // Buttons are checked in enum order, and only the first decided one is handled each
            // frame.
            for (int i = 0; i < (int)Button.Num; ++i)
            {
                if(f_sprite.GetButtonStatus(ButtonNames[i])==MenuSprite.ButtonStatus.Decided)
                {
                    f_selectedButton = (Button)i;
                    break;
                }
            }

            if (f_selectedButton != Button.None)
            {
                switch (f_selectedButton)
                {
                    case Button.Close:
                        sound.effect.Play(Define.SE_CANCEL, false, 0f, 0f, 0f, Sound.Effect.Channel.Error);
                        f_inputCanceled = true;
                        SetPhase(PHASE_CLOSE); 
                        break;

                    case Button.Enter:
                        sound.effect.Play(Define.SE_DECISION, false, 0f, 0f, 0f, Sound.Effect.Channel.Error);
                        SetPhase(PHASE_ENTER);
                        break;

                    case Button.Delete:
                        sound.effect.Play(Define.SE_CANCEL, false, 0f, 0f, 0f, Sound.Effect.Channel.Error);
                        // Integer division drops the last digit: 123 becomes 12 and 5 becomes 0,
                        // while zero stays zero.
                        if (f_inputValue > 0)
                        {
                            f_inputValue /= 10;
                        }
                        UpdateDisplay();
                        break;

                    case Button.Clear:
                        sound.effect.Play(Define.SE_CANCEL, false, 0f, 0f, 0f, Sound.Effect.Channel.Error);
                        f_inputValue = 0;
                        UpdateDisplay();
                        break;

                    case Button.Num_0:
                    case Button.Num_1:
                    case Button.Num_2:
                    case Button.Num_3:
                    case Button.Num_4:
                    case Button.Num_5:
                    case Button.Num_6:
                    case Button.Num_7:
                    case Button.Num_8:
                    case Button.Num_9:
                        sound.effect.Play(Define.SE_SELECTION, false, 0f, 0f, 0f, Sound.Effect.Channel.Error);
                        int addend = (int)f_selectedButton;
                        // Appends the digit, so 123 with 4 gives 1234. With the default limit,
                        // 999999 followed by any digit gives 9999990 or more and is rejected. The
                        // value stays unchanged, but the sound and display refresh still happen.
                        int calcResult = f_inputValue * 10 + addend;
                        if (calcResult <= f_inputValueMax)
                        {
                            f_inputValue = calcResult;
                        }
                        UpdateDisplay();
                        break;
                }
            }
        }
        
        // Enter 処理
        private void _Enter()
        {
            if (GetPhaseTime() == 0)
            {
                f_sprite.DisableButton();
            }

            // Blinks the result in 5-frame steps: shown on frames 0–4, hidden on 5–9, shown on
            // 10–14, and so on.
            if (GetPhaseTime() / 5 % 2 == 0)
            {
                f_sprite.Show("text_result");
            }
            else
            {
                f_sprite.Hide("text_result");
            }

            // Frame 30 falls in a shown step (30 / 5 = 6). Completion is flagged before closing,
            // so callers can read it once the keypad is closed.
            if (GetPhaseTime() == 30)
            {
                f_inputCompleted = true;
                SetPhase(PHASE_CLOSE);
            }
        }
        
        // CLOSE 処理
        private void _Close()
        {
            if (GetPhaseTime() == 0)
            {
                f_sprite.DisableButton();
                f_sprite.Hide();
            }

            // Idle is entered one frame after hiding.
            if (GetPhaseTime() == 1)
            {                
                SetPhase(PHASE_IDLE);
            }
        }
        
        private void CreateSprite()
        {
            // 既にスプライトがあれば何もしない
            if (f_sprite == null)
            {
                f_sprite = graphic.AddMenuSprite(typeof(MenuSprite));
                f_sprite.SetName("NumericKeypad_Sprite");
                f_sprite.SetData("MenuPrefabs/Systems/debug_calculator");
                f_sprite.SetRenderTarget(Define.LAYER_DEBUG, true);
                f_sprite.SetTextFilterMode(MenuSprite.TextFilterMode.Point);
                f_sprite.SetPosition(0, 0, -3100);
                f_sprite.SetDepth(11, false);
                // Stretches the base to the full screen size times the display scale.
                f_sprite.SetScale(UnityEngine.Screen.width * display.GetScreenScale(), UnityEngine.Screen.height * display.GetScreenScale(), 1, "base");
                f_sprite.Hide();
            }
        }
        
        private void DeleteSprite()
        {
            // スプライトが無効であれば何もしない
            if (f_sprite != null)
            {
                graphic.RemoveSprite(f_sprite);
                f_sprite = null;
            }
        }

        private void UpdateDisplay()
        {
            f_sprite.SetText(string.Empty + f_inputValue, "text_result");
        }
        
        // 入力がキャンセルされたかどうか
        public bool IsInputCanceled()
        {
            return f_inputCanceled;
        }

        // 入力が完了したかどうか
        public bool IsInputCompleted()
        {
            return f_inputCompleted;
        }
        
        // 入力値取得
        public int GetInputValue()
        {
            return f_inputValue;
        }
        
        // キーパッドの開始
        public void Open(int initValue = 0, int inputValueMax = INPUT_VALUE_MAX)
        {
            // The initial value is not checked against the limit; only digit presses are.
            f_inputValue = initValue;
            f_inputValueMax = inputValueMax;
            SetPhase(PHASE_OPEN);
        }

        // キーパッドのクローズ
        public void Close()
        {
            SetPhase(PHASE_CLOSE);
        }

        // オープン中かどうか
        public bool IsOpened()
        {
            // The enter phase counts as open, so callers keep waiting during the blink.
            return GetPhase() == PHASE_INPUT || GetPhase() == PHASE_ENTER;
        }
        
        // クローズ中かどうか
        public bool IsClosing()
        {
            return GetPhase() == PHASE_CLOSE;
        }

        // クローズしているかどうか
        public bool IsClosed()
        {
            return GetPhase() == PHASE_IDLE;
        }
    }
}
