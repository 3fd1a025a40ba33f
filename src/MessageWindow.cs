/*
 * Drives a message window one step per frame through the phase set by SetPhase: opening,
 * typewriter-style text output, waiting and closing. Open plays the open animation and ends in the
 * wait phase. SetMessage followed by OutputMessage reveals the text a fraction of a character per
 * frame with a talk sound, then returns to the wait phase once the whole string is shown. Close
 * clears the text and speaker name, plays the close animation and ends idle. All drawing goes
 * through the single MenuSprite in f_sprite, which must exist before any show, hide or text call.
 */
namespace Evlelia
{
	public class MessageWindow : Task
	{
		// フェイズ
		protected const int PHASE_IDLE   = 0;
		protected const int PHASE_OPEN   = 1;
		protected const int PHASE_OUTPUT = 2;
		protected const int PHASE_WAIT   = 3;
		protected const int PHASE_CLOSE  = 4;
		/// <summary>
		/// Unscaled position; SetPosition multiplies x and y by f_scale when handing it to the
		/// sprite, and SetTextResolution reapplies it.
		/// </summary>
		protected UnityEngine.Vector3 f_position = new UnityEngine.Vector3();
		protected MenuSprite f_sprite = null;
		/// <summary>
		/// Characters added to the output counter per frame; fractional values reveal a character
		/// only every few frames.
		/// </summary>
		protected float f_messageOutputCpf = 1.0f;
		protected bool f_messageOutputCompleted = false;
		/// <summary>
		/// Output progress in characters, possibly fractional; it is truncated to an int to pick
		/// the substring shown.
		/// </summary>
		protected float f_messageOutputCount = 0;
		/// <summary>
		/// Counter value at the last talk sound; a new sound plays only once the counter has moved
		/// at least one character past it.
		/// </summary>
		protected float f_lastMessageOutputCount = 0;
		protected string f_message = string.Empty;
		protected float f_scale = 1.0f;
		protected int f_speakSoundNo = Define.SE_TALK;
		/// <summary>
		/// Counts sounds in the current output; taken modulo 4 it picks the next of four effect
		/// channels.
		/// </summary>
		protected int f_speakSoundedCount = 0;
		protected TextResolution f_textResolution = TextResolution.Low;
		
		/// <summary>
		/// スタート時の処理を行います。
		/// </summary>
		public override void OnAwake()
		{
			// オブジェクトの名前設定
			SetName("MessageWindow");

			// ポーズグループ設定
			SetPauseGroup(PauseGroup.H, false);

			// スプライト生成
			CreateSprite();

			// テキスト解像度
			SetTextResolution(f_textResolution);

			// The sprite must already exist here because SetPosition passes the position straight
			// to f_sprite, so CreateSprite and SetTextResolution run first.
			SetPosition(0, 0, Define.Z_MESSAGE_WINDOW);
		}
		
		/// <summary>
		/// タスク開始時の処理を行います。
		/// </summary>
		public override void OnStart()
		{
		}
		
		/// <summary>
		/// 毎フレームの更新処理を行います。
		/// </summary>
		public override void OnUpdate()
		{
			// PHASE_IDLE has no case, so an idle window does nothing per frame.
			switch (GetPhase())
			{
				case PHASE_OPEN:   _Open();   break;
				case PHASE_OUTPUT: _Output(); break;
				case PHASE_WAIT:   _Wait();   break;
				case PHASE_CLOSE:  _Close();  break;
			}
		}
		
		/// <summary>
		/// 削除時の処理を行います。
		/// </summary>
		public override void OnDestroy()
		{
			// スプライト削除
			DeleteSprite();
		}
		
		// オープン処理
		protected void _Open()
		{
			// Phase time 0 is the first frame of the phase, where setup happens once; later frames
			// only poll for the end of the animation.
			if (GetPhaseTime() == 0)
			{
				// 窓表示
				ShowWindow();
				
				// カーソル非表示
				HideCursor();
				
				// メッセージ非表示
				HideMessage();

				// アニメ再生
				f_sprite.PlayAnimation("open", true);
			}
			else
			{
				// アニメ終了
				if (!f_sprite.IsAnimating()) SetPhase(PHASE_WAIT);
			}
		}
		
