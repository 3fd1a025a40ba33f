/*
 * Shows the end-of-game result screen as a phase machine that OnUpdate drives once per tick. It
 * loads the menu prefab, fills in play time, save and death counts and a medal, fades in, then
 * waits for a button. Title and new-game choices set an exit code and go to the close phase. A
 * social button captures the UI camera, copies the image into persistent storage, posts it, then
 * returns to the view. Each phase does its one-time setup when GetPhaseTime is 0 and polls on
 * later ticks.
 */
namespace Evlelia
{
	using UnityEngine;
	using System;
	using System.Collections.Generic;

	public class Result : Task
	{
		/// <summary>
		/// Which service the social button chose; _Post switches on it, and None matches no case,
		/// so nothing is sent.
		/// </summary>
		public enum PostType
		{
			None = 0,
			Facebook,
			Line,
			Twitter,
		}

		/// <summary>
		/// Exit codes set before the task exits; _Close replaces the title choice with
		/// EXIT_CODE_TYPE_WRITER when the game-cleared flag is not set.
		/// </summary>
		public const int EXIT_CODE_NEW_GAME = 0;
		public const int EXIT_CODE_TITLE = 1;
		public const int EXIT_CODE_TYPE_WRITER = 2;

		/// <summary>
		/// Phase ids dispatched by OnUpdate; the post path runs CAPTURE, FILE_SAVE, POST and back
		/// to VIEW, and can repeat any number of times.
		/// </summary>
		private const int PHASE_LOAD		= 0;
		private const int PHASE_OPEN		= 1;
		private const int PHASE_VIEW		= 2;
		private const int PHASE_CAPTURE		= 3;
		private const int PHASE_FILE_SAVE	= 4;
		private const int PHASE_POST		= 5;
		private const int PHASE_CLOSE		= 6;

		/// <summary>
		/// Full-width digit glyphs indexed by digit value, read only by NumberToString.
		/// </summary>
		private string[] Numbers = new string[] {
			"０",
			"１",
			"２",
			"３",
			"４",
			"５",
			"６",
			"７",
			"８",
			"９"
		};

		/// <summary>
		/// Flag defines that CheckGoodEndCleared maps through Data.GetFlagInfoByDefine; every one
		/// must be set for the good medal.
		/// </summary>
		private int[] AliveFlagNos = new int[]
		{
			111870,
			111800,
			111911,
			111912,
			111890,
			111910,
			111900,
			111080
		};

		private MenuSprite		f_menuSprite;
		private ScreenCapture	f_screenCapture;
		private PostType		f_postType = PostType.None;
		/// <summary>
		/// Loader for the saved capture file, created on the first FILE_SAVE tick and polled until
		/// done.
		/// </summary>
		private WWW				f_www;
		/// <summary>
		/// Set once the capture bytes were written to image.png; _Post attaches the image only
		/// then.
		/// </summary>
		private bool			f_success = false;

		/// <summary>
		/// Error doubles as a not-yet-played marker, so the result sound starts once even though
		/// VIEW is re-entered after every post.
		/// </summary>
		private Sound.Effect.Channel f_channel = Sound.Effect.Channel.Error;

		public Result()
		{
		}

        public override void OnAwake()
        {
            SetName("Result");
            SetPauseGroup(Task.PauseGroup.C, false);

            // The sprite is made hidden here and is filled and shown only after the prefab loads
            // in _Load and _Open.
            CreateMenuSprite();
        }

		public override void OnDestroy()
		{
			graphic.RemoveSprite(f_menuSprite);
		}

		public override void OnUpdate()
		{
			switch (GetPhase())
			{
			case PHASE_LOAD :		_Load(); break;
			case PHASE_OPEN :		_Open(); break;
			case PHASE_VIEW :		_View(); break;
			case PHASE_CAPTURE :	_Capture(); break;
			case PHASE_FILE_SAVE :	_FileSave(); break;
			case PHASE_POST	:		_Post(); break;
			case PHASE_CLOSE :		_Close(); break;
			}
		}

