/*
 * Runs the header bar at the top of the screen. Each update dispatches on the phase number to the
 * idle menu loop, the broadcast menu, or one of two confirmation dialogs, and keeps the clock,
 * battery icon and banner on the one MenuSprite current. Button presses go through f_functions,
 * which maps each Button slot to a Function and is refreshed by ChangeFunction on every idle tick.
 * The dialog phases snapshot and pause task groups with SetPause and end with ResetPause.
 * Broadcast events from NicoNico.SharedInstance set Work.niconicoBroadcasting, and UpdateBanner
 * reads that flag to decide whether ads and the watch button are visible.
 */
using System;
using UnityEngine;

namespace Evlelia {
	public class Header : Task {
		public enum Mode {
			Main,
			Sub,
			Num
		}

		/// <summary>
		/// Indexes BannerNames; Num is the bound at which the banner button's cycling wraps back to
		/// Default.
		/// </summary>
		public enum BannerType {
			Default,
			AD,
			Num
		}

		/// <summary>
		/// Row index into both WatchNumberNames and BatteryStatusNames, so the chosen watch style
		/// also picks the battery icon set; Num bounds the cycle in _MenuSelect.
		/// </summary>
		public enum WatchType {
			Default,
			A,
			B,
			C,
			Num
		}

		/// <summary>
		/// Order must match FunctionNames, which ChangeFunction indexes by this value to set a
		/// button label; None maps to the empty label.
		/// </summary>
		private enum Function {
			None,
			BannerTypeChange,
			WatchTypeChange,
			RunSpeedChange,
			Save,
			DebugMenuCall,
			ScriptSkip,
			NicoNico,
			Num
		};

		/// <summary>
		/// Column index into BatteryStatusNames; UpdateBatteryStatus maps the device status and
		/// charge level onto these values.
		/// </summary>
		private enum BatteryStatus {
			Charging,
			Full,
			Level_4,
			Level_3,
			Level_2,
			Level_1,
			Level_0,
			Num
		}

		private static string[] FunctionNames = new string[] {
			"",			// None,
			"BANNER",	// BannerTypeChange
			"WATCH",		// WatchTypeChange
			"x1",		// RunSpeedChange
			"SAVE",		// Save
			"DEBUG",		// DebugMenuCall
			"SKIP",		// ScriptSkip
			"NICONICO"	// NicoNico
		};

		/// <summary>
		/// Both this array and TextNames are indexed by the Button enum, so their order must stay
		/// Banner, A, B, C, Watch, NicoNico.
		/// </summary>
		private static string[] ButtonNames = new string[] {
			"button_banner",
			"button_1",
			"button_2",
			"button_3",
			"button_watch",
			"button_niconico"
		};

		private static string[] TextNames = new string[] {
			"text_banner",
			"text_1",
			"text_2",
			"text_3",
			"text_watch",
			"text_niconico"
		};

		/// <summary>
		/// Indexed as [watch type, glyph], where columns 0 to 9 are digits and column 10 is the
		/// colon, so UpdateWatch can index with a digit value directly; every entry in the Default
		/// row is an empty sprite.
		/// </summary>
		private static string[,] WatchNumberNames = new string[,] {
			{	// Default
				"watch_empty",		// 0
				"watch_empty",		// 1
				"watch_empty",		// 2
				"watch_empty",		// 3
				"watch_empty",		// 4
				"watch_empty",		// 5
				"watch_empty",		// 6
				"watch_empty",		// 7
				"watch_empty",		// 8
				"watch_empty",		// 9
				"watch_empty"		// COLON
			},
			{	// A
				"watch_type1_num_0",		// 0
				"watch_type1_num_1",		// 1
				"watch_type1_num_2",		// 2
				"watch_type1_num_3",		// 3
				"watch_type1_num_4",		// 4
				"watch_type1_num_5",		// 5
				"watch_type1_num_6",		// 6
				"watch_type1_num_7",		// 7
				"watch_type1_num_8",		// 8
				"watch_type1_num_9",		// 9
				"watch_type1_num_colon"	// COLON
			},
			{	// B
				"watch_type2_num_0",		// 0
				"watch_type2_num_1",		// 1
				"watch_type2_num_2",		// 2
				"watch_type2_num_3",		// 3
				"watch_type2_num_4",		// 4
				"watch_type2_num_5",		// 5
				"watch_type2_num_6",		// 6
				"watch_type2_num_7",		// 7
				"watch_type2_num_8",		// 8
				"watch_type2_num_9",		// 9
				"watch_type2_num_colon"	// COLON
			},
			{	// C
				"watch_type3_num_0",		// 0
				"watch_type3_num_1",		// 1
				"watch_type3_num_2",		// 2
				"watch_type3_num_3",		// 3
				"watch_type3_num_4",		// 4
				"watch_type3_num_5",		// 5
				"watch_type3_num_6",		// 6
				"watch_type3_num_7",		// 7
				"watch_type3_num_8",		// 8
				"watch_type3_num_9",		// 9
				"watch_type3_num_colon"	// COLON
			},
		};