		// メッセージ出力処理
		protected void _Output()
		{
			// Only the sound counter is reset here; the output counters are reset in
			// OutputMessage. With a cpf of 0.5 and a 3-character message the counter reads 0.5,
			// 1.0 … 3.0 over six frames. The text grows by one character every second frame, a
			// sound plays at 1.0, 2.0 and 3.0, and at 3.0 the clamp and completion check end the
			// phase. An empty message finishes on its first frame with no sound.
			if (GetPhaseTime() == 0)
			{
				// カウンタ初期化
				f_speakSoundedCount = 0;
				
				// カーソル非表示
				HideCursor();
				
				// メッセージ表示
				ShowMessage();
			}
			
			// 速度分進行
			f_messageOutputCount += f_messageOutputCpf;
			
			// 出力文字数を超えた
			if (f_messageOutputCount >= f_message.Length)
			{
				// 出力文字数止め
				f_messageOutputCount = f_message.Length;
			}
			
			// 進行度に合わせて文字列セット
			f_sprite.SetText(f_message.Substring(0, (int)f_messageOutputCount), "text_message");
			
			// 効果音指定回数差を越えたら循環再生
			if (f_messageOutputCount - f_lastMessageOutputCount >= 1.0f)
			{
				// 循環再生用
				Sound.Effect.Channel[] channels = 
				{
					Sound.Effect.Channel.F,
					Sound.Effect.Channel.G,
					Sound.Effect.Channel.H,
					Sound.Effect.Channel.I,
				};
				
				// 効果音再生
				sound.effect.Play(f_speakSoundNo, false, 0, 0.00f, 0.04f, channels[(f_speakSoundedCount++) % 4]);
				
				// 最終カウント更新
				f_lastMessageOutputCount = f_messageOutputCount;
			}
			
			// 指定された文字数を超えた場合
			if (f_messageOutputCount >= f_message.Length)
			{
				// 待機
				f_messageOutputCompleted = true;
				// Returning to wait lets OutputMessage start the next message.
				SetPhase(PHASE_WAIT);
			}
		}
		
		// ウェイト
		protected void _Wait()
		{
			// Runs after opening and after every finished output, so the wait animation restarts
			// and the cursor reappears each time.
			if (GetPhaseTime() == 0)
			{
				// アニメーション再生
				f_sprite.PlayAnimation("wait", true);

				// カーソル表示
				ShowCursor();

			}
		}

		// 閉じる
		protected void _Close()
		{
			// Clearing the message sets the completed flag, so IsMessageOutputCompleted reads true
			// once closing has begun.
			if (GetPhaseTime() == 0)
			{
				// メッセージリセット
				ResetMessage();
				
				// 話者名リセット
				ResetSpeakerName();
				
				// カーソル消去
				HideCursor();
				
				// メッセージウィンドウ消去
				HideMessage();

				// アニメーション再生
				f_sprite.PlayAnimation("close", true);
			}
			else
			{
				// アニメ終了
				if (!f_sprite.IsAnimating())
				{
					// ダイアログ消去
					OnClosed();

					// 待機初期化開始
					SetPhase(PHASE_IDLE);
				}
			}
		}
		
		// スプライトの生成
		protected virtual void CreateSprite()
		{
			// 既にスプライトがあれば何もしない
			if (f_sprite == null)
			{
				// Only builds a sprite if none exists. Hiding here and again in SetTextResolution
				// leaves the new window invisible until Open or Show.
				f_sprite = graphic.AddMenuSprite(typeof(MenuSprite));
				f_sprite.SetName("MessageWindow_sprite");
				Hide();
			}
		}
		
		// スプライトの破壊
		protected virtual void DeleteSprite()
		{
			// スプライトが無効であれば何もしない
			if (f_sprite != null)
			{
				// Clearing the field lets a later CreateSprite call build a fresh sprite.
				graphic.RemoveSprite(f_sprite);
				f_sprite = null;
			}
		}

		// スプライト表示
		public void Show()
		{
			// Shows every part at once with no animation and no phase change, unlike Open.
			ShowWindow();
			ShowMessage();
			ShowCursor();
		}
	
		// スプライト非表示
		public void Hide()
		{
			HideWindow();
			HideMessage();
			HideCursor();
		}
	
		// ウィンドウ表示
		public void ShowWindow()
		{
			// The name plate is shown and hidden together with the window; its width comes from
			// SetSpeakerName.
			f_sprite.Show("window");
			f_sprite.Show("name_base");
		}
		
		// ウィンドウ非表示
		public void HideWindow()
		{
			f_sprite.Hide("window");
			f_sprite.Hide("name_base");
		}
		
		// カーソル表示
		public void ShowCursor()
		{
			f_sprite.Show("cursor");
		}

		// カーソル非表示
		public void HideCursor()
		{
			f_sprite.Hide("cursor");
		}

		// メッセージ表示
		public void ShowMessage()
		{
			f_sprite.Show("text_message");
		}
		
		// メッセージ非表示
		public void HideMessage()
		{	
			f_sprite.Hide("text_message");
		}

		// オープン開始
		public void Open()
		{
			// OnOpen runs before the phase change, so a subclass hook takes effect before the
			// first frame of _Open.
			OnOpen();
			SetPhase(PHASE_OPEN);
		}

		// クローズ開始
		public void Close()
		{
			// Switches to closing from any phase, including mid-output, without waiting.
			SetPhase(PHASE_CLOSE);
		}

		// メッセージセット
		public void SetMessage(string message)
		{
			f_message = message;
			// Only stores the text; nothing appears until OutputMessage runs in the wait phase.
			f_messageOutputCompleted = false;
		}

		// メッセージリセット
		public void ResetMessage()
		{
			f_message = string.Empty;
			// Marks output as complete and blanks the text on the sprite at once.
			f_messageOutputCompleted = true;
			f_sprite.SetText(f_message, "text_message");
		}
		
