/*
 * Runs the application's top-level flow as a phase state machine. OnUpdate calls the handler for
 * the current phase each frame, and handlers move on with SetPhase. On entry a handler usually
 * spawns a child task, such as the title, loader, dialog or game, and reads that task's exit code
 * or selected menu once it finishes. OnAwake builds the cameras, transition, effect and analytics;
 * then data loads, then prefabs and sounds, before the title is reached. Shared state lives in
 * Work: child task references, play data and its slots, and flags such as rebootRequest and
 * tempSlotSaveDataEnabled that decide which branch a phase takes.
 */
using UnityEngine;
using System;

namespace Evlelia
{

/// <summary>
/// Root task whose phase number picks the private handler OnUpdate calls; the PHASE_ constants
/// below are the only values it passes to SetPhase.
/// </summary>
public class Main : Task
{
	/// <summary>
	/// Phase numbers are compared numerically in OnSuspend, so PHASE_TITLE and every value above
	/// it, including both error phases, count as past the title.
	/// </summary>
	private const int	PHASE_BOOT						=  0;
	private const int	PHASE_DATA_LOAD					=  1;
	private const int	PHASE_RESOURCE_LOAD				=  2;
	private const int	PHASE_TITLE						=  4;
	private const int	PHASE_SHOP_ITEM_RESTORE			=  5;
	private const int	PHASE_PLAY_DATA_LOAD			=  6;
	private const int	PHASE_PLAY_RESTORE				=  7;
	private const int	PHASE_INIT_SETTING				=  8;
	private const int	PHASE_KEY_TYPE_SELECT			=  9;
	private const int	PHASE_GAME						= 10;
	private const int	PHASE_PLAY_DATA_ERROR			= 11;
	private const int	PHASE_STORAGE_PERMISSION_ERROR	= 12;
	
	/// <summary>
	/// Last speed applied by SetRunSpeed; it is compared against new requests so that an unchanged
	/// speed leaves the frame rate alone.
	/// </summary>
	private RunSpeed			f_runSpeed;
	private LetterBoxMask		f_letterBoxMask;
	
	/// <summary>
	/// Target frame rates indexed by the RunSpeed value cast to int, so the enum's order must match
	/// this table: index 0 gives 30, index 3 gives 120.
	/// </summary>
	private static int[]		FrameRates		= {  30,  60,  90, 120 };
	
	/// <summary>
	/// Prefabs requested in the resource phase; the header and connecting tasks and the dialogs are
	/// created only after this list finishes loading.
	/// </summary>
	private static string[] PrefabNames =
	{
		"MenuPrefabs/Dialogs/message_window_10x10",
		"MenuPrefabs/Dialogs/message_window_hr",
		"MenuPrefabs/Dialogs/ok_dialog",
		"MenuPrefabs/Dialogs/yesno_dialog",
		"MenuPrefabs/Dialogs/itemget_dialog",
		"MenuPrefabs/Dialogs/rewardselect_dialog",
		"MenuPrefabs/Dialogs/keytypeselect_dialog",
		"MenuPrefabs/Systems/header",
		"MenuPrefabs/Systems/connecting"
	};
	
	/// <summary>
	/// Runs before OnStart, so the camera array, transition and effect already exist when the first
	/// phase handler runs; the touch panel accepts up to three touches.
	/// </summary>
	public override void OnAwake()
	{
		SetName("Main");
		SetPauseGroup(Task.PauseGroup.B, false);
		SetRunSpeed(RunSpeed.x1);
		input.touchPanel.SetTouchMax(3);
		
		// cameras, transition, effect
		CreateCamera();
		// The transition draws on LAYER_TRANSITION, which the transition camera made by
		// CreateCamera renders, so the cameras must be created first.
		CreateTransition();
		CreateEffect();
		CreateAnalytics();
	}
	public override void OnStart()
	{
		// Publishes this task through Work so other code can reach it.
		Work.main = this;
		
		Work.adfurikun = AddTask(typeof(Adfurikun)) as Adfurikun;
		
		// Any notification scheduled earlier is cancelled at start; OnSuspend schedules one and
		// OnResume cancels it again.
		Notification.Setup();
		Notification.Cancel();
	}
	public override void OnUpdate()
	{
		// Exactly one handler runs per frame; handlers that key their entry work on GetPhaseTime()
		// being 0 rely on that being their first frame in the phase.
		switch (GetPhase())
		{
			case PHASE_BOOT						: _Boot();						break;
			case PHASE_DATA_LOAD				: _DataLoad();					break;
			case PHASE_RESOURCE_LOAD			: _ResourceLoad();				break;
			case PHASE_TITLE					: _Title();						break;
			case PHASE_SHOP_ITEM_RESTORE		: _ShopItemRestore();			break;
			case PHASE_PLAY_DATA_LOAD			: _PlayDataLoad();				break;
			case PHASE_PLAY_RESTORE				: _PlayRestore();				break;
			case PHASE_INIT_SETTING				: _InitSetting();				break;
			case PHASE_KEY_TYPE_SELECT			: _KeyTypeSelect();				break;
			case PHASE_GAME						: _Game();						break;
			case PHASE_PLAY_DATA_ERROR			: _PlayDataError();				break;
			case PHASE_STORAGE_PERMISSION_ERROR	: _StoragePermissionError();	break;
		}
		// Every entry of Work.effectSoundNos is reset to 0 after each frame's handler, so values
		// written there last only until the end of the frame.
		ClearEffectSoundNo();
	}
	public override void OnDestroy()
	{
	}