		/// <summary>
		/// Indexed as [watch type, battery status], with columns in BatteryStatus enum order; the
		/// Default row is all empty sprites.
		/// </summary>
		private static string[,] BatteryStatusNames = new string[,] {
			{	// Default
				"battery_empty",		// Charging
				"battery_empty",	// Full
				"battery_empty",	// Level_4
				"battery_empty",	// Level_3
				"battery_empty",	// Level_2
				"battery_empty",	// Level_1
				"battery_empty"		// Level_0
			},
			{	// A
				"battery_type1_0",		// Charging
				"battery_type1_1",	// Full
				"battery_type1_2",	// Level_4
				"battery_type1_3",	// Level_3
				"battery_type1_4",	// Level_2
				"battery_type1_5",	// Level_1
				"battery_type1_6"	// Level_0
			},
			{	// B
				"battery_type2_0",		// Charging
				"battery_type2_1",	// Full
				"battery_type2_2",	// Level_4
				"battery_type2_3",	// Level_3
				"battery_type2_4",	// Level_2
				"battery_type2_5",	// Level_1
				"battery_type2_6"	// Level_0
			},
			{	// C
				"battery_type3_0",		// Charging
				"battery_type3_1",	// Full
				"battery_type3_2",	// Level_4
				"battery_type3_3",	// Level_3
				"battery_type3_4",	// Level_2
				"battery_type3_5",	// Level_1
				"battery_type3_6"	// Level_0
			}
		};

		private static string[] RunSpeedNames = new string[] {
			"x1",
			"x2",
			"x3",
			"x4"
		};

		private static string[] BannerNames = new string[] {
			"banner_empty",
			"banner_ad"
		};

		/// <summary>
		/// None is -1 so that Banner starts at 0 and lines up with ButtonNames, TextNames and
		/// f_functions; Num (6) sizes those arrays.
		/// </summary>
		private enum Button {
			None = -1,
			Banner,
			A,
			B,
			C,
			Watch,
			NicoNico,
			Num
		};

		/// <summary>
		/// Phase numbers dispatched by OnUpdate; the handlers treat phase time 0 as the first tick
		/// of a phase and do their one-time setup there.
		/// </summary>
		private const int PHASE_MENU_SELECT = 0;
		private const int PHASE_NICONICO_MENU = 1;
		private const int PHASE_AD_HIDE_CONFIRM = 2;
		private const int PHASE_QUIT_CONFIRM = 3;

		private MenuSprite f_sprite = null;
		private Header.Mode f_mode = Header.Mode.Main;
		/// <summary>
		/// Current action for each button; OnStart seeds it, and _MenuSelect refreshes the A, B, C
		/// and NicoNico slots every tick.
		/// </summary>
		private Header.Function[] f_functions = new Header.Function[(int)Button.Num];
		private bool f_niconicoOpened = false;
		private bool f_niconicoPaused = false;
		/// <summary>
		/// Pause state of each group as recorded by the last SetPause, read back by ResetPause.
		/// </summary>
		private bool[] f_paused = new bool[(int)Task.PauseGroup.Num];
		/// <summary>
		/// Set by UpdateBanner; while it is false, _MenuSelect calls UpdateBanner on every tick.
		/// </summary>
		private bool f_bannerUpdated = false;
		/// <summary>
		/// Button positions as laid out in the prefab, captured before CreateSprite pushes the
		/// watch and broadcast buttons to the right.
		/// </summary>
		private Vector3[] f_buttonPositions = new Vector3[(int)Button.Num];