		// メッセージがセットされているかどうか
		public bool IsMessageSet()
		{
			// False for both null and empty text.
			return !(f_message == null || f_message == string.Empty);
		}
		
		// 話者名セット
		public void SetSpeakerName(string speakerName)
		{
			f_sprite.SetText(speakerName, "text_name");

			int nameLen = speakerName.Length;

			// The name plate is stretched along x by the name's character count, so a
			// four-character name gives an x scale of 4.
			f_sprite.SetScale(nameLen*1, 1, 1, "name_base");
			
			// キャラクタ情報に合わせて話者音再生
			CharacterInfo charInfo = Data.GetCharacterInfoByName(speakerName);
			// Character data takes precedence; otherwise two fixed name strings select alternate
			// talk sounds and any other name uses the default.
			if(charInfo!=null)
			{
				f_speakSoundNo = charInfo.speakSoundNo;
			}
			else
			{
				switch(speakerName)
				{
				case "？？？？": f_speakSoundNo = Define.SE_TALK_2; break;
				case "？？？？？？": f_speakSoundNo = Define.SE_TALK_3; break;
				default: f_speakSoundNo = Define.SE_TALK; break;
				}
			}

			this.DebugPrint("speakSoundNo: "+f_speakSoundNo);
		}
		
		// 話者名リセット
		public void ResetSpeakerName()
		{
			f_sprite.SetText(string.Empty, "text_name");
			f_sprite.SetScale(0, 0, 0, "name_base");
		}
		
		// メッセージ出力開始
		public void OutputMessage()
		{
			// Ignored unless the window is in the wait phase, so calls while opening, outputting
			// or closing have no effect.
			if(GetPhase() == PHASE_WAIT)
			{
				// 出力カウンタ初期化
				f_messageOutputCount = 0;
				f_lastMessageOutputCount = f_messageOutputCount;
				f_messageOutputCompleted = false;
				
				// 出力状態へ移行開始
				SetPhase(PHASE_OUTPUT);
			}
		}

		// メッセージ出力中かどうか
		public bool IsMessageOutputting()
		{
			return GetPhase() == PHASE_OUTPUT;
		}

		// メッセージ出力完了してるかどうか
		public bool IsMessageOutputCompleted()
		{
			return f_messageOutputCompleted;
		}

		// 座標指定
		public virtual void SetPosition(float x, float y, float z)
		{
			f_position.x = x;
			f_position.y = y;
			f_position.z = z;
			
			f_sprite.SetPosition(f_position.x * f_scale, f_position.y * f_scale, f_position.z);
		}

		// 座標指定
		public void SetPosition(UnityEngine.Vector3 position)
		{
			SetPosition(position.x, position.y, position.z);
		}

		// オープンしているかどうか
		public bool IsOpened()
		{
			// The wait phase follows both opening and finished output, so this is also true
			// between messages.
			return GetPhase() == PHASE_WAIT;
		}
		
		// クローズしているかどうか
		public bool IsClosed()
		{
			return GetPhase() == PHASE_IDLE;
		}
		
		// 文字ごとのフレーム
		public void SetMessageOutputCpf(float messageOutputCpf)
		{
			// Characters advanced per frame: 1 reveals one character each frame, while 0.25
			// reveals one every four frames.
			f_messageOutputCpf = messageOutputCpf;
		}
		
		/// <summary>
		/// Loads the prefab and render layer for the chosen resolution, then reapplies the shared
		/// settings and the stored position, and leaves every part hidden.
		/// </summary>
		public virtual void SetTextResolution(TextResolution textResolution)
		{
			// テキスト解像度チェンジ
			f_textResolution = textResolution;
			
			switch(f_textResolution)
			{
			case TextResolution.Low:
				this.DebugPrint("LOW");
				f_sprite.SetRenderTarget(Define.LAYER_UI, true);
				f_sprite.SetData("MenuPrefabs/Dialogs/message_window_10x10");
				f_sprite.SetTextFilterMode(MenuSprite.TextFilterMode.Point);
				f_scale = 1;
				break;
				
			case TextResolution.High:
				this.DebugPrint("HIGH");
				f_sprite.SetRenderTarget(Define.LAYER_HR, true);
				f_sprite.SetData("MenuPrefabs/Dialogs/message_window_hr");
				f_sprite.SetTextFilterMode(MenuSprite.TextFilterMode.Bilinear);
				// With a scale of 4, a stored x of 10 reaches the sprite as 40; z is never scaled.
				f_scale = 4;
				break;
			}
			
			// 共通
			f_sprite.SetTextAlignment(MenuSprite.AlignmentType.Left);
			f_sprite.SetText(string.Empty);
			// A zero scale hides the name plate until SetSpeakerName stretches it again.
			f_sprite.SetScale(0, 0, 0, "name_base");

			// 座標
			SetPosition(f_position.x, f_position.y, f_position.z);
			
			// 非表示
			Hide();
		}
		
		// オープン時
		protected virtual void OnOpen()
		{
		}
		
		// クローズした時
		protected virtual void OnClosed()
		{
		}
	}
}
