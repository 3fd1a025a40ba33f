/*
 * Wraps Google Play Games calls made through Prime31's PlayGameServices for sign-in, sign-out, and
 * saving, loading, deleting and listing saved-game snapshots. Each request that waits for an
 * answer sets the shared f_connectStatus to Connecting, and the GPGManager event handlers
 * registered in OnAwake set it to Success or Failure, so callers poll IsConnecting and IsSuccess.
 * Authentication, save and load share that one status, so a second request started before the
 * first answers overwrites its state. Loaded bytes are copied into f_loadSaveData for GetLoadData.
 */
using System;
using Prime31;

namespace Evlelia
{
	///＝－－－－－－－－－－－－－－－－－－－－－－－－－－－
	/// <summary>
	///  各種ゲームサービスを利用するクラス。
	/// </summary>
	///＝－－－－－－－－－－－－－－－－－－－－－－－－－－－
	public class GameService : Task
	{
		//!--------------------------------------------------------
		///  接続状態
		//!-------------------------------------------------------
		enum ConnectStatus
		{
			/// <summary>
			/// None is also the field's default value, so a new instance reports neither connecting
			/// nor success.
			/// </summary>
			None = 0,
			Connecting,
			Success,
			Failure,
		};

		/// <summary>
		/// Null while a load is pending or before any load has run; an empty array after a load
		/// that failed or returned no data.
		/// </summary>
		byte[] f_loadSaveData;

		ConnectStatus f_connectStatus;

		private static readonly string SAVE_SCREEN_NAME = "Select saved game";

		#region <<TASK>>

		//!--------------------------------------------------------
		///  初期化。
		//!-------------------------------------------------------
		public override void OnAwake()
		{
			// GPGManager's events are static, so handlers are added here once and removed in
			// OnDestroy; otherwise the manager would keep calling into a destroyed instance.
			GPGManager.authenticationSucceededEvent	+= OnAuthenticationSucceed;	// 認証に成功
			GPGManager.authenticationFailedEvent	+= OnAuthenticationFailed;	// 認証に失敗
			GPGManager.saveSnapshotSucceededEvent	+= OnSaveGameDataWrittenSucceed;	// セーブ成功
			GPGManager.saveSnapshotFailedEvent		+= OnSaveGameDataWrittenFailed;		// セーブ失敗
			GPGManager.loadSnapshotSucceededEvent	+= OnSaveGameDataReadSucceed;		// ロード成功
			GPGManager.loadSnapshotFailedEvent		+= OnSaveGameDataReadFailed;		// ロード失敗
		}
		
		//!--------------------------------------------------------
		///  消滅時。
		//!-------------------------------------------------------
		public override void OnDestroy()
		{
			// Mirrors each subscription made in OnAwake, one for one.
			GPGManager.authenticationSucceededEvent	-= OnAuthenticationSucceed; // 認証に成功
			GPGManager.authenticationFailedEvent	-= OnAuthenticationFailed;	// 認証に失敗
			GPGManager.saveSnapshotSucceededEvent	-= OnSaveGameDataWrittenSucceed;	// セーブ成功
			GPGManager.saveSnapshotFailedEvent		-= OnSaveGameDataWrittenFailed;		// セーブ失敗
			GPGManager.loadSnapshotSucceededEvent	-= OnSaveGameDataReadSucceed;		// ロード成功
			GPGManager.loadSnapshotFailedEvent		-= OnSaveGameDataReadFailed;		// ロード失敗
		}

	#endregion TASK

		/// <summary>
		///  接続中かチェック
		/// </summary>
		/// <returns><c>true</c>, 接続中です／<c>false</c>, 違った時です。</returns>
		public bool IsConnecting()
		{
			return f_connectStatus == ConnectStatus.Connecting;
		}

		/// <summary>
		///  接続成功したかチェック
		/// </summary>
		/// <returns><c>true</c>, 接続に成功しました／<c>false</c>, 違った時です。</returns>
		public bool IsSuccess()
		{
			return f_connectStatus == ConnectStatus.Success;
		}

		//!--------------------------------------------------------
		///  利用者を認証。
		//!-------------------------------------------------------
		public void Connection()
		{			
			// Set before the request so IsConnecting is already true while the callback is
			// outstanding.
			f_connectStatus = ConnectStatus.Connecting;

			PlayGameServices.authenticate();
		}

		//!--------------------------------------------------------
		///  認証ログアウト。
		//!-------------------------------------------------------
		public void SignOut()
		{
			// Resets the status at once; sign-out has no success or failure handler here.
			f_connectStatus = ConnectStatus.None;

			PlayGameServices.signOut();
		}