		public Header() {
		}

		/// <summary>
		/// Builds the sprite, then hooks broadcast events only when NicoNico.SharedInstance exists.
		/// OnResume and _NicoNicoMenu use that instance without a null check; they run only while
		/// Work.niconicoBroadcasting is set, and these events set that flag.
		/// </summary>
		public override void OnAwake() {
			// called only once.
			base.OnAwake ();
			SetName("Header");
			SetPauseGroup(Task.PauseGroup.X);
			CreateSprite();
			if (NicoNico.SharedInstance != null) {
				NicoNico.SharedInstance.WillOpenChildView += OnWillOpenChildView;
				NicoNico.SharedInstance.ClosedChildView += OnClosedChildView;
				NicoNico.SharedInstance.ReadyForPublishing += OnReadyForPublishing;
				NicoNico.SharedInstance.StartedPublishing += OnStartedPublishing;
				NicoNico.SharedInstance.StoppedPublishing += OnStoppedPublishing;
				NicoNico.SharedInstance.PausedPublishing += OnPausedPublishing;
				if (NicoNico.SharedInstance.Camera != null) {
					NicoNico.SharedInstance.Camera.PreviewWidth = 100.0f;
					NicoNico.SharedInstance.Camera.PreviewHeight = 100.0f;
				}
			}
		}

		/// <summary>
		/// Seeds the button functions, then draws the clock and battery once before the first
		/// update.
		/// </summary>
		public override void OnStart() {
			 f_functions[(int)Button.Banner] = Function.BannerTypeChange;
			 f_functions[(int)Button.Watch] = Function.WatchTypeChange;
			 f_functions[(int)Button.A] = Function.RunSpeedChange;
			 f_functions[(int)Button.B] = Function.Save;
			 f_functions[(int)Button.C] = Function.DebugMenuCall;
			 f_functions[(int)Button.NicoNico] = Function.NicoNico;
			UpdateWatch();
			UpdateBatteryStatus();
		}

		public override void OnUpdate() {
			switch(GetPhase()) {
			case PHASE_MENU_SELECT:
				_MenuSelect();
				break;
			case PHASE_NICONICO_MENU:
				_NicoNicoMenu();
				break;
			case PHASE_AD_HIDE_CONFIRM:
				_AdHideConfirm();
				break;
			case PHASE_QUIT_CONFIRM:
				_QuitConfirm();
				break;
			}
		}

		/// <summary>
		/// Records that a broadcast was live at suspend time so that OnResume can restart
		/// publishing.
		/// </summary>
		public override void OnSuspend() {
			if (Work.niconicoBroadcasting) {
				f_niconicoPaused = true;
			}
		}

		/// <summary>
		/// f_niconicoPaused is also set by OnPausedPublishing, so a publisher-side pause is
		/// restarted here too; OnStartedPublishing clears the flag.
		/// </summary>
		public override void OnResume() {
			if (Work.niconicoBroadcasting && f_niconicoPaused) {
				NicoNico.SharedInstance.Publisher.StartPublishing();
			}
		}


		protected override void OnBackKey() {
			// Acts only while no finger is on the screen.
			TouchPanel.TouchStatus tstat = input.touchPanel.GetTouchStatus(0);
			if (tstat != TouchPanel.TouchStatus.None) {
				return;
			}
			if (Work.webView != null) {
				// ウェブページ表示中は何もしない
				return;
			}
			// Setting PHASE_QUIT_CONFIRM replaces whatever phase is running, and _QuitConfirm
			// builds its dialog on its first tick.
			if (Work.title != null || Work.game != null) {
				if (!Work.niconicoBroadcasting) {
					// 終了確認。中継中は終了させない。
					SetPhase (PHASE_QUIT_CONFIRM, false);
				}
			}
		}