	public override void	OnSuspend()
	{
		Notification.Cancel();
		// A notification is scheduled only once the phase number has reached PHASE_TITLE and the
		// play data has notifications enabled; text entry 8200 fills both text arguments and
		// system parameter 2010 is passed as a long.
		if (GetPhase() >= PHASE_TITLE && Work.playData.notificationEnabled)
			Notification.Play(Data.GetText(8200), Data.GetText(8200), (long)Data.GetSystemParam(2010));
	}

	public override void	OnResume()
	{
		Notification.Cancel();
	}

	// ブート
	private void _Boot()
	{
		// Boot does nothing but hand over to data loading.
		SetPhase(PHASE_DATA_LOAD);
	}
	
	// データロード
	private void _DataLoad()
	{
		// Frame 0 creates the Data instance and starts its load; later frames poll Data.IsLoading
		// until it reports false.
		if (GetPhaseTime() == 0)
		{
			Data	data = Data.CreateInstance();
			data.Load();
		}
		else if (Data.IsLoading() == false)
		{
			// Set so that the first title visit loads save slot 0; _Title clears it after a
			// successful load and Init clears it too.
			Work.rebootRequest = true;
			
			SetPhase(PHASE_RESOURCE_LOAD);
		}
	}
	
	// リソースロード
	private void _ResourceLoad()
	{
		// Frame 0 requests the prefabs and sounds; later frames wait for the resource loader to go
		// idle.
		if (GetPhaseTime() == 0)
		{
			resourceLoader.LoadRsPrefab(PrefabNames);
			resourceLoader.LoadRsSound(Work.SoundNames);
		}
		else if (resourceLoader.IsLoading() == false)
		{
			// These tasks depend on prefabs in PrefabNames, so they are created only after loading
			// completes, and each is created only if its Work reference is still null.
			CreateHeader();
			CreateConnectingIcon();
			CreateStoreConnector();
			sound.SetSoundName(Work.SoundNames);
			// Both master volumes start at full here; ReflectConfig applies the player's stored
			// volumes when the game phase begins.
			sound.stream.SetMasterVolume(1.0f);
			sound.effect.SetMasterVolume(1.0f);
			
			// 初回時にパーミッションチェック
			if (Work.playData.CountSavedSlot() == 0 && 
				!PermissionController.HasPermission("android.permission.WRITE_EXTERNAL_STORAGE"))
			{
				// The storage permission is checked only when no slot has been saved yet; without
				// it the app shows an error and quits.
				SetPhase(PHASE_STORAGE_PERMISSION_ERROR);
			}
			else
			{
				SetPhase(PHASE_TITLE);
			}
		}
	}
	
	// タイトル画面
	private void _Title()
	{
		// A null Work.title marks the phase's first frame, and the reference is set back to null
		// on leaving so a later return builds a new title task.
		if (Work.title == null)
		{
			if (Work.rebootRequest == true)
			{
				// When loading slot 0 fails, the error phase resets the play data and returns
				// here; rebootRequest is still set then, so the load is attempted again.
				if (Work.playData.Load(0) == false)
				{
					SetPhase(PHASE_PLAY_DATA_ERROR);
					return;
				}
				Work.rebootRequest = false;
			}
			
			// Init stops all sound, unpauses every pause group and resets per-run values before
			// the title task starts.
			Init();
			Work.header.Hide();
			Work.title = AddTask(typeof(Title)) as Title;
		}
		else if (Work.title.IsExited())
		{
			// With no saved slot the player goes straight to new-game setup with a fresh temporary
			// slot and no save slot; otherwise purchased shop items are checked first.
			if (Work.playData.CountSavedSlot() == 0)
			{
				Work.playData.currentSaveSlot = SaveSlot.None;
				Work.playData.InitTempSlot();
				SetPhase(PHASE_INIT_SETTING);
			}
			else
			{
				SetPhase(PHASE_SHOP_ITEM_RESTORE);
			}
			Work.title = null;
		}
	}
	