		private void _Load()
		{
			if (GetPhaseTime() == 0)
			{
				resource.LoadRsPrefab("MenuPrefabs/Subs/sub_result");				
	        }
			else
			{
				// On later ticks, wait until the loader is idle, then bind the prefab and stretch
				// its base part to the screen size times the display scale.
				if (resourceLoader.IsLoading() == false)
				{
					f_menuSprite.SetData("MenuPrefabs/Subs/sub_result");
					f_menuSprite.SetScale((float)Screen.width * display.GetScreenScale(), (float)Screen.height * display.GetScreenScale(), 1.0f, "base"); 

					SetPhase(PHASE_OPEN);
				}
			}
		}

		private void _Open()
		{
			if (GetPhaseTime() == 0)
			{
				Work.guaSendClearTime( Work.playData.playTime );

				SetClearTime(Work.playData.playTime);
				SetSaveCount(Work.playData.saveCount);
				// With no current save slot the global death count is shown; otherwise the
				// per-slot count is indexed by the slot's enum value.
				if (Work.playData.currentSaveSlot == SaveSlot.None)
				{
					SetDeadCount(Work.deadCount);
				}
				else
				{
					SetDeadCount(Work.playData.deadCounts[(int)Work.playData.currentSaveSlot]);
				}
				SetMessage(Data.GetText(8020));

				// Only with the game-cleared flag does the new-game button appear; otherwise the
				// title button is moved to y -124 and new-game hidden, leaving title as the only
				// way out.
				if (Work.playData.IsFlagSet(Define.FLAG_GAME_CLEARED) == true)
				{
					f_menuSprite.SetText(Data.GetText((int)Data.TextNo.ButtonNewGame), "text_newgame", "button_newgame");
					f_menuSprite.SetText(Data.GetText(8030), "text_title", "button_title");
				}
				else
				{
					f_menuSprite.SetText(Data.GetText(8030), "text_title", "button_title");			
					f_menuSprite.SetPosition(0.0f, -124.0f, 0.0f, "button_title");
					f_menuSprite.Hide("button_newgame");
				}

				// Reaching the good end also sets the persistent good-end flag before the medal
				// image is chosen.
				if (CheckGoodEndCleared() == true)
				{
					Work.playData.SetFlag(Define.FLAG_GOOD_END_CLEARED);

					f_menuSprite.SetSprite("medal_good", "medal");
				}
				else
				{
					f_menuSprite.SetSprite("medal_bad", "medal");
				}



                f_menuSprite.Show();

				Work.transition.FadeIn(10);
			}
			else
			{
				// Buttons stay disabled until the fade-in stops playing.
				if (Work.transition.IsPlaying() == false)
				{
					SetPhase(PHASE_VIEW);
				}
			}
		}

		private void _View()
		{
			if (GetPhaseTime() == 0)
			{
				// ボタンを有効にする。
				EnableButton();				

				if (f_channel == Sound.Effect.Channel.Error)
				{
					f_channel = sound.effect.Play(Define.SE_FINDITEMS);	
				}			
			}

			// Buttons are tested in this order and only the first decided one acts; disabling all
			// buttons stops a second press while closing or posting.
			if (f_menuSprite.GetButtonStatus("button_title") == MenuSprite.ButtonStatus.Decided)
			{
				// タイトルに戻る。
				SetExitCode(EXIT_CODE_TITLE);
				sound.effect.PlayOneShot(Define.SE_DECISION);
				DisableButton();
				SetPhase(PHASE_CLOSE);
			}
			else if (f_menuSprite.GetButtonStatus("button_newgame") == MenuSprite.ButtonStatus.Decided)
			{
				// 新たに始める。
				SetExitCode(EXIT_CODE_NEW_GAME);
				sound.effect.PlayOneShot(Define.SE_DECISION);
				DisableButton();
				SetPhase(PHASE_CLOSE);
			}
			else if (f_menuSprite.GetButtonStatus("button_facebook") == MenuSprite.ButtonStatus.Decided)
			{
				// Facebookに送信する。
				sound.effect.PlayOneShot(Define.SE_DECISION);
				f_postType = PostType.Facebook;
				DisableButton();
				SetPhase(PHASE_CAPTURE);
			}
			else if (f_menuSprite.GetButtonStatus("button_line") == MenuSprite.ButtonStatus.Decided)
			{
				// LINEに送信する。
				sound.effect.PlayOneShot(Define.SE_DECISION);
				f_postType = PostType.Line;
				DisableButton();
				SetPhase(PHASE_CAPTURE);
			}
			else if (f_menuSprite.GetButtonStatus("button_twitter") == MenuSprite.ButtonStatus.Decided)
			{
				// Twitterに送信する。
				sound.effect.PlayOneShot(Define.SE_DECISION);
				f_postType = PostType.Twitter;
				DisableButton();
				SetPhase(PHASE_CAPTURE);
			}
		}
		