		/// <summary>
		/// Runs every tick while idle: it refreshes the action each button carries, then acts on at
		/// most one decided button, checked in the order Banner, A, B, C, Watch, NicoNico.
		/// </summary>
		private void _MenuSelect() {
			// Buttons are re-enabled on the first tick of this phase because both dialog phases
			// disable them.
			if (GetPhaseTime() == 0) {
				f_sprite.EnableButton();
			}

			if (!f_bannerUpdated) {
				UpdateBanner();
			}

			// button function.
			Function decidedFunction = Function.None;
			if (Work.game != null) {
				 ChangeFunction(Button.A, Function.RunSpeedChange);
			} else {
				 ChangeFunction(Button.A, Function.None);
			}
			if (Work.game != null && Work.rpgScriptPlayer != null && Work.rpgScriptPlayer.IsPlaying() && !Work.game.IsPlayerMove() && !Work.transition.IsPlaying()) {
				 ChangeFunction(Button.B, Function.ScriptSkip);
			} else  if (Work.game != null && Work.game.IsPlayerMove() && Work.typeWriter == null && !Work.transition.IsPlaying()) {
				 ChangeFunction(Button.B, Function.Save);
			} else  {
				 ChangeFunction(Button.B, Function.None);
			}
			// When the player can move and no transition is playing, a hidden header is shown
			// again; Show also re-runs UpdateBanner.
			if (Work.game != null && Work.game.IsPlayerMove() && !Work.transition.IsPlaying()) {
				if (!f_sprite.IsShown()) {
					Show ();
				}
				 ChangeFunction(Button.C, Function.DebugMenuCall);
			} else {
				 ChangeFunction(Button.C, Function.None);
			}
			// The broadcast button gets an action only while a broadcast is live; with
			// Function.None, ChangeFunction disables and hides it.
			if (Work.niconicoBroadcasting) {
				// PLUGIN: NICONICO
				ChangeFunction(Button.NicoNico, Function.NicoNico);
			} else {
				ChangeFunction(Button.NicoNico, Function.None);
			}

			// Judge button select event.
			if (IsButtonDecided(Button.Banner)) {
				decidedFunction = f_functions[(int)Button.Banner];
			} else if (IsButtonDecided(Button.A)) {
				decidedFunction = f_functions[(int)Button.A];
			} else if (IsButtonDecided(Button.B)) {
				decidedFunction = f_functions[(int)Button.B];
			} else if (IsButtonDecided(Button.C)) {
				decidedFunction = f_functions[(int)Button.C];
			} else if (IsButtonDecided(Button.Watch)) {
				decidedFunction = f_functions[(int)Button.Watch];
			} else if (IsButtonDecided(Button.NicoNico)) {
				decidedFunction = f_functions[(int)Button.NicoNico];
			}

			switch(decidedFunction) {
			case Function.BannerTypeChange:
				// Cycling requires purchase flag 25 and no live broadcast; otherwise the press is
				// ignored and no sound plays.
				if (Work.playData.shopItemPurchaseds[25] && !Work.niconicoBroadcasting) {
					sound.effect.Play(Define.SE_SELECTION);
					// Wraps past the last type: with two banner types, AD (1) becomes 1+1=2, which
					// is >= 2, so it goes back to Default (0).
					int typeNum = (int)BannerType.Num;
					int type = (int)Work.playData.bannerType;
					if (++type >= typeNum) {
						type = 0;
					}
					Work.playData.bannerType = (BannerType)type;
					UpdateBanner();
				}
				break;
			case Function.WatchTypeChange:
				if (Work.playData.shopItemPurchaseds[25] && !Work.niconicoBroadcasting) {
					sound.effect.Play(Define.SE_FIT);
					// Same wrap as the banner: C (3) becomes 4, equal to Num, so it returns to
					// Default. The battery is redrawn too because its icon set follows the watch
					// type.
					int typeNum = (int)WatchType.Num;
					int type = (int)Work.playData.watchType;
					if (++type >= typeNum) {
						type = 0;
					}
					Work.playData.watchType = (WatchType)type;
					UpdateWatch();
					UpdateBatteryStatus();
				}
				break;
			case Function.NicoNico:
				sound.effect.Play(Define.SE_CANCEL);
				SetPhase(PHASE_NICONICO_MENU);
				break;
			}

			// The clock and battery icon are redrawn every 30 ticks of phase time, including tick
			// 0.
			if (GetPhaseTime() % 30 == 0) {
				UpdateWatch();
				UpdateBatteryStatus();
			}
		}