	// アイテム復元
	private void _ShopItemRestore()
	{
		// On frame 0, if nothing needed restoring the phase branches at once; otherwise slot 0 is
		// saved with the restored items and a message dialog is shown, and the same branch is
		// taken after it closes.
		if (GetPhaseTime() == 0)
		{
			if (RestoreShopItem() == false)
			{
				if (Work.playData.tempSlotSaveDataEnabled == true)
				{
					// セーブスロットファイル再開
					SetPhase(PHASE_PLAY_RESTORE);
				}
				else
				{
					SetPhase(PHASE_PLAY_DATA_LOAD);
				}
				return;
			}
			Work.playData.Save(0);
			Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
			Work.okDialog.SetMessage(Data.GetText(1395));
			Work.okDialog.Open(Define.LAYER_UI);
		}
		else if (Work.okDialog.IsMenuDecided())
		{
			// Dialogs close over several frames: a decided dialog that is still open is told to
			// close, and only once it reports closed is it exited and its Work reference cleared.
			if (Work.okDialog.IsOpened())
			{
				Work.okDialog.Close();
			}
			else if (Work.okDialog.IsClosed())
			{
				Work.okDialog.Exit();
				Work.okDialog = null;
				
				// A set tempSlotSaveDataEnabled leads to the resume prompt; otherwise the slot
				// loader opens.
				if (Work.playData.tempSlotSaveDataEnabled == true)
				{
					// セーブスロットファイル再開
					SetPhase(PHASE_PLAY_RESTORE);
				}
				else
				{
					SetPhase(PHASE_PLAY_DATA_LOAD);
				}
			}
		}
	}

	// 再開
	private void _PlayDataLoad()
	{
		// A TypeWriter in Load mode lets the player pick a slot. Exit code 1 returns to the title
		// and 2 continues with the loaded data. Any other code only clears the reference, so the
		// next frame creates a new TypeWriter.
		if (Work.typeWriter == null)
		{
			Work.header.Show();
			Work.typeWriter = AddTask(typeof(TypeWriter)) as TypeWriter;
			Work.typeWriter.SetMode(TypeWriter.Mode.Load);
		}
		else if (Work.typeWriter.IsExited())
		{
			switch (Work.typeWriter.GetExitCode())
			{
				case 1:		// cancel
					SetPhase(PHASE_TITLE);
					break;
				
				case 2:		// execute
					// The temporary slot is set aside; a slot with playTime 0 goes through setup,
					// one without a key type chosen goes to key selection, and any other starts
					// the game.
					Work.playData.tempSlotSaveDataEnabled = false;
					if (Work.playData.playTime == 0)
					{
						SetPhase(PHASE_INIT_SETTING);
					}
					else if (Work.playData.keyTypeSelected == false)
					{
						SetPhase(PHASE_KEY_TYPE_SELECT);
					}
					else
					{
						SetPhase(PHASE_GAME);
					}
					break;
					
				default:
					break;
			}
			Work.typeWriter = null;
		}
	}