		private void _Capture()	
		{
			if (GetPhaseTime() == 0)
			{
				// A capture left from an earlier post is destroyed and the success flag cleared,
				// so the new post cannot reuse the old image.
				if (f_screenCapture != null)
				{
					UnityEngine.Object.Destroy(f_screenCapture);
					f_screenCapture = null;
					f_success = false;
				}
			}
			else
			{
				if (f_screenCapture == null)
				{
					// The UI-camera capture starts one tick after cleanup and is then polled until
					// IsCaptured reports done.
					f_screenCapture = ScreenCapture.Capture(Work.cameras[Define.CAMERA_UI], 1);
				}
				else
				{
					if (f_screenCapture.IsCaptured() == true)
					{
						// Saved under the name image; _FileSave reads it back through GetFilePath.
						f_screenCapture.Save("image");
						SetPhase(PHASE_FILE_SAVE);
					}
				}
			}
		}

		private void _FileSave()
		{
			if (GetPhaseTime() == 0)
			{
				// Reads the saved capture back through a file URL so its bytes can be copied into
				// persistentDataPath.
				f_www = new WWW("file://" + f_screenCapture.GetFilePath());
			}

			if (f_www.isDone == true)
			{
				// On a load error nothing is written, and the post still goes ahead without an
				// image.
				if (f_www.error == null)
				{
					// ロード成功。画像をファイル保存する。
					f_success = true;
					System.IO.File.WriteAllBytes(Application.persistentDataPath + "/" + "image.png", f_www.bytes);
				}
					
				SetPhase(PHASE_POST);
            }
        }

		private void _Post()
		{
			// The whole post runs in a single tick; a null path means no image is attached.
			string imagePath = null;
			if (f_success == true)
			{
				// 画像の保存に成功していたら画像を添付する。
				imagePath = Application.persistentDataPath + "/" + "image.png";			
			}

			switch (f_postType)
			{
			case PostType.Facebook :
				{
					SocialConnector.PostMessage(SocialConnector.ServiceType.Facebook, string.Empty, Data.GetText((int)Data.TextNo.PostFacebookText), imagePath);
				}
				break;

			case PostType.Line :
				{
					// LINE is passed no text, only the image path.
					SocialConnector.PostMessage(SocialConnector.ServiceType.Line, null, null, imagePath);
				}
				break;

			case PostType.Twitter :
				{
					// Twitter gets the message and hashtag texts as its two text arguments.
					SocialConnector.PostMessage(SocialConnector.ServiceType.Twitter, Data.GetText((int)Data.TextNo.TwitterMessage), Data.GetText((int)Data.TextNo.TwitterHashTag), imagePath);
				}
				break;
			}
			
			// Returning to VIEW re-enables the buttons, so the player can post again or leave.
			SetPhase(PHASE_VIEW);
		}
		
		private void _Close()
		{
			if (GetPhaseTime() == 0)
			{
                // ゲームクリアフラグを立てる
                if (Work.playData.IsFlagSet(Define.FLAG_GAME_CLEARED) == true)
                {
                    // A play time at or under 108000 frames, which SetClearTime's 30-per-second
                    // conversion shows as 1:00:00, sets the fast-clear flag; it is reset to false
                    // first, so an older true cannot remain.
                    int playTime = Work.playData.playTime;
					Work.gameCleared = true;
					Work.gameClearedAtFastTime = false;
					if(108000 >= playTime)
					{	
						Work.gameClearedAtFastTime = true;
					}
                }
				else
				{
					
					// Without the game-cleared flag, the exit code set in _View is replaced, so
					// the title button leads to EXIT_CODE_TYPE_WRITER.
					SetExitCode(EXIT_CODE_TYPE_WRITER);
				}

				// 結果音を止める。
				if (sound.effect.IsPlaying(f_channel) == true)
				{
					// Stopped only if still playing, fading out over 0.5.
					sound.effect.Stop(f_channel, 0.5f, SoundObject.FadeMode.OutStop);
				}

                Work.transition.FadeOut(10);
			}
			else
			{
                // The task ends only after the fade-out completes.
                if (Work.transition.IsPlaying() == false)
                {
                    Exit();
                }
			}
		}