		/// <summary>
		/// Records each group's current pause state, then pauses groups A to H so that ResetPause
		/// can restore the earlier state. X, the group this header and its dialogs are set to, is
		/// left as it is.
		/// </summary>
		private void SetPause() {
			for (int gi = 0; gi < (int)Task.PauseGroup.Num; gi++) {
				f_paused[gi] = Task.CheckPause((Task.PauseGroup)gi);
			}
			Task.Pause(Task.PauseGroup.A, true);
			Task.Pause(Task.PauseGroup.B, true);
			Task.Pause(Task.PauseGroup.C, true);
			Task.Pause(Task.PauseGroup.D, true);
			Task.Pause(Task.PauseGroup.E, true);
			Task.Pause(Task.PauseGroup.F, true);
			Task.Pause(Task.PauseGroup.G, true);
			Task.Pause(Task.PauseGroup.H, true);
		}

		/// <summary>
		/// Must follow SetPause. It unpauses each group whose recorded entry is false, so groups
		/// that were already paused before SetPause stay paused.
		/// </summary>
		private void ResetPause() {
			for (int gi = 0; gi < (int)Task.PauseGroup.Num; gi++) {
				if (!f_paused[gi]) {
					Task.Pause((Task.PauseGroup)gi, false);
				}
			}
		}

		/// <summary>
		/// On tick 0 it pauses the game and opens the publish menu; on any later tick it restores
		/// the pause state and returns to PHASE_MENU_SELECT.
		/// </summary>
		private void _NicoNicoMenu() {
			if (GetPhaseTime() == 0) {
				SetPause();
				f_niconicoOpened = true;
				NicoNico.SharedInstance.ShowPublishMenu();
			} else {
				// ポーズ中に画面遷移してしまって、ヘッダータスクはポーズを解いていない状態になっていたら、
				// 画面遷移後にポーズを解いてしまう。防止策。
				ResetPause();
				SetPhase(PHASE_MENU_SELECT);
			}
		}

		/// <summary>
		/// Works on the shared Work.yesNoDialog slot in two stages. The first tick with an empty
		/// slot creates and opens the dialog; later ticks wait for a decision, close the dialog,
		/// and apply the choice once it reports closed.
		/// </summary>
		private void _AdHideConfirm() {
			if (Work.yesNoDialog == null) {
				sound.effect.Play(Define.SE_CANCEL);
				f_sprite.DisableButton();
				// ポーズ
				SetPause();
				Work.yesNoDialog = AddTask(typeof(YesNoDialog)) as YesNoDialog;
				Work.yesNoDialog.SetPauseGroup(Task.PauseGroup.X);
				Work.yesNoDialog.SetMessage("- デバッグ用 -\nバナー広告の表示切替");
				Work.yesNoDialog.SetMenuLabel(Dialog.Menu.Yes, "表示する");
				Work.yesNoDialog.SetMenuLabel(Dialog.Menu.No, "表示しない");
				Work.yesNoDialog.Open(10);
			} else {
				// A decided menu first triggers Close, and the choice is applied only on a later
				// tick, once IsClosed reports true.
				if (Work.yesNoDialog.IsMenuDecided()) {
					if (Work.yesNoDialog.IsOpened()) {
						Work.yesNoDialog.Close();
					} else if (Work.yesNoDialog.IsClosed()) {
						switch(Work.yesNoDialog.GetSelectedMenu()) {
						case Dialog.Menu.Yes:
							// UpdateBanner reads Work.adShown later, so the choice carries over to
							// future banner refreshes.
							Work.adfurikun.ShowBanner();
							Work.adShown = true;
							break;
						case Dialog.Menu.No:
							Work.adfurikun.HideBanner();
							Work.adShown = false;
							break;
						}
						// Clearing the slot makes the next entry into this phase build a fresh
						// dialog.
						Work.yesNoDialog.Exit();
						Work.yesNoDialog = null;
						// ポーズ解除
						ResetPause();
						SetPhase(PHASE_MENU_SELECT);
					}
				}
			}
		}