	// 再開
	private void _PlayRestore()
	{
		// The prompt is built on the first frame in which Work.yesNoDialog is null; transition
		// FadeIn is called when it opens and FadeOut after it exits.
		if (Work.yesNoDialog == null)
		{
			Work.transition.FadeIn(0);
			sound.effect.Play(Define.SE_QUESTION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
			Work.yesNoDialog = AddTask(typeof(YesNoDialog)) as YesNoDialog;
			Work.yesNoDialog.SetMessage(Data.GetText(1390));
			Work.yesNoDialog.Open(Define.LAYER_UI);
		}
		else if (Work.yesNoDialog.IsMenuDecided())
		{
			if (Work.yesNoDialog.IsOpened())
			{
				Work.yesNoDialog.Close();
			}
			else if (Work.yesNoDialog.IsClosed())
			{
				// Only Yes and No change the phase; with any other menu the dialog is still exited
				// and cleared, so the next frame opens the prompt again.
				switch (Work.yesNoDialog.GetSelectedMenu())
				{
				case Dialog.Menu.Yes:	SetPhase(PHASE_GAME);		break;
				case Dialog.Menu.No:	SetPhase(PHASE_PLAY_DATA_LOAD);	break;
				}
				Work.yesNoDialog.Exit();
				Work.yesNoDialog = null;
				Work.transition.FadeOut(0);
			}
		}
	}
	
	// シミュレーション設定
	private void _InitSetting()
	{
		// Exit code 1 starts a new game with no save slot selected and 0 returns to the title; any
		// other code only clears the reference, so the setting task is created again next frame.
		if (Work.initSetting == null)
		{
			Work.initSetting = AddTask(typeof(InitSetting)) as InitSetting;
		}
		else if (Work.initSetting.IsExited())
		{
			switch (Work.initSetting.GetExitCode())
			{
				case 1:
					Work.playData.currentSaveSlot = SaveSlot.None;
					SetPhase(PHASE_GAME);
					break;
				
				case 0:
					SetPhase(PHASE_TITLE);
					break;
			}
			Work.initSetting = null;
		}
	}
	
	// キー選択
	private void _KeyTypeSelect()
	{
		// Entry here is keyed on phase time rather than a null reference, so
		// Work.keyTypeSelectDialog must exist on every later frame of this phase.
		if (GetPhaseTime() == 0)
		{
			Work.transition.FadeIn(0);
			sound.effect.Play(Define.SE_QUESTION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
			Work.keyTypeSelectDialog = AddTask(typeof(KeyTypeSelectDialog)) as KeyTypeSelectDialog;
			Work.keyTypeSelectDialog.Open(Define.LAYER_UI);
		}
		else if (Work.keyTypeSelectDialog.IsMenuDecided())
		{
			if (Work.keyTypeSelectDialog.IsOpened())
			{
				Work.keyTypeSelectDialog.Close();
			}
			else if (Work.keyTypeSelectDialog.IsClosed())
			{
				switch (Work.keyTypeSelectDialog.GetSelectedMenu())
				{
					// Each choice sets a different direction key layout; all four use 5 for both
					// the move and the turn start distance.
					case Dialog.Menu.A:
						Work.playData.directionKeyType	= DirectionKeyType.Follow;
						Work.playData.moveStartDistance	= 5;
						Work.playData.turnStartDistance	= 5;
						break;
					
					case Dialog.Menu.B:
						Work.playData.directionKeyType	= DirectionKeyType.Fixed;
						Work.playData.moveStartDistance	= 5;
						Work.playData.turnStartDistance	= 5;
						break;
					
					case Dialog.Menu.C:
						Work.playData.directionKeyType	= DirectionKeyType.Fixed_L;
						Work.playData.moveStartDistance	= 5;
						Work.playData.turnStartDistance	= 5;
						break;
					
					case Dialog.Menu.D:
						Work.playData.directionKeyType	= DirectionKeyType.Fixed_R;
						Work.playData.moveStartDistance	= 5;
						Work.playData.turnStartDistance	= 5;
						break;
				}
				Work.keyTypeSelectDialog.Exit();
				Work.keyTypeSelectDialog = null;
				Work.transition.FadeOut(0);
				
				// The flag is set whatever was chosen, so _PlayDataLoad skips this phase for data
				// carrying it.
				Work.playData.keyTypeSelected = true;
				SetPhase(PHASE_GAME);
			}
		}
	}
	
	// ゲーム
	private void _Game()
	{
		// Without temporary save data, the moved flag of every item in the post is cleared before
		// play; then the stored volumes are applied and the Game task starts.
		if (Work.game == null)
		{
			if (Work.playData.tempSlotSaveDataEnabled == false)
			{
				for (int i = 0; i < Work.playData.belongingsInPost.Length; i++)
				{
					Belonging	belonging = Work.playData.belongingsInPost[i];
					if (belonging.moved == true)
					{
						belonging.moved = false;
					}
				}
			}
			
			Work.header.Show();
			ReflectConfig();
			
			Work.game = AddTask(typeof(Game)) as Game;
		}
		else if (Work.game.IsExited())
		{
			// Exit 1 retries: Init resets runtime state, gameRetry is set and the current save
			// slot is copied into the temporary slot. The phase stays the same and Work.game is
			// cleared, so the next frame starts a new Game.
			switch (Work.game.GetExitCode())
			{
				case 1:		// リトライ
					Init();
					Work.gameRetry = true;
					Work.playData.CopySlotToTemp(Work.playData.currentSaveSlot);
					break;
				
			// Exit 3 starts over with a fresh temporary slot and no save slot. When
			// Work.gameCleared is set, the first 13 weapon proficiencies are copied out before
			// InitTempSlot and written back afterwards, so they survive the reset.
			case 3:     // ゲームオーバー継続の場合で、武器熟練度を戻す
				int[] savedProficiencies = new int[13];
				for (int i = 0; i < savedProficiencies.Length; i++)
				{
					savedProficiencies[i] = Work.playData.weaponProficiencies[i];
				}
				Work.playData.currentSaveSlot = SaveSlot.None;
				Work.playData.InitTempSlot();
				if (Work.gameCleared)
				{
					for (int i = 0; i < savedProficiencies.Length; i++)
					{
						Work.playData.weaponProficiencies[i] = savedProficiencies[i];
					}					
				}
				SetPhase(PHASE_INIT_SETTING);
				break;
				
			// Any other exit code ends play: temporary save data is disabled, slot 0 is saved and
			// the title is shown.
			default:
					Work.playData.tempSlotSaveDataEnabled = false;
					Work.playData.Save(0);
					SetPhase(PHASE_TITLE);
					break;
			}
			Work.game = null;
		}
	}
	
	// プレイデータエラー
	private void _PlayDataError()
	{
		// Shows a fixed message rather than a text-table entry, then resets the play data with
		// Init and returns to the title.
		if (Work.okDialog == null)
		{
			Work.transition.FadeIn(0);
			sound.effect.Play(Define.SE_ERROR, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
			Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
			Work.okDialog.SetMessage("セーブデータがこわれています\n初期化します");
			Work.okDialog.Open(Define.LAYER_UI);
			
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
				
				// 初期化
				Work.playData.Init();
				
				Work.transition.FadeOut(0);
				SetPhase(PHASE_TITLE);
			}
		}
	}
	
	// ストレージアクセス権限取得エラー
	private void _StoragePermissionError()
	{
		// This phase has no way forward: once the dialog is dismissed the application quits.
		if (Work.okDialog == null)
		{
			Work.transition.FadeIn(0);
			sound.effect.Play(Define.SE_ERROR, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
			Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
			Work.okDialog.SetMessage("ストレージの権限を\n許可してください\nバカハザを終了します");
			Work.okDialog.Open(Define.LAYER_UI);
			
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
				
				UnityEngine.Application.Quit();
			}
		}
	}

	// カメラ作成
	private void CreateCamera()
	{
		// Each camera slot is filled only if it is empty, so existing cameras are kept. The main
		// camera is attached to the scene object "Camera" and clears to solid black. The other six
		// are parented under "UI Root", clear only depth, and each draws one layer, at depths 10
		// to 60 in steps of 10.
		if (Work.cameras == null)
		{
			Work.cameras = new Camera[Define.CAMERA_NUM];
		}
		
		GameObject	root = UnityEngine.GameObject.Find("UI Root");
		
		if (Work.cameras[Define.CAMERA_MAIN] == null)
		{
			// GameObject.Find returns null when no active object has the name, so the scene must
			// contain active objects named "Camera" and "UI Root".
			GameObject	camera2d = UnityEngine.GameObject.Find("Camera");
			Work.cameras[Define.CAMERA_MAIN] = graphic.AddUICamera(camera2d.AddComponent<Camera>(), null);
			Work.cameras[Define.CAMERA_MAIN].SetName("Camera(Main)");
			Work.cameras[Define.CAMERA_MAIN].SetDefaultSetting(Camera.TargetMode.Target2D, true);
			Work.cameras[Define.CAMERA_MAIN].ResetCullingMask();
			Work.cameras[Define.CAMERA_MAIN].SetClearFlag(Camera.ClearFlags.SolidColor);
			Work.cameras[Define.CAMERA_MAIN].SetCullingMask(Define.LAYER_MAIN);
			Work.cameras[Define.CAMERA_MAIN].SetNearClipPlane(Define.Z_NEAR);
			Work.cameras[Define.CAMERA_MAIN].SetFarClipPlane(Define.Z_FAR);
			Work.cameras[Define.CAMERA_MAIN].SetDepth(0.0f);
			Work.cameras[Define.CAMERA_MAIN].SetScale(1.0f, 1.0f, 1.0f);
			Work.cameras[Define.CAMERA_MAIN].SetBackGroundColor(Convert.ToColor(0, 0, 0, 255));
			input.touchPanel.SetTargetCamera(Work.cameras[Define.CAMERA_MAIN].GetCameraOfUnityEngine());
			Work.cameras[Define.CAMERA_MAIN].SetRect(0.0f, 0.0f, Define.SCREEN_SIZE_W, Define.SCREEN_SIZE_H);
			// The main, UI, UI2, transition and debug cameras are adjusted to the game screen
			// size, while both HR cameras are adjusted to the full screen size.
			display.Adjust(Work.cameras[Define.CAMERA_MAIN], Define.GAME_SCREEN_SIZE_W, Define.GAME_SCREEN_SIZE_H);
		}
		if (Work.cameras[Define.CAMERA_UI] == null)
		{
			Work.cameras[Define.CAMERA_UI] = graphic.AddUICamera(null);
			Work.cameras[Define.CAMERA_UI].SetParent(root);
			Work.cameras[Define.CAMERA_UI].SetName("Camera(UI)");
			Work.cameras[Define.CAMERA_UI].SetDefaultSetting(Camera.TargetMode.Target2D, false);
			Work.cameras[Define.CAMERA_UI].ResetCullingMask();
			Work.cameras[Define.CAMERA_UI].SetClearFlag(Camera.ClearFlags.Depth);
			Work.cameras[Define.CAMERA_UI].SetCullingMask(Define.LAYER_UI);
			Work.cameras[Define.CAMERA_UI].SetNearClipPlane(Define.Z_NEAR);
			Work.cameras[Define.CAMERA_UI].SetFarClipPlane(Define.Z_FAR);
			Work.cameras[Define.CAMERA_UI].SetDepth(10.0f);
			Work.cameras[Define.CAMERA_UI].SetScale(1.0f, 1.0f, 1.0f);
			Work.cameras[Define.CAMERA_UI].SetBackGroundColor(Convert.ToColor(0, 0, 0, 255));
			Work.cameras[Define.CAMERA_UI].SetRect(0.0f, 0.0f, Define.SCREEN_SIZE_W, Define.SCREEN_SIZE_H);
			display.Adjust(Work.cameras[Define.CAMERA_UI], Define.GAME_SCREEN_SIZE_W, Define.GAME_SCREEN_SIZE_H);
		}
		if (Work.cameras[Define.CAMERA_HR] == null)
		{
			Work.cameras[Define.CAMERA_HR] = graphic.AddUICamera(null);
			Work.cameras[Define.CAMERA_HR].SetParent(root);
			Work.cameras[Define.CAMERA_HR].SetName("Camera(HR)");
			Work.cameras[Define.CAMERA_HR].SetDefaultSetting(Camera.TargetMode.Target2D, false);
			Work.cameras[Define.CAMERA_HR].ResetCullingMask();
			Work.cameras[Define.CAMERA_HR].SetClearFlag(Camera.ClearFlags.Depth);
			Work.cameras[Define.CAMERA_HR].SetCullingMask(Define.LAYER_HR);
			Work.cameras[Define.CAMERA_HR].SetNearClipPlane(Define.Z_NEAR);
			Work.cameras[Define.CAMERA_HR].SetFarClipPlane(Define.Z_FAR);
			Work.cameras[Define.CAMERA_HR].SetDepth(20.0f);
			Work.cameras[Define.CAMERA_HR].SetScale(1.0f, 1.0f, 1.0f);
			Work.cameras[Define.CAMERA_HR].SetBackGroundColor(Convert.ToColor(0, 0, 0, 255));
			Work.cameras[Define.CAMERA_HR].SetRect(0.0f, 0.0f, Define.SCREEN_SIZE_W, Define.SCREEN_SIZE_H);
			display.Adjust(Work.cameras[Define.CAMERA_HR], Define.SCREEN_SIZE_W, Define.SCREEN_SIZE_H);
		}
		if (Work.cameras[Define.CAMERA_UI_2] == null)
		{
			Work.cameras[Define.CAMERA_UI_2] = graphic.AddUICamera(null);
			Work.cameras[Define.CAMERA_UI_2].SetParent(root);
			Work.cameras[Define.CAMERA_UI_2].SetName("Camera(UI2)");
			Work.cameras[Define.CAMERA_UI_2].SetDefaultSetting(Camera.TargetMode.Target2D, false);
			Work.cameras[Define.CAMERA_UI_2].ResetCullingMask();
			Work.cameras[Define.CAMERA_UI_2].SetClearFlag(Camera.ClearFlags.Depth);
			Work.cameras[Define.CAMERA_UI_2].SetCullingMask(Define.LAYER_UI_2);
			Work.cameras[Define.CAMERA_UI_2].SetNearClipPlane(Define.Z_NEAR);
			Work.cameras[Define.CAMERA_UI_2].SetFarClipPlane(Define.Z_FAR);
			Work.cameras[Define.CAMERA_UI_2].SetDepth(30.0f);
			Work.cameras[Define.CAMERA_UI_2].SetScale(1.0f, 1.0f, 1.0f);
			Work.cameras[Define.CAMERA_UI_2].SetBackGroundColor(Convert.ToColor(0, 0, 0, 255));
			Work.cameras[Define.CAMERA_UI_2].SetRect(0.0f, 0.0f, Define.SCREEN_SIZE_W, Define.SCREEN_SIZE_H);
			display.Adjust(Work.cameras[Define.CAMERA_UI_2], Define.GAME_SCREEN_SIZE_W, Define.GAME_SCREEN_SIZE_H);
		}
		if (Work.cameras[Define.CAMERA_TRANSITION] == null)
		{
			Work.cameras[Define.CAMERA_TRANSITION] = graphic.AddUICamera(null);
			Work.cameras[Define.CAMERA_TRANSITION].SetParent(root);
			Work.cameras[Define.CAMERA_TRANSITION].SetName("Camera(Transition)");
			Work.cameras[Define.CAMERA_TRANSITION].SetDefaultSetting(Camera.TargetMode.Target2D, false);
			Work.cameras[Define.CAMERA_TRANSITION].ResetCullingMask();
			Work.cameras[Define.CAMERA_TRANSITION].SetClearFlag(Camera.ClearFlags.Depth);
			Work.cameras[Define.CAMERA_TRANSITION].SetCullingMask(Define.LAYER_TRANSITION);
			Work.cameras[Define.CAMERA_TRANSITION].SetNearClipPlane(Define.Z_NEAR);
			Work.cameras[Define.CAMERA_TRANSITION].SetFarClipPlane(Define.Z_FAR);
			Work.cameras[Define.CAMERA_TRANSITION].SetDepth(40.0f);
			Work.cameras[Define.CAMERA_TRANSITION].SetScale(1.0f, 1.0f, 1.0f);
			Work.cameras[Define.CAMERA_TRANSITION].SetBackGroundColor(Convert.ToColor(0, 0, 0, 255));
			Work.cameras[Define.CAMERA_TRANSITION].SetRect(0.0f, 0.0f, Define.SCREEN_SIZE_W, Define.SCREEN_SIZE_H);
			display.Adjust(Work.cameras[Define.CAMERA_TRANSITION], Define.GAME_SCREEN_SIZE_W, Define.GAME_SCREEN_SIZE_H);
		}
		if (Work.cameras[Define.CAMERA_HR_2] == null)
		{
			Work.cameras[Define.CAMERA_HR_2] = graphic.AddUICamera(null);
			Work.cameras[Define.CAMERA_HR_2].SetParent(root);
			Work.cameras[Define.CAMERA_HR_2].SetName("Camera(HR2)");
			Work.cameras[Define.CAMERA_HR_2].SetDefaultSetting(Camera.TargetMode.Target2D, false);
			Work.cameras[Define.CAMERA_HR_2].ResetCullingMask();
			Work.cameras[Define.CAMERA_HR_2].SetClearFlag(Camera.ClearFlags.Depth);
			Work.cameras[Define.CAMERA_HR_2].SetCullingMask(Define.LAYER_HR_2);
			Work.cameras[Define.CAMERA_HR_2].SetNearClipPlane(Define.Z_NEAR);
			Work.cameras[Define.CAMERA_HR_2].SetFarClipPlane(Define.Z_FAR);
			Work.cameras[Define.CAMERA_HR_2].SetDepth(50.0f);
			Work.cameras[Define.CAMERA_HR_2].SetScale(1.0f, 1.0f, 1.0f);
			Work.cameras[Define.CAMERA_HR_2].SetBackGroundColor(Convert.ToColor(0, 0, 0, 255));
			Work.cameras[Define.CAMERA_HR_2].SetRect(0.0f, 0.0f, Define.SCREEN_SIZE_W, Define.SCREEN_SIZE_H);
			display.Adjust(Work.cameras[Define.CAMERA_HR_2], Define.SCREEN_SIZE_W, Define.SCREEN_SIZE_H);
		}
		if (Work.cameras[Define.CAMERA_DEBUG] == null)
		{
			Work.cameras[Define.CAMERA_DEBUG] = graphic.AddUICamera(null);
			Work.cameras[Define.CAMERA_DEBUG].SetParent(root);
			Work.cameras[Define.CAMERA_DEBUG].SetName("Camera(Debug)");
			Work.cameras[Define.CAMERA_DEBUG].SetDefaultSetting(Camera.TargetMode.Target2D, false);
			Work.cameras[Define.CAMERA_DEBUG].ResetCullingMask();
			Work.cameras[Define.CAMERA_DEBUG].SetClearFlag(Camera.ClearFlags.Depth);
			Work.cameras[Define.CAMERA_DEBUG].SetCullingMask(Define.LAYER_DEBUG);
			Work.cameras[Define.CAMERA_DEBUG].SetNearClipPlane(Define.Z_NEAR);
			Work.cameras[Define.CAMERA_DEBUG].SetFarClipPlane(Define.Z_FAR);
			Work.cameras[Define.CAMERA_DEBUG].SetDepth(60.0f);
			Work.cameras[Define.CAMERA_DEBUG].SetScale(1.0f, 1.0f, 1.0f);
			Work.cameras[Define.CAMERA_DEBUG].SetBackGroundColor(Convert.ToColor(0, 0, 0, 255));
			Work.cameras[Define.CAMERA_DEBUG].SetRect(0.0f, 0.0f, Define.SCREEN_SIZE_W, Define.SCREEN_SIZE_H);
			display.Adjust(Work.cameras[Define.CAMERA_DEBUG], Define.GAME_SCREEN_SIZE_W, Define.GAME_SCREEN_SIZE_H);
		}
		// The letterbox mask is kept only in this task's field, not in Work.
		f_letterBoxMask	= AddTask(typeof(LetterBoxMask)) as LetterBoxMask;
	}

	// 変転生成
	private void CreateTransition()
	{
		// Created once, in pause group I, blanked to black and drawing on the transition layer.
		if (Work.transition == null)
		{
			Work.transition	= AddTask(typeof(Transition)) as Transition;
			Work.transition.SetPauseGroup(Task.PauseGroup.I, false);
			Work.transition.SetPosition(0.0f, 0.0f, Define.Z_TRANSITION);
			Work.transition.SetSize(Screen.width, Screen.height);
			Work.transition.Blank(Color.black);
			Work.transition.SetRenderTarget(Define.LAYER_TRANSITION);
		}
	}
	
	// エフェクト生成
	private void CreateEffect()
	{
		// The effect task runs in pause group A.
		if (Work.effect == null)
		{
			Work.effect = AddTask(typeof(Effect)) as Effect;
			Work.effect.SetPauseGroup(Task.PauseGroup.A, false);
		}
	}
	
	// コネクティングアイコン生成
	private void CreateConnectingIcon()
	{
		if (Work.connectingIcon == null)
		{
			Work.connectingIcon	= AddTask(typeof(ConnectingIcon)) as ConnectingIcon;
			Work.connectingIcon.SetPauseGroup(Task.PauseGroup.I, false);
		}
	}
	
	// ストアコネクタ生成
	private void CreateStoreConnector()
	{
		if (Work.storeConnector == null)
		{
			Work.storeConnector	= AddTask(typeof(StoreConnector)) as StoreConnector;
			Work.storeConnector.SetPauseGroup(Task.PauseGroup.I, false);
		}
	}
	
	// デバッグモード生成
	private void CreateDebugMode()
	{
		if (Work.debugMode == null)
		{
			Work.debugMode = AddTask(typeof(DebugMode)) as DebugMode;
		}
	}
	
	private void CreateDebugScreen()
	{
		if (Work.debugScreen == null)
		{
			Work.debugScreen = AddTask(typeof(DebugScreen)) as DebugScreen;
		}
	}
	
	// ヘッダー生成
	private void CreateHeader()
	{
		// Created hidden; _Title hides it, while the slot loader and the game phase show it.
		if (Work.header == null)
		{
			Work.header	= AddTask(typeof(Header)) as Header;
			Work.header.Hide();
		}
	}

	// 動作速度設定
	public void SetRunSpeed(RunSpeed runSpeed)
	{
		// Application.targetFrameRate is written only when the speed changes; for example, a value
		// of 1 reads FrameRates[1], which is 60. A value outside 0 to 3 throws
		// IndexOutOfRangeException.
		if (f_runSpeed != runSpeed)
		{
			UnityEngine.Application.targetFrameRate	= FrameRates[(int)runSpeed];
			f_runSpeed									= runSpeed;
		}
	}
	// 動作速度取得
	public RunSpeed GetRunSpeed()
	{
		return f_runSpeed;
	}
	
	// コンフィグ反映
	private void ReflectConfig()
	{
		// Stored volumes are percentages scaled by 0.01, so 80 becomes 0.8; index 0 drives the
		// stream master volume and index 1 the effect master volume.
		sound.stream.SetMasterVolume((float)Work.playData.soundVolumes[0] * 0.01f);
		sound.effect.SetMasterVolume((float)Work.playData.soundVolumes[1] * 0.01f);
	}
	
	// 初期化
	private void Init()
	{
		// Stops all sound, sets stream channels 0 to 1 and effect channels 0 to 9 back to volume
		// 1, and unpauses every pause group.
		sound.stream.StopAll(0, SoundObject.FadeMode.OutStop);
		sound.effect.StopAll(0, SoundObject.FadeMode.OutStop);
		
		for (int i = 0; i < 2; i++)
		{
			sound.stream.SetVolume((Sound.Stream.Channel)i, 1.0f);
		}
		for (int i = 0; i < 10; i++)
		{
			sound.effect.SetVolume((Sound.Effect.Channel)i, 1.0f);
		}
		
		for (int i = 0; i < (int)Task.PauseGroup.Num; i++)
		{
			Task.Pause((Task.PauseGroup)i, false);
		}
		
		// The temporary slot is reinitialised only when no temporary save data is in use, so a
		// pending resume keeps it.
		if (Work.playData.tempSlotSaveDataEnabled == false)
		{
			Work.playData.InitTempSlot();
		}
		
		Work.useItemType = 0;
		Work.gotItemType = 0;
		Work.equippedItemType = 0;
		
		// The values -1 and the Error channels are the reset state for the BGM and environment
		// sound numbers and channels.
		Work.playBgmNo = -1;
		Work.playEnvSoundNo = -1;
		Work.streamSoundChannel = Sound.Stream.Channel.Error;
		Work.envSoundChannel = Sound.Effect.Channel.Error;
		
		Work.rebootRequest = false;
		Work.eventIDOfAfterItemSynthesis = -1;
		Work.deadCount = 0;
	}
	
	// アイテム復元
	private bool RestoreShopItem()
	{
		// Returns true if any item was added. For each of the 40 shop entries that was purchased
		// and has category 3, the item's serial number is looked up; entries without shop or item
		// info are skipped. Each slot's bag and box and the shared post are then searched for that
		// type, and after each slot, if no match has been seen so far, one copy is added to the
		// post.
		bool existRestoreItem = false;
		for (int i = 0; i < 40; i++)
		{
			if (Work.playData.shopItemPurchaseds[i] == false)
				continue;
			
			if (Work.GetShopItemCategory(i) != 3)
				continue;
				
			ShopItemInfo	shopItemInfo	= Data.GetShopItemInfo(i);
			if (shopItemInfo == null)
				continue;
				
			ItemInfo	itemInfo	= Data.GetItemInfo(shopItemInfo.itemID);
			if (itemInfo == null)
				continue;
			
			int		itemType	= itemInfo.serialNo;
			bool	itemExist	= false;
			
			for (int slot = 0; slot < Work.playData.slots.Length; slot++)
			{
				for (int j = 0; j < Work.playData.slots[slot].belongingsInBag1.Length; j++)
				{
					if (Work.playData.slots[slot].belongingsInBag1[j].itemType != itemType)
						continue;
					
					itemExist = true;
				}
				
				for (int j = 0; j < Work.playData.slots[slot].belongingsInBox.Length; j++)
				{
					if (Work.playData.slots[slot].belongingsInBox[j].itemType != itemType)
						continue;
					
					itemExist = true;
				}
				
				for (int j = 0; j < Work.playData.belongingsInPost.Length; j++)
				{
					if (Work.playData.belongingsInPost[j].itemType != itemType)
						continue;
					
					itemExist = true;
				}
				
				if (itemExist == false)
				{	// 再復元
					Work.playData.AddItemToPost(itemType, 1);
					existRestoreItem = true;
					
					DebugPrint("RESTORE!");
				}
			}
		}
		return existRestoreItem;
	}
	
	private void ClearEffectSoundNo()
	{
		for (int i = 0; i < Work.effectSoundNos.Length; i++)
		{
			Work.effectSoundNos[i] = 0;
		}
	}
	
	private void CreateAnalytics()
	{
		// Creates a GameObject using this object's name and attaches the component named
		// "Analytics" by its string name.
		var analytics = new GameObject (name);
		if (analytics != null)
			analytics.AddComponent("Analytics");
	}
}

}