		//!--------------------------------------------------------
		///  ゲームサービスを利用しているかのチェック。
		//!-------------------------------------------------------
		public bool IsPlayerActive()
		{
			// Asks the plugin directly instead of reading f_connectStatus, so the answer can
			// differ from IsSuccess, for example after a failed save.
			return PlayGameServices.isSignedIn();
		}

		//!--------------------------------------------------------
		///  セーブ処理。
		/// <param name="fileName">ファイル名</param>
		/// <param name="data">セーブデータ</param>
		/// <param name="description">説明</param>
		/// <param name="totalPlayFrameTime">プレイタイム</param>
		//!-------------------------------------------------------
		public void Save(string fileName, byte[] data, string description = null, int totalPlayFrameTime = -1)
		{			
			f_connectStatus = ConnectStatus.Connecting;

			// Conflicts are settled with the MostRecentlyModified policy, and the outcome arrives
			// through the save handlers.
			PlayGameServices.saveSnapshot(fileName, true, data, description, GPGSnapshotConflictPolicy.MostRecentlyModified);
		}

		//!--------------------------------------------------------
		///  ロードを行います。
		/// <param name="fileName">ファイル名</param>
		//!-------------------------------------------------------
		public void Load(string fileName)
		{
			f_connectStatus = ConnectStatus.Connecting;
			// Cleared first, so GetLoadData returns null until a load handler runs.
			f_loadSaveData = null;

			PlayGameServices.loadSnapshot(fileName);
		}

		//!--------------------------------------------------------
		///  ロードしたデータを取得する。
		//!-------------------------------------------------------
		public byte[] GetLoadData()
		{
			return f_loadSaveData;
		}

		//!--------------------------------------------------------
		///  指定の保存データを削除を行います。
		//!-------------------------------------------------------
		public void DeleteSaveData(string fileName)
		{			
			// Leaves f_connectStatus unchanged, so IsConnecting and IsSuccess say nothing about
			// the deletion.
			PlayGameServices.deleteSnapshot(fileName);
		}

		//!--------------------------------------------------------
		///  セーブゲームを表示するメソッドです。
		//!-------------------------------------------------------
		/// <param name="maxDisplay">最大数</param>
		/// <param name="showCreated">Created.</param>
		/// <param name="showDeleted">Deleted.</param>
		public void ShowSaveGame(int maxDisplay = 5, bool showCreated = false, bool showDeleted = true)
		{
			PlayGameServices.showSnapshotList(maxDisplay, SAVE_SCREEN_NAME, showCreated, showDeleted);
		}

		//!-------------------------------------------------------
		///  認証成功。
		//!-------------------------------------------------------
		/// <param name="param">パラメータ</param>
		private void OnAuthenticationSucceed(string param)
		{
			f_connectStatus = ConnectStatus.Success;

		}

		//!-------------------------------------------------------
		///  認証失敗。
		//!-------------------------------------------------------
		/// <param name="error">エラー</param>
		private void OnAuthenticationFailed(string error)
		{
			f_connectStatus = ConnectStatus.Failure;

		}		

		//!-------------------------------------------------------
		///  セーブ成功時。
		//!-------------------------------------------------------
		private void OnSaveGameDataWrittenSucceed()
		{
			f_connectStatus = ConnectStatus.Success;

		}

		//!-------------------------------------------------------
		///  セーブ失敗時。
		//!-------------------------------------------------------
		private void OnSaveGameDataWrittenFailed(string error)
		{
			f_connectStatus = ConnectStatus.Failure;
		}

		//!-------------------------------------------------------
		///  ロード成功時。
		//!-------------------------------------------------------
		/// <param name="data">データ</param>
		private void OnSaveGameDataReadSucceed(GPGSnapshot data)
		{
			f_connectStatus = ConnectStatus.Success;

			// Copies into a new array, so the stored buffer does not share storage with the
			// plugin's snapshot object.
			if (data != null && data.snapshotData != null)
			{
				f_loadSaveData = new byte[data.snapshotData.Length];
				data.snapshotData.CopyTo(f_loadSaveData, 0);
			}
			else
			{
				// 何らかの理由でセーブデータが取れなかった。
				f_loadSaveData = new byte[0];
			}
		}

		//!-------------------------------------------------------
		///  ロード失敗時。
		//!-------------------------------------------------------
		/// <param name="error">エラー</param>
		private void OnSaveGameDataReadFailed(string error)
		{
			// An empty array rather than null marks the load as finished, which lets callers tell
			// it apart from a pending load.
			f_loadSaveData = new byte[0];
			f_connectStatus = ConnectStatus.Failure;
		}
	}
}