		/// <summary>
		/// Follows the same create, wait, close and act sequence as _AdHideConfirm, using
		/// Work.quitConfirmDialog.
		/// </summary>
		private void _QuitConfirm() {
			if (Work.quitConfirmDialog == null) {
				sound.effect.Play(Define.SE_CANCEL);
				f_sprite.DisableButton();
				// ポーズ
				SetPause();
				Work.quitConfirmDialog = AddTask(typeof(QuitConfirmDialog)) as QuitConfirmDialog;
				Work.quitConfirmDialog.SetPauseGroup(Task.PauseGroup.X);
				Work.quitConfirmDialog.Open(15);
			} else {
				if (Work.quitConfirmDialog.IsMenuDecided()) {
					if (Work.quitConfirmDialog.IsOpened()) {
						Work.quitConfirmDialog.Close();
					} else if (Work.quitConfirmDialog.IsClosed()) {
						switch(Work.quitConfirmDialog.GetSelectedMenu()) {
						case Dialog.Menu.Yes:
							// The quit is requested first; the pause restore and dialog cleanup
							// below still run on this tick.
							Device.QuitApplication();
							break;
						case Dialog.Menu.No:
							break;
						}
						// ポーズ解除
						ResetPause();
						SetPhase(PHASE_MENU_SELECT);
						Work.quitConfirmDialog.Exit();
						Work.quitConfirmDialog = null;
					}
				}
			}
		}

		/// <summary>
		/// With purchase flag 25 set, the banner shows the chosen bannerType, the watch button
		/// stays visible unless a broadcast is live, and the ad banner is hidden. Without the flag,
		/// the banner sprite is forced to AD and the watch button is hidden. The ad is then shown
		/// only if the header is visible, Work.adShown is true and no broadcast is live.
		/// </summary>
		public void UpdateBanner() {
			if (Work.playData.shopItemPurchaseds[25]) {
				// ウォッチ
				f_sprite.SetSprite(BannerNames[(int)Work.playData.bannerType], "1", "button_banner");
				if (Work.niconicoBroadcasting) {
					f_sprite.Hide(ButtonNames[(int)Button.Watch]);
				} else {
					f_sprite.Show(ButtonNames[(int)Button.Watch]);
				}
				Work.adfurikun.HideBanner();
			} else {
				f_sprite.SetSprite(BannerNames[(int)BannerType.AD], "1", "button_banner");
				f_sprite.Hide(ButtonNames[(int)Button.Watch]);
				if (f_sprite.IsShown() && Work.adShown && !Work.niconicoBroadcasting) {
					Work.adfurikun.ShowBanner();
				} else {
					Work.adfurikun.HideBanner();
				}
			}
			// Marks the banner as drawn so that _MenuSelect stops calling this method every tick.
			f_bannerUpdated = true;
		}

		/// <summary>
		/// Splits local time into digit columns; for example, 09:45 gives h/10=0, h%10=9, m/10=4
		/// and m%10=5, and column 10 supplies the colon.
		/// </summary>
		private void UpdateWatch() {
			System.DateTime dt = System.DateTime.Now;
			int h = dt.Hour;
			int m = dt.Minute;
			int watchType = (int)Work.playData.watchType;
			f_sprite.SetSprite(WatchNumberNames[watchType, h / 10], "h_10");
			f_sprite.SetSprite(WatchNumberNames[watchType, h % 10], "h_01");
			f_sprite.SetSprite(WatchNumberNames[watchType, 10], "colon");
			f_sprite.SetSprite(WatchNumberNames[watchType, m / 10], "m_10");
			f_sprite.SetSprite(WatchNumberNames[watchType, m % 10], "m_01");
		}

