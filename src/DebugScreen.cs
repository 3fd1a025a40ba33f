/*
 * Builds a text overlay of game-state values and shows it on a menu sprite. OnAwake creates and
 * hides the sprite once, and every OnUpdate rebuilds its text from the shared Work state and the
 * joypad. Show makes it visible only when the player's debug-screen flag is set, while Hide always
 * hides it. The text is rewritten even while the sprite is hidden.
 */
using UnityEngine;

namespace Evlelia
{
	public class DebugScreen : Task
	{
		public enum Mode
		{
			Normal,
			Short,

			Num,
		}

		/// <summary>
		/// Not assigned in this class, so it keeps its default, Normal.
		/// </summary>
		Mode						f_mode;
		MenuSprite					f_sprite;

		public DebugScreen()
		{
		}

		public override void OnAwake()
		{
			Task task = null;

			SetName("DebugScreen");
			SetPauseGroup(PauseGroup.I, false);

			// 初回のみ
			if (f_sprite == null)
			{
				// Guarded by the null check, so repeated OnAwake calls never add a second sprite.
				f_sprite = graphic.AddMenuSprite(typeof(MenuSprite), task);
				f_sprite.SetRenderTarget(MenuSprite.Renderer.Overlap3, true);
				f_sprite.SetName("DebugScreen_sprite");
				f_sprite.SetData("MenuPrefabs/Systems/debug_screen");
				f_sprite.SetTextFilterMode(MenuSprite.TextFilterMode.Point);
				f_sprite.SetTextAlignment(MenuSprite.AlignmentType.Left);
				f_sprite.SetPosition(-80, 116, Define.Z_DEBUG_SCREEN);
				f_sprite.Hide();
			}
		}

		public override void OnStart()
		{
		}

		public override void OnUpdate()
		{
			CreateText();
		}

		void CreateText()
		{
			string text = string.Empty;
			
			// マップサイズ
			Size size = new Size(1, 1);
			if (Work.stage != null)
			{
				size = Work.stage.GetMapSize(Stage.Layer.FloorAndWall);
			}

			// マップチップNo
			int mapChipNo = Work.playData.currentMapChipNo;
			// Converts the row-major chip index to a grid position, e.g. width 20 and chip 45 give
			// x 5, y 2.
			int mapChipNoX = (mapChipNo % size.w);
			int mapChipNoY = (mapChipNo / size.w);

			// プレイ時間
			int playTime = (Work.playData.playTime / 30);
			// Prefixing "00" and keeping the last two characters pads to two digits, e.g. 7 gives
			// "007" and then "07".
			string playTimeH = "00" + ((playTime / (60*60)) % 60);
			string playTimeM = "00" + ((playTime / (    60)) % 60);
			string playTimeS = "00" + ((playTime	   ) % 60);

			// イベント強制プレイの残り時間
			int restTime = Work.playData.eventRestTime / 30;
			// A negative value would make the padded fields read like "-5", so it is clamped to
			// zero.
			if (restTime < 0)
			{
				restTime = 0;
			}
			string restTimeH = "00" + ((restTime / (60*60)) % 60);
			string restTimeM = "00" + ((restTime / (    60)) % 60);
			string restTimeS = "00" + ((restTime	   ) % 60);

			int scriptID = 0;
			if ((Work.rpgScriptPlayer != null) && Work.rpgScriptPlayer.IsPlaying())
			{
				scriptID = Work.rpgScriptPlayer.GetScriptID();
			}

			switch (f_mode)
			{
			case Mode.Normal:
				// 現在使用中のスロットの死亡回数
				int deadCount = 0;
				// With no save slot there is no array entry to read, so the count stays 0.
				if (Work.playData.currentSaveSlot != SaveSlot.None)
				{
					deadCount = Work.playData.deadCounts[(int)Work.playData.currentSaveSlot];
				}
				text =  "curMapID " + Work.playData.currentMapID + " (from " + Work.playData.lastMapID + ")" +
						"\ncurMapChipNo " + mapChipNo + "(x:" + mapChipNoX + " y:" + mapChipNoY + ")" + 
						"\nscriptID " + scriptID +
						"\nplayTime " + playTimeH.Substring(playTimeH.Length-2, 2) + ":" + playTimeM.Substring(playTimeM.Length-2, 2) + ":" + playTimeS.Substring(playTimeS.Length-2, 2) + 
						"\nrestTime " + restTimeH.Substring(restTimeH.Length-2, 2) + ":" + restTimeM.Substring(restTimeM.Length-2, 2) + ":" + restTimeS.Substring(restTimeS.Length-2, 2) + 
						"\ndeadCount " + deadCount +
						"\nmovieTime " + Work.playData.movieAdsDisableTime+
						"\npresskey " + GetInputKeyName() +
						"\nmessage " + Work.debugMessage;
  				break;

			// Leaves the text empty, which clears the sprite text.
			case Mode.Short:
  				break;
			}

			f_sprite.SetText(text, "text_1", null);
		}

		public void Show()
		{
			// ユーザのフラグで切り替え
			if (Work.playData.IsFlagSet(Define.FLAG_DEBUG_SCREEN_SHOWN))
			{
				f_sprite.Show();
			}
		}

		public void Hide()
		{
			f_sprite.Hide();
		}

		/// <summary>
		/// Reports only the first pressed button in this fixed order, or an empty string when none
		/// is pressed.
		/// </summary>
		private string GetInputKeyName()
		{
			if (input.joypad.IsButtonPress(Joypad.Button.Left))
			{
				return "←";
			}
			if (input.joypad.IsButtonPress(Joypad.Button.Right))
			{
				return "→";
			}
			if (input.joypad.IsButtonPress(Joypad.Button.Up))
			{
				return "↑";
			}
			if (input.joypad.IsButtonPress(Joypad.Button.Down))
			{
				return "↓";
			}
			if (input.joypad.IsButtonPress(Joypad.Button.A))
			{
				return "A";
			}
			if (input.joypad.IsButtonPress(Joypad.Button.B))
			{
				return "B";
			}
			if (input.joypad.IsButtonPress(Joypad.Button.X))
			{
				return "X";
			}
			if (input.joypad.IsButtonPress(Joypad.Button.Y))
			{
				return "Y";
			}
			if (input.joypad.IsButtonPress(Joypad.Button.L))
			{
				return "L";
			}
			if (input.joypad.IsButtonPress(Joypad.Button.R))
			{
				return "R";
			}
			if (input.joypad.IsButtonPress(Joypad.Button.Start))
			{
				return "Start";
			}
			else if (input.joypad.IsButtonPress(Joypad.Button.Select))
			{
				return "Select";
			}
			return string.Empty;
		}
	}
}