		protected void CreateMenuSprite()
		{
			// Guarded so repeat calls keep one sprite; it starts hidden on the UI layer at Z_SUB.
			if (f_menuSprite == null)
			{
				f_menuSprite = graphic.AddSprite (typeof(MenuSprite)) as MenuSprite;
				f_menuSprite.SetName ("Result_sprite");
				f_menuSprite.SetRenderTarget (Define.LAYER_UI);

				f_menuSprite.SetTextFilterMode(MenuSprite.TextFilterMode.Point);

				f_menuSprite.SetPosition(0.0f, 0.0f, Define.Z_SUB);
				f_menuSprite.Hide();
			}
		}

		private void SetClearTime(int frameTime)
		{
			if (frameTime > Define.PLAY_TIME_MAX)
			{
				frameTime = Define.PLAY_TIME_MAX;
			}

			// Frames become seconds at 30 per second after clamping; for example 111690 frames
			// give 3723 s, shown as 1 h, 2 m and 3 s.
			int seconds = frameTime / 30;

			int hours = seconds / 3600;
			int minutes = (seconds / 60) % 60;
			seconds %= 60;

			f_menuSprite.SetNumberValue(hours, MenuSprite.AlignmentType.Right, true, "number_00_2", "play_time_h");
			f_menuSprite.SetNumberValue(minutes, MenuSprite.AlignmentType.Right, true, "number_00_2", "play_time_m");
			f_menuSprite.SetNumberValue(seconds, MenuSprite.AlignmentType.Right, true, "number_00_3", "play_time_s");
		}

		private void SetSaveCount(int count)
		{
			// Counts above SAVE_COUNT_MAX are shown as the maximum.
			if (count > Define.SAVE_COUNT_MAX)
			{
				count = Define.SAVE_COUNT_MAX;
			}

			f_menuSprite.SetNumberVolume(count, "number_00_2", "save_count");
		}

		private void SetDeadCount(int count)
		{
			// Counts above DEAD_COUNT_MAX are shown as the maximum.
			if (count > Define.DEAD_COUNT_MAX)
			{
				count = Define.DEAD_COUNT_MAX;
			}

			f_menuSprite.SetNumberVolume(count, "number_00_2", "dead_count");
		}

		private void SetMessage(string message)
		{
			f_menuSprite.SetText(message, "text_message");
		}

		/// <summary>
		/// Builds digits right to left from Numbers, then left-pads with the zero glyph up to
		/// numDigits; -1 means no padding. For example 7 with 3 digits gives ００７, and 0 gives one
		/// zero glyph because the loop always runs once.
		/// </summary>
		private string NumberToString(int number, int numDigits = -1)
		{
			string ret = string.Empty;
			int numLoops = 0;

			while(true)
			{
				ret = Numbers[number % 10] + ret;

				numLoops++;

				if (number < 10)
				{
					break;
				}

				number /= 10;
			}

			if (numDigits != -1)
			{
				for(int i = numLoops; i < numDigits; i++)
				{
					ret = Numbers[0] + ret;
				}
			}

			return ret;
		}

		private void EnableButton()
		{
			f_menuSprite.EnableButtonAll();
		}

		private void DisableButton()
		{
			f_menuSprite.DisableButtonAll();
		}

		private bool CheckGoodEndCleared()
		{
			bool result = true;

			for(int i = 0, num = AliveFlagNos.Length; i < num; i++)
			{
				// Every flag is checked with no early exit; any unset one makes the result false,
				// and an empty list would give true.
				if (Work.playData.IsFlagSet(Data.GetFlagInfoByDefine(AliveFlagNos[i]).no) == false)
				{
					result = false;
				}
			}

			return result;
		}
	}
}