		/// <summary>
		/// Charging and Full come straight from the device. Otherwise the level picks the icon: 90
		/// and up is Full, 70 is Level_4, 50 is Level_3, 30 is Level_2, 10 is Level_1, and below 10
		/// is Level_0. For example, a level of 55 maps to Level_3.
		/// </summary>
		private void UpdateBatteryStatus() {
			Device.BatteryStatus batteryStatus = Device.GetBatteryStatus();
			Header.BatteryStatus headerBatteryStatus = Header.BatteryStatus.Charging;
			if (batteryStatus == Device.BatteryStatus.Charging) {
				headerBatteryStatus = Header.BatteryStatus.Charging;
			} else if (batteryStatus == Device.BatteryStatus.Full) {
				headerBatteryStatus = Header.BatteryStatus.Full;
			} else {
				int level = Device.GetBatteryLevel();
				if (level >= 90) {
					headerBatteryStatus = Header.BatteryStatus.Full;
				} else if (level >= 70) {
					headerBatteryStatus = Header.BatteryStatus.Level_4;
				} else if (level >= 50) {
					headerBatteryStatus = Header.BatteryStatus.Level_3;
				} else if (level >= 30) {
					headerBatteryStatus = Header.BatteryStatus.Level_2;
				} else if (level >= 10) {
					headerBatteryStatus = Header.BatteryStatus.Level_1;
				} else {
					headerBatteryStatus = Header.BatteryStatus.Level_0;
				}
			}
			int watchType = (int)Work.playData.watchType;
			f_sprite.SetSprite(BatteryStatusNames[watchType, (int)headerBatteryStatus], "battery");
		}

		/// <summary>
		/// Builds the sprite only once; a call while f_sprite already exists does nothing.
		/// </summary>
		private void CreateSprite() {
			if (f_sprite == null) {
				f_sprite = graphic.AddSprite(typeof(MenuSprite)) as MenuSprite;
				f_sprite.SetName("Header_sprite");
				f_sprite.SetRenderTarget((int)Graphic.RenderTarget.Header);
				f_sprite.SetData("MenuPrefabs/Systems/header");
				f_sprite.SetTextFilterMode(MenuSprite.TextFilterMode.Point);
				f_sprite.SetPosition(0.0f, 468.0f, Define.Z_HEADER);
				for (int ei = 0; ei < f_buttonPositions.Length; ei++) {
					f_buttonPositions[ei] = f_sprite.GetPosition(ButtonNames[ei]);
				}
				// The offset is half of screen width times scale times 4; for example, width 640
				// at scale 1 gives 2560, so each button moves 1280 to the right.
				float hideMargin = (float)UnityEngine.Screen.width * display.GetScreenScale() * 4.0f;
				Vector3 pos = f_sprite.GetPosition(ButtonNames[(int)Button.Watch]);
				f_sprite.SetPosition(pos.x + hideMargin / 2.0f, pos.y, pos.z, ButtonNames[(int)Button.Watch]);
				pos = f_sprite.GetPosition(ButtonNames[(int)Button.NicoNico]);
				f_sprite.SetPosition(pos.x + hideMargin / 2.0f, pos.y, pos.z, ButtonNames[(int)Button.NicoNico]);

				// Both moved buttons start hidden and the A, B and C labels start empty, until
				// UpdateBanner or ChangeFunction changes them.
				f_sprite.Hide(ButtonNames[(int)Button.NicoNico]);
				f_sprite.Hide(ButtonNames[(int)Button.Watch]);
				f_sprite.SetText(string.Empty, TextNames[(int)Button.A]);
				f_sprite.SetText(string.Empty, TextNames[(int)Button.B]);
				f_sprite.SetText(string.Empty, TextNames[(int)Button.C]);
			}
		}

		/// <summary>
		/// Removes the sprite and nulls the field so that CreateSprite can build it again.
		/// </summary>
		private void DeleteSprite() {
			if (f_sprite != null) {
				graphic.RemoveSprite(f_sprite);
				f_sprite = null;
			}
		}

		/// <summary>
		/// Show and Hide both re-run UpdateBanner because whether the ad appears depends on whether
		/// the header sprite is shown.
		/// </summary>
		public void Show() {
			f_sprite.Show();
			UpdateBanner();
		}

		public void Hide() {
			f_sprite.Hide();
			UpdateBanner();
		}

		private bool IsButtonDecided(Button button) {
			return f_sprite.GetButtonStatus(ButtonNames[(int)button]) == MenuSprite.ButtonStatus.Decided;
		}

		/// <summary>
		/// A, B and C are forced to Function.None whatever the caller passes, so their labels are
		/// emptied and the buttons are disabled and hidden. Changes apply only when the function
		/// differs: after OnStart seeds A with RunSpeedChange, the first call switches it to None
		/// and hides it, and later calls do nothing.
		/// </summary>
		private void ChangeFunction(Button button, Function function) {
			if (button == Button.A || button == Button.B || button == Button.C) {
				function = Function.None;
			}
			if (f_functions[(int)button] != function) {
				f_functions[(int)button] = function;
				f_sprite.SetText(FunctionNames[(int)function], TextNames[(int)button]);
				if (function == Function.None) {
					f_sprite.DisableButton(ButtonNames[(int)button]);
					f_sprite.Hide(ButtonNames[(int)button]);
				} else {
					f_sprite.EnableButton(ButtonNames[(int)button]);
					f_sprite.Show(ButtonNames[(int)button]);
				}
			}
		}

		public void SetMode(Header.Mode mode) {
			f_mode = mode;
		}

		private void OnWillOpenChildView() {
			f_niconicoOpened = true;
		}

		private void OnClosedChildView() {
			f_niconicoOpened = false;
		}

		//-----------------------------------------
		// ニコニコ放送

		/// <summary>
		/// 放送の準備ができたら呼ばれる
		/// </summary>
		/// <param name="publisher">Publisher.</param>
		void OnReadyForPublishing (NicoNicoPublisher publisher)
		{
			// 画面合成に使用するテクスチャを読み込む
			if (!resource.ExistsRsTexture("SpritePrefabs/Systems/niconico_sidewall")) {
				// Loads the texture only when it is absent, so a repeated ready event reuses the
				// loaded one.
				resource.LoadRsTexture("SpritePrefabs/Systems/niconico_sidewall", this);
			}
			RsResource frameResource = resource.GetRsTexture("SpritePrefabs/Systems/niconico_sidewall");
			Texture2D leftFrame = frameResource.GetTexture () as Texture2D;

			// 放送画面の合成を行う
			var layout = new NicoNicoPublisher.VideoCompositionLayout (
				NicoNicoPublisher.VideoCompositionLayout.Pattern.BODY_FILL,
				leftFrame, false, Application.platform == RuntimePlatform.IPhonePlayer);
			// The layout's last argument is true only on the iPhone player, and the layout is
			// assigned here before StartPublishing is called below.
			publisher.PublishVideoCompositionLayout = layout;

			// 放送を開始
			publisher.StartPublishing();
		}

		/// <summary>
		/// 放送が始まったら呼ばれる
		/// </summary>
		void OnStartedPublishing ()
		{
			// This flag makes UpdateBanner hide the watch button and ads, and lets _MenuSelect
			// give the broadcast button an action; clearing f_niconicoPaused stops OnResume from
			// restarting publishing.
			Work.niconicoBroadcasting = true;
			f_niconicoPaused = false;

			// ニコニコ中継中は広告を表示しない
			UpdateBanner();
		}

		/// <summary>
		/// 放送が終了したら呼ばれる
		/// </summary>
		void OnStoppedPublishing ()
		{
			// Once the flag is cleared, the ad and watch button can return, depending on the
			// purchase flag and Work.adShown.
			Work.niconicoBroadcasting = false;

			// ニコニコ中継中は広告を表示しない
			UpdateBanner();
		}

		/// <summary>
		/// 放送が一時停止したら呼ばれる
		/// </summary>
		void OnPausedPublishing ()
		{
			// Lets OnResume restart publishing if the broadcast is still flagged as live.
			f_niconicoPaused = true;
		}
	}
}
