using Evlelia;
using LitJson;
using System;

namespace Evlelia {
	public partial class RpgScript : Object {
		/// <summary>
		/// Relative folder for script files, written with a forward slash. It is static readonly
		/// rather than const, so its value is read when the program runs and is not built into the
		/// code of callers. The field is private, so only code inside RpgScript, including its
		/// other partial parts, can read it.
		/// </summary>
		private static readonly string SCRIPT_DIRECTORY = "Binaries/Scripts";
		
		// コマンドの種類
		private static readonly RpgScript.Command[] commands = new RpgScript.Command[]
		{ 
			// システム
			new RpgScript.Command(100000100, "@EXIT", new RpgScript.Command.Argument[0]),																									// スクリプト終了
			new RpgScript.Command(100000200, "@TIME_WAIT", new RpgScript.Command.Argument[] { new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null) }),	// 時間待機
			new RpgScript.Command(100000300, "@TOUCH_WAIT", new RpgScript.Command.Argument[0]),																											// タップ待機
			new RpgScript.Command(100000400, "@IF", new RpgScript.Command.Argument[] {	// IF文
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Comparison, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100000500, "@ELSEIF", new RpgScript.Command.Argument[] {	// ELSEIF文
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Comparison, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100000600, "@ELSE", new RpgScript.Command.Argument[0]),																												// ELSE文
			new RpgScript.Command(100000700, "@ENDIF", new RpgScript.Command.Argument[0]),																												// ENDIF文
			new RpgScript.Command(100000750, "@SELECT_CASE", new RpgScript.Command.Argument[] {	// SELECT_CASE文
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100000755, "@CASE", new RpgScript.Command.Argument[] {	// CASE文
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, false, -2147483648, 2147483647, null),	// CASE可変引数
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100000760, "@CASE_IS", new RpgScript.Command.Argument[] {	// CASE_IS文
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Comparison, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100000765, "@CASE_TO", new RpgScript.Command.Argument[] {	// CASE_TO文
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100000770, "@CASE_ELSE", new RpgScript.Command.Argument[0]),																											// CASE_ELSE文
			new RpgScript.Command(100000775, "@END_SELECT", new RpgScript.Command.Argument[0]),																										// END_SELECT文
			new RpgScript.Command(100000800, "@GOTO", new RpgScript.Command.Argument[] {	// GOTO
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Label, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100000900, "@GOSUB", new RpgScript.Command.Argument[] {	// GOSUB
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Label, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100001000, "@RETURN", new RpgScript.Command.Argument[0]),																											// RETURN
			new RpgScript.Command(100001100, "@JUMP", new RpgScript.Command.Argument[] {	// JUMP
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100001200, "@CALL", new RpgScript.Command.Argument[] {	// CALL
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100001300, "@BACK", new RpgScript.Command.Argument[0]),																												// BACK
			new RpgScript.Command(100001310, "@BACK_OR_EXIT", new RpgScript.Command.Argument[0]),																										// BACK_OR_EXIT
			new RpgScript.Command(100001400, "@ARGS_GET", new RpgScript.Command.Argument[] {	// ARGS_GET
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100001490, "@SCRIPT_ID_GET", new RpgScript.Command.Argument[] {	// SCRIPT_ID_GET
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// スクリプト		
			new RpgScript.Command(100001500, "@SCRIPT_PLAY", new RpgScript.Command.Argument[] {	// スクリプト再生
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "SCRIPT_PLAYER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100001600, "@SCRIPT_STOP", new RpgScript.Command.Argument[] {	// スクリプト停止
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "SCRIPT_PLAYER_")
			}),
			new RpgScript.Command(100001700, "@SCRIPT_WAIT", new RpgScript.Command.Argument[] {	// スクリプト終了待機
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "SCRIPT_PLAYER_")
			}),
			new RpgScript.Command(100001800, "@SCRIPT_PAUSE", new RpgScript.Command.Argument[] {	// スクリプト一時停止
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "SCRIPT_PLAYER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, string.Empty)
			}),
			new RpgScript.Command(100001850, "@SCRIPT_PLAYING_CHECK", new RpgScript.Command.Argument[] {	// スクリプト再生中チェック
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "SCRIPT_PLAYER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// イベント再生
			new RpgScript.Command(100001870, "@EVENT_PLAY", new RpgScript.Command.Argument[] {	// 再生
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100001880, "@EVENT_WAIT", new RpgScript.Command.Argument[0]),																											// 完了待機
			new RpgScript.Command(100001890, "@EVENT_PLAYING_CHECK", new RpgScript.Command.Argument[] {	// 再生中チェック
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// テキスト
			new RpgScript.Command(100001900, "@TEXT_LOAD", new RpgScript.Command.Argument[] {	// 読み込み
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			// デバッグ
			new RpgScript.Command(100002000, "@DEBUG_PRINT_ENABLE", new RpgScript.Command.Argument[0]),																								// デバッグのログを有効にする
			new RpgScript.Command(100002100, "@DEBUG_PRINT_DISABLE", new RpgScript.Command.Argument[0]),																								// デバッグのログを無効にする
			// ドア
			new RpgScript.Command(100002200, "@DOOR_OPENED_CHECK", new RpgScript.Command.Argument[] {	// 開放チェック
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// システム
			new RpgScript.Command(100002300, "@SYSTEM_PARAM_GET", new RpgScript.Command.Argument[] {	// パラメータ取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "SYSTEM_PARAM_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// 店アイテム購入チェック
			new RpgScript.Command(100002400, "@STORE_ITEM_PURCHASED_CHECK", new RpgScript.Command.Argument[] {	// 判定
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "STORE_ITEM_TYPE_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// ぼうぎょアップ有効チェック
			new RpgScript.Command(100002410, "@DEFENSE_UP_ENABLED_CHECK", new RpgScript.Command.Argument[] {	// 判定
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			
			new RpgScript.Command(120002500, "@FPS_SET", new RpgScript.Command.Argument[] {	// FPSセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			// ゲームポーズチェック
			new RpgScript.Command(120002600, "@GAME_PAUSE_CHECK", new RpgScript.Command.Argument[] {	// 判定
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// スキップ
			new RpgScript.Command(120002700, "@SKIP", new RpgScript.Command.Argument[] {	// 実行
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, string.Empty)
			}),
			new RpgScript.Command(120002710, "@SKIP_CHECK", new RpgScript.Command.Argument[] {	// チェック
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120002800, "@SKIP_ENABLE", new RpgScript.Command.Argument[] { 
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120002900, "@SKIP_DISABLE", new RpgScript.Command.Argument[0]),
			// サウンド 
			// BGM
			new RpgScript.Command(100005000, "@BGM_PLAY", new RpgScript.Command.Argument[] {	// BGM制御
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "BGM_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "FADE_SPEED_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, string.Empty),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 0, 100, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 0, 100, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, string.Empty)
			}),
			new RpgScript.Command(100005100, "@BGM_STOP", new RpgScript.Command.Argument[] {	// 停止
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "FADE_SPEED_")
			}),
			new RpgScript.Command(100005200, "@BGM_VOLUME_SET", new RpgScript.Command.Argument[] {	// 再生中指定ボリュームセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 100, null)
			}),
			new RpgScript.Command(100005300, "@BGM_PITCH_SET", new RpgScript.Command.Argument[] {	// 再生中指定ピッチセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 100, null)
			}),
			new RpgScript.Command(100005400, "@BGM_PLAY_WAIT", new RpgScript.Command.Argument[] {	// 完了待機
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100005500, "@BGM_PLAYING_CHECK", new RpgScript.Command.Argument[] {	// 再生中チェック
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// SE
			new RpgScript.Command(100006000, "@SE_PLAY", new RpgScript.Command.Argument[] {	// SE制御
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "SE_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "FADE_SPEED_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 0, 100, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 0, 100, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, string.Empty)
			}),
			new RpgScript.Command(100006050, "@SE_PLAY_ONE_SHOT", new RpgScript.Command.Argument[] {	// 再生（ワンショット）
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "SE_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 0, 100, null)
			}),
			new RpgScript.Command(100006100, "@SE_STOP", new RpgScript.Command.Argument[] {	// 停止
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "FADE_SPEED_")
			}),
			new RpgScript.Command(100006200, "@SE_VOLUME_SET", new RpgScript.Command.Argument[] {	// 再生中指定ボリュームセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 100, null)
			}),
			new RpgScript.Command(100006300, "@SE_PITCH_SET", new RpgScript.Command.Argument[] {	// 再生中指定ピッチセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 100, null)
			}),
			new RpgScript.Command(100006400, "@SE_PLAY_WAIT", new RpgScript.Command.Argument[] {	// 完了待機
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100006500, "@SE_PLAYING_CHECK", new RpgScript.Command.Argument[] {	// 再生中チェック
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// JINGLE
			new RpgScript.Command(100007000, "@JINGLE_PLAY", new RpgScript.Command.Argument[] {	// JINGLE制御
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "JINGLE_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "FADE_SPEED_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 0, 100, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 0, 100, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, string.Empty)
			}),
			new RpgScript.Command(100007100, "@JINGLE_STOP", new RpgScript.Command.Argument[] {	// 停止
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "FADE_SPEED_")
			}),
			new RpgScript.Command(100007200, "@JINGLE_VOLUME_SET", new RpgScript.Command.Argument[] {	// 再生中指定ボリュームセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 100, null)
			}),
			new RpgScript.Command(100007300, "@JINGLE_PITCH_SET", new RpgScript.Command.Argument[] {	// 再生中指定ピッチセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 100, null)
			}),
			new RpgScript.Command(100007400, "@JINGLE_PLAY_WAIT", new RpgScript.Command.Argument[] {	// 完了待機
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100007500, "@JINGLE_PLAYING_CHECK", new RpgScript.Command.Argument[] {	// 再生中チェック
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// シグナル
			new RpgScript.Command(100008000, "@SIGNAL_SET", new RpgScript.Command.Argument[] {	// セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "SIGNAL_")
			}),
			new RpgScript.Command(100008010, "@SIGNAL_GET", new RpgScript.Command.Argument[] {	// 取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100008020, "@SIGNAL_RESET", new RpgScript.Command.Argument[0]),	// リセット
			new RpgScript.Command(100008030, "@SIGNAL_RESET_WAIT", new RpgScript.Command.Argument[0]),	// リセット完了待機
			// ログ
			new RpgScript.Command(100009900, "@LOG", new RpgScript.Command.Argument[] {	// ログ表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.All, false, -2147483648, 2147483647, null)
			}),
			// ストーリー
			new RpgScript.Command(100009910, "@DEBUG_STORY_FLAG_CHECK", new RpgScript.Command.Argument[0]),	// ストーリーフラグチェック
			new RpgScript.Command(100009920, "@DEBUG_STORY_MEMBER_CHECK", new RpgScript.Command.Argument[0]),	// メンバーチェック
			new RpgScript.Command(100009950, "@DEBUG_STORY_EVENT_CHECK", new RpgScript.Command.Argument[0]),	// イベントチェック																									
			// パラメータ
			new RpgScript.Command(100010000, "@PARAM_SET", new RpgScript.Command.Argument[] {	// パラメータのセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100010100, "@PARAM_ADD", new RpgScript.Command.Argument[] {	// パラメータの足し算
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100010200, "@PARAM_SUB", new RpgScript.Command.Argument[] {	// パラメータの引き算
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100010300, "@PARAM_MUL", new RpgScript.Command.Argument[] {	// パラメータの掛け算
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100010400, "@PARAM_DIV", new RpgScript.Command.Argument[] {	// パラメータの割り算
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100010500, "@PARAM_MOD", new RpgScript.Command.Argument[] {	// パラメータの剰余算
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100010600, "@CALC", new RpgScript.Command.Argument[] {	// 演算
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Params, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100010700, "@RAND", new RpgScript.Command.Argument[] {	// 乱数
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			// フラグ
			new RpgScript.Command(100010800, "@FLAG_SET", new RpgScript.Command.Argument[] {	// セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100010900, "@FLAG_RESET", new RpgScript.Command.Argument[] {	// リセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100011000, "@FLAG_GET", new RpgScript.Command.Argument[] {	// 取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100011100, "@FLAG_SET_FROM_MAP_ID", new RpgScript.Command.Argument[] {	// マップIDからのセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 200000, 299999, null)
			}),
			// アイテム
			new RpgScript.Command(100012000, "@ITEM_NAME_GET", new RpgScript.Command.Argument[] {	// 名前文字列取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ITEM_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "STRING_")
			}),
			// キャラクター
			new RpgScript.Command(100012100, "@CHARACTER_NAME_GET", new RpgScript.Command.Argument[] {	// 名前文字列取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "STRING_")
			}),
			// プレイ時間
			new RpgScript.Command(100013000, "@PLAY_TIME_GET", new RpgScript.Command.Argument[] {	// プレイ時間取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// イベント残り時間
			new RpgScript.Command(100013100, "@EVENT_REST_TIME_SET", new RpgScript.Command.Argument[] {	// 残り時間セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100013200, "@EVENT_REST_TIME_GET", new RpgScript.Command.Argument[] {	// 残り時間取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100013300, "@EVENT_REST_TIME_UPDATE_ENABLE", new RpgScript.Command.Argument[0]),	// 更新を有効にする
			new RpgScript.Command(100013400, "@EVENT_REST_TIME_UPDATE_DISABLE", new RpgScript.Command.Argument[0]),	// 更新を無効にする
			// フェード
			new RpgScript.Command(100020000, "@FADE_IN", new RpgScript.Command.Argument[] {	// イン
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "FADE_SPEED_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "COLOR_")
			}),
			new RpgScript.Command(100020100, "@FADE_OUT", new RpgScript.Command.Argument[] {	// アウト
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "FADE_SPEED_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "COLOR_")
			}),
			// アイテム
			new RpgScript.Command(100030000, "@ITEM_ADD", new RpgScript.Command.Argument[] {	// 取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ITEM_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100030100, "@ITEM_REMOVE", new RpgScript.Command.Argument[] {	// 失う
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ITEM_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100030105, "@ITEM_REMOVE_BY_TRAY_NO", new RpgScript.Command.Argument[] {	// トレイ番号指定での失う
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ITEM_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100030110, "@ITEM_CATEGORY_GET", new RpgScript.Command.Argument[] {	// カテゴリ取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ITEM_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100030120, "@ITEM_AFTER_OBTAIN_SCRIPT_ID_GET", new RpgScript.Command.Argument[] {	// 取得後スクリプト取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ITEM_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100030130, "@ITEM_BELONGING_CHECK", new RpgScript.Command.Argument[] {	// 持ち物チェック
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ITEM_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100030140, "@ITEM_FULL_OF_BELONGING_CHECK", new RpgScript.Command.Argument[] {	// 持ち物満杯チェック
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100030150, "@ITEM_ADD_TO_BAG_CHECK", new RpgScript.Command.Argument[] {	// カバン追加チェック
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ITEM_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100030190, "@ITEM_OBTAIN", new RpgScript.Command.Argument[] {	// 取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null)
			}),
			new RpgScript.Command(100030200, "@ITEM_OBTAINED_CHECK", new RpgScript.Command.Argument[] {	// 取得済みチェック
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// マップ
			new RpgScript.Command(100030300, "@MAP_ID_GET", new RpgScript.Command.Argument[] {	// ID取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100030390, "@LAST_MAP_ID_SET", new RpgScript.Command.Argument[] {	// 1つ前に訪れたマップIDセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100030400, "@LAST_MAP_ID_GET", new RpgScript.Command.Argument[] {	// 1つ前に訪れたマップID取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// 薬草回復量取得
			new RpgScript.Command(100030900, "@MEDICINE_HEAL_POINT_GET", new RpgScript.Command.Argument[] {	// 取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ITEM_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// どくけし草回復パラメータ取得
			new RpgScript.Command(100030910, "@MEDICINE_POISON_RECOVERY_CHECK", new RpgScript.Command.Argument[] {	// 取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ITEM_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// マップ関係
			// マップ移動イベント関係
			new RpgScript.Command(100031000, "@MOVE_EVENT_ENABLE", new RpgScript.Command.Argument[] {	// 有効に
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 120000, 129999, null)
			}),
			new RpgScript.Command(100031100, "@MOVE_EVENT_DISABLE", new RpgScript.Command.Argument[] {	// 無効に
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 120000, 129999, null)
			}),
			// システム
			// 操作可能ギミックイベントID取得
			new RpgScript.Command(100040000, "@PLAYABLE_GIMMICK_EVENT_ID_GET", new RpgScript.Command.Argument[] {	// 取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// アイテム使用イベントID取得
			new RpgScript.Command(100040100, "@ITEM_USE_EVENT_ID_GET", new RpgScript.Command.Argument[] {	// 取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ITEM_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// 使用アイテムセット
			new RpgScript.Command(100040110, "@USE_ITEM_SET", new RpgScript.Command.Argument[] {	// アイテムセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ITEM_")
			}),
			// 装備武器タイプ取得
			new RpgScript.Command(100040200, "@EQUIPPED_ITEM_TYPE_GET", new RpgScript.Command.Argument[] {	// 取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// ターゲット敵取得
			new RpgScript.Command(100040300, "@TARGET_ENEMY_GET", new RpgScript.Command.Argument[] {	// 取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// ターゲットカーソルを敵にセット
			new RpgScript.Command(100040400, "@TARGET_CURSOR_SET_TO_ENEMY", new RpgScript.Command.Argument[] {	// 敵にセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null)
			}),
			// ターゲットカーソルのリセット
			new RpgScript.Command(100040500, "@TARGET_CURSOR_RESET", new RpgScript.Command.Argument[0]),	// リセット
			// ターゲットカーソルのリセット
			new RpgScript.Command(100040500, "@TARGET_CURSOR_RESET", new RpgScript.Command.Argument[0]),	// リセット
			// 方向キー種類取得
			new RpgScript.Command(100040900, "@DIRECTION_KEY_TYPE_GET", new RpgScript.Command.Argument[] {	// 取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100041000, "@DIRECTION_KEY_POSITION_SET", new RpgScript.Command.Argument[] {	// 位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100041010, "@DIRECTION_KEY_POSITION_GET", new RpgScript.Command.Argument[] {	// 位置取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100041100, "@DIRECTION_KEY_DIRECTION_SET", new RpgScript.Command.Argument[] {	// 方向セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "DIRECTION_")
			}),
			new RpgScript.Command(100041200, "@DIRECTION_KEY_SHOW", new RpgScript.Command.Argument[0]),	// 表示
			new RpgScript.Command(100041300, "@DIRECTION_KEY_HIDE", new RpgScript.Command.Argument[0]),	// 非表示
			new RpgScript.Command(100041400, "@ATTACK_KEY_ENTRY", new RpgScript.Command.Argument[] {	// エントリー
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100041450, "@ATTACK_KEY_POSITION_GET", new RpgScript.Command.Argument[] {	// 位置取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(100041500, "@ATTACK_KEY_SHOW", new RpgScript.Command.Argument[0]),	// 表示
			new RpgScript.Command(100041600, "@ATTACK_KEY_HIDE", new RpgScript.Command.Argument[0]),	// 非表示
			// カメラ
			new RpgScript.Command(110000000, "@CAMERA_TARGET_SET", new RpgScript.Command.Argument[] {	// ターゲットセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(110000010, "@CAMERA_TARGET_SET_TO_ENEMY", new RpgScript.Command.Argument[] {	// ターゲットを敵にセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null)
			}),
			new RpgScript.Command(110000100, "@CAMERA_TARGET_RESET", new RpgScript.Command.Argument[0]),	// ターゲットのリセット
			new RpgScript.Command(110000200, "@CAMERA_POSITION_SET", new RpgScript.Command.Argument[] {	// 位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(110000300, "@CAMERA_POSITION_GET", new RpgScript.Command.Argument[] {	// 位置取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(110000400, "@CAMERA_POSITION_MOVE", new RpgScript.Command.Argument[] {	// 位置移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "MOVE_SPEED_")
			}),
			new RpgScript.Command(110000500, "@CAMERA_POSITION_MOVE_TO_CHARACTER", new RpgScript.Command.Argument[] {	// キャラクター位置に移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "MOVE_SPEED_")
			}),
			new RpgScript.Command(110000510, "@CAMERA_POSITION_MOVE_TO_ENEMY", new RpgScript.Command.Argument[] {	// 敵位置に移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "MOVE_SPEED_")
			}),
			new RpgScript.Command(110000600, "@CAMERA_POSITION_MOVE_WAIT", new RpgScript.Command.Argument[0]),	// 位置移動待機
			// ステージ
			new RpgScript.Command(120000000, "@STAGE_CREATE", new RpgScript.Command.Argument[] {	// 作成
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120000100, "@STAGE_CREATE_WAIT", new RpgScript.Command.Argument[0]),	// 作成待機
			new RpgScript.Command(120000200, "@STAGE_DELETE", new RpgScript.Command.Argument[0]),	// 削除
			new RpgScript.Command(120000300, "@STAGE_POSITION_SET", new RpgScript.Command.Argument[] {	// 位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120000400, "@STAGE_POSITION_GET", new RpgScript.Command.Argument[] {	// 位置取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120000500, "@STAGE_VIEW_POSITION_SET", new RpgScript.Command.Argument[] {	// 描画位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120000600, "@STAGE_VIEW_POSITION_GET", new RpgScript.Command.Argument[] {	// 描画位置取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120000700, "@STAGE_SWING_START", new RpgScript.Command.Argument[] {	// 揺れ開始
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "SWING_TYPE_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120000800, "@STAGE_SWING_END", new RpgScript.Command.Argument[0]),	// 揺れ終了
			new RpgScript.Command(120000900, "@STAGE_MAP_OBJECT_COLOR_SET", new RpgScript.Command.Argument[] {	// マップオブジェクトの色セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "COLOR_")
			}),
			// ステージ配置
			new RpgScript.Command(120010000, "@CHARACTER_ENTRY_ON_STAGE", new RpgScript.Command.Argument[0]),	// キャラクターの配置
			new RpgScript.Command(120010100, "@ENEMY_ENTRY_ON_STAGE", new RpgScript.Command.Argument[0]),	// 敵の配置
			new RpgScript.Command(120010200, "@PARTY_MEMBER_ENTRY_ON_STAGE", new RpgScript.Command.Argument[0]),	// パーティメンバーの配置
			new RpgScript.Command(120010300, "@ITEM_ENTRY_ON_STAGE", new RpgScript.Command.Argument[0]),	// アイテムの配置
			new RpgScript.Command(120010400, "@GIMMICK_ENTRY_ON_STAGE", new RpgScript.Command.Argument[0]),	// ギミックの配置
			// サウンド
			new RpgScript.Command(120012000, "@STAGE_BGM_PLAY", new RpgScript.Command.Argument[0]),	// BGM再生
			new RpgScript.Command(120012003, "@STAGE_BGM_STOP", new RpgScript.Command.Argument[0]),	// BGM停止
			new RpgScript.Command(120012005, "@STAGE_BGM_VOLUME_SET", new RpgScript.Command.Argument[] {	// BGM_再生中ボリューム変更
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 100, null)
			}),
			new RpgScript.Command(120012010, "@STAGE_BGM_PLAY_ENABLE", new RpgScript.Command.Argument[0]),	// BGM再生を有効に
			new RpgScript.Command(120012020, "@STAGE_BGM_PLAY_DISABLE", new RpgScript.Command.Argument[0]),	// BGM再生を無効に
			new RpgScript.Command(120012100, "@STAGE_ENVIRONMENTAL_SOUND_PLAY", new RpgScript.Command.Argument[0]),	// 環境音再生
			new RpgScript.Command(120012103, "@STAGE_ENVIRONMENTAL_SOUND_STOP", new RpgScript.Command.Argument[0]),	// 環境音停止
			new RpgScript.Command(120012105, "@STAGE_ENVIRONMENTAL_SOUND_VOLUME_SET", new RpgScript.Command.Argument[] {	// 環境音_再生中ボリューム変更
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 100, null)
			}),
			new RpgScript.Command(120012110, "@STAGE_ENVIRONMENTAL_SOUND_PLAY_ENABLE", new RpgScript.Command.Argument[0]),	// 環境音再生を有効に
			new RpgScript.Command(120012120, "@STAGE_ENVIRONMENTAL_SOUND_PLAY_DISABLE", new RpgScript.Command.Argument[0]),	// 環境音再生を無効に
			// 周辺光源
			new RpgScript.Command(120012200, "@STAGE_LIGHT_PERIPHERAL_SETTING", new RpgScript.Command.Argument[0]),	// 周辺光源設定
			// ギミック扉
			new RpgScript.Command(120020000, "@DOOR_OPEN", new RpgScript.Command.Argument[] {	// 開ける
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120020100, "@DOOR_CLOSE", new RpgScript.Command.Argument[] {	// 閉じる
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			// マップチップ
			new RpgScript.Command(120030000, "@MAP_CHIP_SET", new RpgScript.Command.Argument[] {	// マップチップID変更
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "MAP_LAYER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 128, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 128, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 2048, null)
			}),
			new RpgScript.Command(120030100, "@MAP_CHIP_GET", new RpgScript.Command.Argument[] {	// マップチップID取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "MAP_LAYER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 128, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 128, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120030110, "@MAP_CHIP_SHOW", new RpgScript.Command.Argument[] {	// 表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "MAP_LAYER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 128, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 128, null)
			}),
			new RpgScript.Command(120030120, "@MAP_CHIP_HIDE", new RpgScript.Command.Argument[] {	// 非表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "MAP_LAYER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 128, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 128, null)
			}),
			new RpgScript.Command(120030130, "@SPECIFIED_MAP_CHIP_NO_ADD", new RpgScript.Command.Argument[] {	// 特定マップチップの変更
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "MAP_LAYER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120030135, "@MAP_CHIP_EFFECT_ENTRY", new RpgScript.Command.Argument[] {	// エフェクトエントリー
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "MAP_CHIP_EFFECT_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120030140, "@MAP_CHIP_EFFECT_ENTRY_ON_MAP_CHIP", new RpgScript.Command.Argument[] {	// マップチップ上にエフェクトエントリー
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "MAP_CHIP_EFFECT_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 128, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 128, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120030142, "@MAP_CHIP_EFFECT_ENTRY_ON_SCREEN", new RpgScript.Command.Argument[] {	// 画面上にエフェクトエントリー
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "MAP_CHIP_EFFECT_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120030145, "@MAP_CHIP_EFFECT_REMOVE", new RpgScript.Command.Argument[0]),	// エフェクト削除
			new RpgScript.Command(120030147, "@MAP_CHIP_EFFECT_REMOVE_BY_EFFECT_ID", new RpgScript.Command.Argument[] {	// エフェクトID指定でエフェクト削除
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120030148, "@MAP_CHIP_EFFECT_REMOVE_BY_EFFECT_TYPE", new RpgScript.Command.Argument[] {	// エフェクトタイプ指定でエフェクト削除
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "MAP_CHIP_EFFECT_")
			}),
			new RpgScript.Command(120030150, "@MAP_CHIP_EFFECT_SET_TO_SAME_EFFECT", new RpgScript.Command.Argument[] {	// 指定座標のエフェクトを指定レイヤー上の同エフェクトにセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120030155, "@MAP_CHIP_SOUND_SET_TO_SAME_SOUND", new RpgScript.Command.Argument[] {	// 指定SEを指定レイヤー上の同SEにセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "SE_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "SE_")
			}),
			new RpgScript.Command(120030200, "@MOVABLE_TYPE_SET", new RpgScript.Command.Argument[] {	// 移動タイプ変更
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 128, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 128, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "MOVABLE_TYPE_")
			}),
			new RpgScript.Command(120030300, "@MOVABLE_TYPE_GET", new RpgScript.Command.Argument[] {	// 移動タイプ取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 128, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 128, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120030400, "@MAP_SIZE_GET", new RpgScript.Command.Argument[] {	// マップサイズ取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120030500, "@TYPE_WRITER_SHOW", new RpgScript.Command.Argument[0]),	// TYPE_WRITER表示
																																										// ライト
																																	// 環境光源
			new RpgScript.Command(120040000, "@STAGE_LIGHT_AMBIENT_COLOR_SET", new RpgScript.Command.Argument[] {	// 色セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "COLOR_")
			}),
			new RpgScript.Command(120040100, "@STAGE_LIGHT_AMBIENT_ALPHA_SET", new RpgScript.Command.Argument[] {	// アルファ値セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 255, null)
			}),
			new RpgScript.Command(120040200, "@STAGE_LIGHT_AMBIENT_SHOW", new RpgScript.Command.Argument[0]),	// 環境光源を表示する
			new RpgScript.Command(120040300, "@STAGE_LIGHT_AMBIENT_HIDE", new RpgScript.Command.Argument[0]),	// 環境光源を非表示にする
			new RpgScript.Command(120040400, "@STAGE_LIGHT_AMBIENT_ALPHA_MOVE", new RpgScript.Command.Argument[] {	// アルファ値の移動開始
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 255, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "INTERPOLATION_MODE_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "INTERPOLATION_LOOP_TYPE_")
			}),
			new RpgScript.Command(120040500, "@STAGE_LIGHT_AMBIENT_ALPHA_MOVE_WAIT", new RpgScript.Command.Argument[0]),	// アルファ値の移動が終了するのを待つ
			new RpgScript.Command(120040600, "@STAGE_LIGHT_AMBIENT_ALPHA_MOVING_CHECK", new RpgScript.Command.Argument[] {	// アルファ値移動中フラグの取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// 周辺光源
			new RpgScript.Command(120041000, "@STAGE_LIGHT_PERIPHERAL_COLOR_SET", new RpgScript.Command.Argument[] {	// 色セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "COLOR_")
			}),
			new RpgScript.Command(120041100, "@STAGE_LIGHT_PERIPHERAL_ALPHA_SET", new RpgScript.Command.Argument[] {	// アルファ値セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 255, null)
			}),
			new RpgScript.Command(120041200, "@STAGE_LIGHT_PERIPHERAL_SHOW", new RpgScript.Command.Argument[0]),	// 周辺光源を表示する
			new RpgScript.Command(120041300, "@STAGE_LIGHT_PERIPHERAL_HIDE", new RpgScript.Command.Argument[0]),	// 周辺光源を非表示にする
			new RpgScript.Command(120041400, "@STAGE_LIGHT_PERIPHERAL_ALPHA_MOVE", new RpgScript.Command.Argument[] {	// アルファ値の移動開始
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 255, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "INTERPOLATION_MODE_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "INTERPOLATION_LOOP_TYPE_")
			}),
			new RpgScript.Command(120041500, "@STAGE_LIGHT_PERIPHERAL_ALPHA_MOVE_WAIT", new RpgScript.Command.Argument[0]),	// アルファ値の移動が終了するのを待つ
			new RpgScript.Command(120041600, "@STAGE_LIGHT_PERIPHERAL_ALPHA_MOVING_CHECK", new RpgScript.Command.Argument[] {	// アルファ値移動中フラグの取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(120041700, "@STAGE_LIGHT_PERIPHERAL_SIZE_SET", new RpgScript.Command.Argument[] {	// 範囲セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			// キャラクター
			new RpgScript.Command(130000000, "@CHARACTER_CREATE", new RpgScript.Command.Argument[] {	// 作成
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130000100, "@CHARACTER_CREATE_WAIT", new RpgScript.Command.Argument[] {	// 作成待機
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130000200, "@CHARACTER_DELETE", new RpgScript.Command.Argument[] {	// 削除
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130000300, "@CHARACTER_POSITION_SET", new RpgScript.Command.Argument[] {	// 位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130000400, "@CHARACTER_POSITION_GET", new RpgScript.Command.Argument[] {	// 位置取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130000410, "@CHARACTER_POSITION_OFFSET_SET", new RpgScript.Command.Argument[] {	// 位置オフセットセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130000420, "@CHARACTER_POSITION_OFFSET_GET", new RpgScript.Command.Argument[] {	// 位置オフセット取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130000430, "@CHARACTER_POSITION_RAW_SET", new RpgScript.Command.Argument[] {	// 位置セットRAW
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130000440, "@CHARACTER_POSITION_RAW_GET", new RpgScript.Command.Argument[] {	// 位置取得RAW
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130000500, "@CHARACTER_POSITION_MOVE", new RpgScript.Command.Argument[] {	// 位置移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, string.Empty),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, string.Empty)
			}),
			new RpgScript.Command(130000600, "@CHARACTER_POSITION_MOVE_BY_DIRECTION", new RpgScript.Command.Argument[] {	// 方向指定で位置移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130000610, "@CHARACTER_POSITION_MOVE_TO_BACK", new RpgScript.Command.Argument[] {	// 背面に位置移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130000620, "@CHARACTER_POSITION_MOVE_TO_RETURN", new RpgScript.Command.Argument[] {	// 元の位置に位置移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130000700, "@CHARACTER_POSITION_MOVE_WAIT", new RpgScript.Command.Argument[] {	// 位置移動待機
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130000710, "@CHARACTER_POSITION_MOVING_CHECK", new RpgScript.Command.Argument[] {	// 位置移動中チェック
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130000720, "@CHARACTER_POSITION_MOVE_CANCEL", new RpgScript.Command.Argument[] {	// 位置移動キャンセル
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130001000, "@CHARACTER_SHOW", new RpgScript.Command.Argument[] {	// 表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130001100, "@CHARACTER_HIDE", new RpgScript.Command.Argument[] {	// 非表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130001110, "@CHARACTER_SHADOW_SHOW", new RpgScript.Command.Argument[] {	// 影表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130001120, "@CHARACTER_SHADOW_HIDE", new RpgScript.Command.Argument[] {	// 影非表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130001200, "@CHARACTER_DIRECTION_SET", new RpgScript.Command.Argument[] {	// キャラクターの方向転換
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "DIRECTION_")
			}),
			new RpgScript.Command(130001300, "@CHARACTER_DIRECTION_GET", new RpgScript.Command.Argument[] {	// キャラクターの方向を取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130001400, "@CHARACTER_ACTION_SET", new RpgScript.Command.Argument[] {	// アクションセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ACTION_")
			}),
			new RpgScript.Command(130001500, "@CHARACTER_ACTION_GET", new RpgScript.Command.Argument[] {	// アクション取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130001600, "@CHARACTER_MOVE_SPEED_SET", new RpgScript.Command.Argument[] {	// 移動速度セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "MOVE_SPEED_")
			}),
			new RpgScript.Command(130001700, "@CHARACTER_FEELING_SET", new RpgScript.Command.Argument[] {	// 感情アクションセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "FEELING_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, string.Empty)
			}),
			new RpgScript.Command(130001800, "@CHARACTER_FEELING_GET", new RpgScript.Command.Argument[] {	// 感情アクションLVを取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130001900, "@CHARACTER_JUMP_START", new RpgScript.Command.Argument[] {	// ジャンプ開始
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "JUMP_KIND_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130002000, "@CHARACTER_JUMP_WAIT", new RpgScript.Command.Argument[] {	// ジャンプ終了待機
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130002100, "@CHARACTER_JUMP_END", new RpgScript.Command.Argument[] {	// ジャンプ終了
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			// キャラクター方向制御
			new RpgScript.Command(130005000, "@CHARACTER_LOOK_PLAYER", new RpgScript.Command.Argument[] {	// プレイヤーの方向を向く
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130005110, "@CHARACTER_LOOK_CHARACTER", new RpgScript.Command.Argument[] {	// キャラクターの方向を向く
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130005120, "@CHARACTER_LOOK_ENEMY", new RpgScript.Command.Argument[] {	// 敵の方向を向く
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null)
			}),
			new RpgScript.Command(130005150, "@PLAYER_LOOK_CHARACTER", new RpgScript.Command.Argument[] {	// プレイヤーが対象キャラクターの方向を向く
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			// キャラクタースクリプト
			new RpgScript.Command(130005100, "@CHARACTER_SCRIPT_SET", new RpgScript.Command.Argument[] {	// セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			// キャラクター足音SE
			new RpgScript.Command(130006000, "@CHARACTER_FOOT_STEP_SOUND_ENABLE", new RpgScript.Command.Argument[] {	// 有効に
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130006100, "@CHARACTER_FOOT_STEP_SOUND_DISABLE", new RpgScript.Command.Argument[] {	// 無効に
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			// キャラクター生命点関係
			new RpgScript.Command(130007000, "@CHARACTER_LIFE_POINT_SET", new RpgScript.Command.Argument[] {	// 生命点セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130007050, "@CHARACTER_LIFE_POINT_GET", new RpgScript.Command.Argument[] {	// 生命点取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130007100, "@CHARACTER_LIFE_POINT_MAX_SET", new RpgScript.Command.Argument[] {	// 生命点最大値セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130007150, "@CHARACTER_LIFE_POINT_MAX_GET", new RpgScript.Command.Argument[] {	// 生命点最大値取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130007160, "@CHARACTER_LIFE_POINT_ADD", new RpgScript.Command.Argument[] {	// 生命点加算
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130007200, "@CHARACTER_POISONED_SET", new RpgScript.Command.Argument[] {	// 毒状態にする
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, string.Empty),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130007250, "@CHARACTER_POISONED_CHECK", new RpgScript.Command.Argument[] {	// 毒状態[どく]になっているかチェック
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// キャラクターダメージ関係
			new RpgScript.Command(130009000, "@CHARACTER_DAMAGE_FROM", new RpgScript.Command.Argument[] {	// から受けるダメージ
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, string.Empty)
			}),
			new RpgScript.Command(130009100, "@CHARACTER_HIT_ENABLE", new RpgScript.Command.Argument[] {	// 衝突判定を有効
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130009200, "@CHARACTER_HIT_DISABLE", new RpgScript.Command.Argument[] {	// 衝突判定除外
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130009300, "@CHARACTER_COLOR_SET", new RpgScript.Command.Argument[] {	// 色セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "COLOR_")
			}),
			new RpgScript.Command(130009400, "@CHARACTER_MASK_LEVEL_SET", new RpgScript.Command.Argument[] {	// マスクレベルセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130009500, "@CHARACTER_NO_DAMAGE_TIME_GET", new RpgScript.Command.Argument[] {	// ダメージなし時間取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// 敵
			new RpgScript.Command(130010000, "@ENEMY_CREATE", new RpgScript.Command.Argument[] {	// 作成
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null)
			}),
			new RpgScript.Command(130010100, "@ENEMY_CREATE_WAIT", new RpgScript.Command.Argument[] {	// 作成待機
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 150000, 159999, null)
			}),
			new RpgScript.Command(130010200, "@ENEMY_DELETE", new RpgScript.Command.Argument[] {	// 削除
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null)
			}),
			new RpgScript.Command(130010300, "@ENEMY_POSITION_SET", new RpgScript.Command.Argument[] {	// 位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130010400, "@ENEMY_POSITION_GET", new RpgScript.Command.Argument[] {	// 位置取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130010410, "@ENEMY_POSITION_OFFSET_SET", new RpgScript.Command.Argument[] {	// 位置オフセットセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130010420, "@ENEMY_POSITION_OFFSET_GET", new RpgScript.Command.Argument[] {	// 位置オフセット取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130010430, "@ENEMY_POSITION_RAW_SET", new RpgScript.Command.Argument[] {	// 位置セットRAW
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130010440, "@ENEMY_POSITION_RAW_GET", new RpgScript.Command.Argument[] {	// 位置取得RAW
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130010500, "@ENEMY_POSITION_MOVE", new RpgScript.Command.Argument[] {	// 位置移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, string.Empty),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, string.Empty)
			}),
			new RpgScript.Command(130010600, "@ENEMY_POSITION_MOVE_BY_DIRECTION", new RpgScript.Command.Argument[] {	// 方向指定で位置移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130010610, "@ENEMY_POSITION_MOVE_TO_BACK", new RpgScript.Command.Argument[] {	// 背面に位置移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130010700, "@ENEMY_POSITION_MOVE_WAIT", new RpgScript.Command.Argument[] {	// 位置移動待機
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 150000, 159999, null)
			}),
			new RpgScript.Command(130010710, "@ENEMY_POSITION_MOVING_CHECK", new RpgScript.Command.Argument[] {	// 位置移動中チェック
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130010720, "@ENEMY_POSITION_MOVE_CANCEL", new RpgScript.Command.Argument[] {	// 位置移動キャンセル
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 150000, 159999, null)
			}),
			new RpgScript.Command(130011000, "@ENEMY_SHOW", new RpgScript.Command.Argument[] {	// 表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null)
			}),
			new RpgScript.Command(130011100, "@ENEMY_HIDE", new RpgScript.Command.Argument[] {	// 非表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null)
			}),
			new RpgScript.Command(130011110, "@ENEMY_SHADOW_SHOW", new RpgScript.Command.Argument[] {	// 影表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null)
			}),
			new RpgScript.Command(130011120, "@ENEMY_SHADOW_HIDE", new RpgScript.Command.Argument[] {	// 影非表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null)
			}),
			new RpgScript.Command(130011200, "@ENEMY_DIRECTION_SET", new RpgScript.Command.Argument[] {	// キャラクターの方向転換
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "DIRECTION_")
			}),
			new RpgScript.Command(130011300, "@ENEMY_DIRECTION_GET", new RpgScript.Command.Argument[] {	// キャラクターの方向を取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130011400, "@ENEMY_ACTION_SET", new RpgScript.Command.Argument[] {	// アクションセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ACTION_")
			}),
			new RpgScript.Command(130011500, "@ENEMY_ACTION_GET", new RpgScript.Command.Argument[] {	// アクション取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130011600, "@ENEMY_MOVE_SPEED_SET", new RpgScript.Command.Argument[] {	// 移動速度セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "MOVE_SPEED_")
			}),
			new RpgScript.Command(130011900, "@ENEMY_JUMP_START", new RpgScript.Command.Argument[] {	// ジャンプ開始
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "JUMP_KIND_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130012000, "@ENEMY_JUMP_WAIT", new RpgScript.Command.Argument[] {	// ジャンプ終了待機
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null)
			}),
			new RpgScript.Command(130012100, "@ENEMY_JUMP_END", new RpgScript.Command.Argument[] {	// ジャンプ終了
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null)
			}),
			new RpgScript.Command(130017000, "@ENEMY_LIFE_POINT_SET", new RpgScript.Command.Argument[] {	// 生命点セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130017050, "@ENEMY_LIFE_POINT_GET", new RpgScript.Command.Argument[] {	// 生命点取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130017100, "@ENEMY_LIFE_POINT_MAX_SET", new RpgScript.Command.Argument[] {	// 生命点最大値セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130017150, "@ENEMY_LIFE_POINT_MAX_GET", new RpgScript.Command.Argument[] {	// 生命点最大値取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130019000, "@ENEMY_BEHAVIOR_ENABLE", new RpgScript.Command.Argument[] {	// 行動有効
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null)
			}),
			new RpgScript.Command(130019100, "@ENEMY_BEHAVIOR_DISABLE", new RpgScript.Command.Argument[] {	// 行動無効
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null)
			}),
			new RpgScript.Command(130019200, "@ENEMY_PAUSE", new RpgScript.Command.Argument[] {	// 行動停止
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, string.Empty)
			}),
			new RpgScript.Command(130019300, "@ENEMY_HIT_ENABLE", new RpgScript.Command.Argument[] {	// 衝突判定を有効
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null)
			}),
			new RpgScript.Command(130019400, "@ENEMY_HIT_DISABLE", new RpgScript.Command.Argument[] {	// 衝突判定除外
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null)
			}),
			new RpgScript.Command(130019410, "@ENEMY_EXISTS_ENABLE", new RpgScript.Command.Argument[] {	// 存在するフラグを有効
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null)
			}),
			new RpgScript.Command(130019420, "@ENEMY_EXISTS_DISABLE", new RpgScript.Command.Argument[] {	// 存在するフラグを無効
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null)
			}),
			new RpgScript.Command(130019500, "@ENEMY_COLOR_SET", new RpgScript.Command.Argument[] {	// 色セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "COLOR_")
			}),
			// アイテム
			new RpgScript.Command(130020000, "@ITEM_CREATE", new RpgScript.Command.Argument[] {	// 作成
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null)
			}),
			new RpgScript.Command(130020100, "@ITEM_CREATE_WAIT", new RpgScript.Command.Argument[] {	// 作成待機
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 130000, 139999, null)
			}),
			new RpgScript.Command(130020200, "@ITEM_DELETE", new RpgScript.Command.Argument[] {	// 削除
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null)
			}),
			new RpgScript.Command(130020300, "@ITEM_POSITION_SET", new RpgScript.Command.Argument[] {	// 位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130020400, "@ITEM_POSITION_GET", new RpgScript.Command.Argument[] {	// 位置取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130020410, "@ITEM_POSITION_OFFSET_SET", new RpgScript.Command.Argument[] {	// 位置オフセットセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130020420, "@ITEM_POSITION_OFFSET_GET", new RpgScript.Command.Argument[] {	// 位置オフセット取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130020430, "@ITEM_POSITION_RAW_SET", new RpgScript.Command.Argument[] {	// 位置セットRAW
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130020440, "@ITEM_POSITION_RAW_GET", new RpgScript.Command.Argument[] {	// 位置取得RAW
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130020500, "@ITEM_POSITION_MOVE", new RpgScript.Command.Argument[] {	// 位置移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, string.Empty),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, string.Empty)
			}),
			new RpgScript.Command(130020600, "@ITEM_POSITION_MOVE_BY_DIRECTION", new RpgScript.Command.Argument[] {	// 方向指定で位置移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130020610, "@ITEM_POSITION_MOVE_TO_BACK", new RpgScript.Command.Argument[] {	// 背面に位置移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130020700, "@ITEM_POSITION_MOVE_WAIT", new RpgScript.Command.Argument[] {	// 位置移動待機
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 130000, 139999, null)
			}),
			new RpgScript.Command(130020710, "@ITEM_POSITION_MOVING_CHECK", new RpgScript.Command.Argument[] {	// 位置移動中チェック
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130020720, "@ITEM_POSITION_MOVE_CANCEL", new RpgScript.Command.Argument[] {	// 位置移動キャンセル
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 130000, 139999, null)
			}),
			new RpgScript.Command(130021000, "@ITEM_SHOW", new RpgScript.Command.Argument[] {	// 表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null)
			}),
			new RpgScript.Command(130021100, "@ITEM_HIDE", new RpgScript.Command.Argument[] {	// 非表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null)
			}),
			new RpgScript.Command(130021110, "@ITEM_SHADOW_SHOW", new RpgScript.Command.Argument[] {	// 影表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null)
			}),
			new RpgScript.Command(130021120, "@ITEM_SHADOW_HIDE", new RpgScript.Command.Argument[] {	// 影非表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null)
			}),
			new RpgScript.Command(130021200, "@ITEM_GLITTER_ENABLE", new RpgScript.Command.Argument[] {	// 輝きエフェクト表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null)
			}),
			new RpgScript.Command(130021300, "@ITEM_GLITTER_DISABLE", new RpgScript.Command.Argument[] {	// 輝きエフェクト非表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null)
			}),
			new RpgScript.Command(130021400, "@ITEM_COLOR_SET", new RpgScript.Command.Argument[] {	// 色セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "COLOR_")
			}),
			new RpgScript.Command(130021500, "@ITEM_JUMP_START", new RpgScript.Command.Argument[] {	// ジャンプ開始
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "JUMP_KIND_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130021600, "@ITEM_JUMP_WAIT", new RpgScript.Command.Argument[] {	// ジャンプ終了待機
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null)
			}),
			new RpgScript.Command(130021700, "@ITEM_JUMP_END", new RpgScript.Command.Argument[] {	// ジャンプ終了
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null)
			}),
			new RpgScript.Command(130021800, "@ITEM_MOVE_SPEED_SET", new RpgScript.Command.Argument[] {	// 移動速度セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "MOVE_SPEED_")
			}),
			// ギミック
			new RpgScript.Command(130030000, "@GIMMICK_CREATE", new RpgScript.Command.Argument[] {	// 作成
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null)
			}),
			new RpgScript.Command(130030100, "@GIMMICK_CREATE_WAIT", new RpgScript.Command.Argument[] {	// 作成待機
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 170000, 179999, null)
			}),
			new RpgScript.Command(130030200, "@GIMMICK_DELETE", new RpgScript.Command.Argument[] {	// 削除
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null)
			}),
			new RpgScript.Command(130030300, "@GIMMICK_POSITION_SET", new RpgScript.Command.Argument[] {	// 位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130030400, "@GIMMICK_POSITION_GET", new RpgScript.Command.Argument[] {	// 位置取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130030410, "@GIMMICK_POSITION_OFFSET_SET", new RpgScript.Command.Argument[] {	// 位置オフセットセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130030420, "@GIMMICK_POSITION_OFFSET_GET", new RpgScript.Command.Argument[] {	// 位置オフセット取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130030430, "@GIMMICK_POSITION_RAW_SET", new RpgScript.Command.Argument[] {	// 位置セットRAW
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130030440, "@GIMMICK_POSITION_RAW_GET", new RpgScript.Command.Argument[] {	// 位置取得RAW
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130030500, "@GIMMICK_POSITION_MOVE", new RpgScript.Command.Argument[] {	// 位置移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, string.Empty),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, string.Empty)
			}),
			new RpgScript.Command(130030600, "@GIMMICK_POSITION_MOVE_BY_DIRECTION", new RpgScript.Command.Argument[] {	// 方向指定で位置移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130030610, "@GIMMICK_POSITION_MOVE_TO_BACK", new RpgScript.Command.Argument[] {	// 背面に位置移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "DIRECTION_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130030700, "@GIMMICK_POSITION_MOVE_WAIT", new RpgScript.Command.Argument[] {	// 位置移動待機
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 170000, 179999, null)
			}),
			new RpgScript.Command(130030710, "@GIMMICK_POSITION_MOVING_CHECK", new RpgScript.Command.Argument[] {	// 位置移動中チェック
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130030720, "@GIMMICK_POSITION_MOVE_CANCEL", new RpgScript.Command.Argument[] {	// 位置移動キャンセル
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 170000, 179999, null)
			}),
			new RpgScript.Command(130030730, "@GIMMICK_POSITION_MOVE_END", new RpgScript.Command.Argument[] {	// 位置移動終了
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 170000, 179999, null)
			}),
			new RpgScript.Command(130030800, "@GIMMICK_ROTATION_SET", new RpgScript.Command.Argument[] {	// 回転セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130030810, "@GIMMICK_ROTATION_MOVE", new RpgScript.Command.Argument[] {	// 回転移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130030820, "@GIMMICK_ROTATION_MOVE_WAIT", new RpgScript.Command.Argument[] {	// 回転移動待機
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 170000, 179999, null)
			}),
			new RpgScript.Command(130031000, "@GIMMICK_SHOW", new RpgScript.Command.Argument[] {	// 表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null)
			}),
			new RpgScript.Command(130031100, "@GIMMICK_HIDE", new RpgScript.Command.Argument[] {	// 非表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null)
			}),
			new RpgScript.Command(130031110, "@GIMMICK_SHADOW_SHOW", new RpgScript.Command.Argument[] {	// 影表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null)
			}),
			new RpgScript.Command(130031120, "@GIMMICK_SHADOW_HIDE", new RpgScript.Command.Argument[] {	// 影非表示
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null)
			}),
			new RpgScript.Command(130031400, "@GIMMICK_ACTION_SET", new RpgScript.Command.Argument[] {	// アクションセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ACTION_")
			}),
			new RpgScript.Command(130031500, "@GIMMICK_ACTION_GET", new RpgScript.Command.Argument[] {	// アクション取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130031600, "@GIMMICK_MOVE_SPEED_SET", new RpgScript.Command.Argument[] {	// 移動速度セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "MOVE_SPEED_")
			}),
			new RpgScript.Command(130031700, "@GIMMICK_EXCLUDE_MOVE_SET", new RpgScript.Command.Argument[] {	// 移動除外セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, string.Empty)
			}),
			new RpgScript.Command(130031800, "@GIMMICK_SIZE_GET", new RpgScript.Command.Argument[] {	// サイズ取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130031900, "@GIMMICK_COLOR_SET", new RpgScript.Command.Argument[] {	// 色セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "COLOR_")
			}),
			// プレイヤー
			new RpgScript.Command(130100000, "@PLAYER_SET", new RpgScript.Command.Argument[] {	// セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130100050, "@PLAYER_RESET", new RpgScript.Command.Argument[0]),	// リセット
			new RpgScript.Command(130100100, "@PLAYER_GET", new RpgScript.Command.Argument[] {	// 取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130100200, "@PLAYER_MOVE_TO_DIRECTION", new RpgScript.Command.Argument[] {	// 移動先の方向
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "DIRECTION_")
			}),
			// パーティメンバー
			new RpgScript.Command(130101000, "@PARTY_MEMBER_ADD", new RpgScript.Command.Argument[] {	// 追加
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130101100, "@PARTY_MEMBER_REMOVE", new RpgScript.Command.Argument[] {	// 除外
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130101110, "@PARTY_MEMBER_REMOVE_ALL", new RpgScript.Command.Argument[0]),	// 追加済みメンバー削除
			new RpgScript.Command(130101200, "@PARTY_MEMBER_GET", new RpgScript.Command.Argument[] {	// フィールド上のパーティメンバーを取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 10, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130101300, "@PARTY_MEMBER_COUNT_GET", new RpgScript.Command.Argument[] {	// フィールド上のパーティメンバー数取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130101310, "@PARTY_MEMBER_EXISTS_CHECK", new RpgScript.Command.Argument[] {	// 存在チェック
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130101400, "@PARTY_MEMBER_STORE", new RpgScript.Command.Argument[0]),	// 格納
			new RpgScript.Command(130101500, "@PARTY_MEMBER_RESTORE", new RpgScript.Command.Argument[0]),	// 復元
			new RpgScript.Command(130101600, "@PARTY_MEMBER_STORED_GET", new RpgScript.Command.Argument[] {	// パーティメンバーを取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 0, 10, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130101700, "@PARTY_MEMBER_STORED_COUNT_GET", new RpgScript.Command.Argument[] {	// パーティメンバー数取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130101950, "@PARTY_MEMBER_DIRECTION_SET", new RpgScript.Command.Argument[] {	// 方向セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "DIRECTION_")
			}),
			new RpgScript.Command(130101955, "@PARTY_MEMBER_DIRECTION_TEMP_SAVE", new RpgScript.Command.Argument[0]),	// 方向を一時的にセーブ
			new RpgScript.Command(130101956, "@PARTY_MEMBER_DIRECTION_TEMP_LOAD", new RpgScript.Command.Argument[0]),	// 方向を一時的にロード
			new RpgScript.Command(130102000, "@PARTY_MEMBER_ACTION_SET", new RpgScript.Command.Argument[] {	// アクションセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ACTION_")
			}),
			new RpgScript.Command(130102050, "@PARTY_MEMBER_MOVE_SPEED_SET", new RpgScript.Command.Argument[] {	// 移動速度セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "MOVE_SPEED_")
			}),
			new RpgScript.Command(130102100, "@PARTY_MEMBER_FEELING_SET", new RpgScript.Command.Argument[] {	// 感情アクションセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "FEELING_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, string.Empty)
			}),
			new RpgScript.Command(130002500, "@PARTY_MEMBER_JUMP_START", new RpgScript.Command.Argument[] {	// ジャンプ開始
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "JUMP_KIND_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130002510, "@PARTY_MEMBER_JUMP_WAIT", new RpgScript.Command.Argument[0]),	// ジャンプ終了待機
			new RpgScript.Command(130002520, "@PARTY_MEMBER_JUMP_END", new RpgScript.Command.Argument[0]),	// ジャンプ終了
			// パーティメンバー方向制御
			new RpgScript.Command(130103000, "@PARTY_MEMBER_LOOK_PLAYER", new RpgScript.Command.Argument[0]),	// プレイヤーの方向を向く
			new RpgScript.Command(130103010, "@PARTY_MEMBER_LOOK_CHARACTER", new RpgScript.Command.Argument[] {	// キャラクターの方向を向く
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_")
			}),
			new RpgScript.Command(130103020, "@PARTY_MEMBER_LOOK_ENEMY", new RpgScript.Command.Argument[] {	// 敵の方向を向く
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null)
			}),
			// パーティメンバー生命点関係
			new RpgScript.Command(130103100, "@PARTY_MEMBER_LIFE_POINT_ADD", new RpgScript.Command.Argument[] {	// 生命点をフィールド上の全パーティメンバーに加算する
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130103200, "@PARTY_MEMBER_POISONED_SET", new RpgScript.Command.Argument[] {	// 毒状態にする
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, string.Empty),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130103250, "@PARTY_MEMBER_POISONED_CHECK", new RpgScript.Command.Argument[] {	// 毒状態[どく]になっているかチェック
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(130103500, "@PARTY_MEMBER_LOWEST_LIFE_POINT_GET", new RpgScript.Command.Argument[] {	// フィールド上のパーティメンバーで最も低い生命点を取得
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// パーティメンバーダメージ関係
			new RpgScript.Command(130103600, "@PARTY_MEMBER_DAMAGE_FROM", new RpgScript.Command.Argument[] {	// から受けるダメージ
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, string.Empty)
			}),
			// パーティメンバー色関係
			new RpgScript.Command(130103700, "@PARTY_MEMBER_COLOR_SET", new RpgScript.Command.Argument[] {	// 色セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "COLOR_")
			}),
			new RpgScript.Command(130103800, "@PARTY_MEMBER_MASK_LEVEL_SET", new RpgScript.Command.Argument[] {	// マスクレベルセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			// メッセージ
			new RpgScript.Command(140000000, "@MESSAGE_OPEN", new RpgScript.Command.Argument[] {	// オープン
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "FACE_WINDOW_POSITION_")
			}),
			new RpgScript.Command(140000100, "@MESSAGE_PLAY", new RpgScript.Command.Argument[] {	// 再生
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "STRING_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "STRING_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "STRING_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "STRING_")
			}),
			new RpgScript.Command(140000200, "@MESSAGE_CLOSE", new RpgScript.Command.Argument[0]),	// クローズ
			// イベント絵
			new RpgScript.Command(140001000, "@EVENT_PICTURE_CREATE", new RpgScript.Command.Argument[] {	// 作成
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 1, 57, null)
			}),
			new RpgScript.Command(140001100, "@EVENT_PICTURE_CREATE_WAIT", new RpgScript.Command.Argument[0]),	// 作成待機
			new RpgScript.Command(140001200, "@EVENT_PICTURE_DELETE", new RpgScript.Command.Argument[0]),	// 削除
			new RpgScript.Command(140001300, "@EVENT_PICTURE_SCENE_SET", new RpgScript.Command.Argument[] {	// シーンセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 1, 57, null)
			}),
			new RpgScript.Command(140001400, "@EVENT_PICTURE_POSITION_SET", new RpgScript.Command.Argument[] {	// 位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(140001500, "@EVENT_PICTURE_POSITION_MOVE", new RpgScript.Command.Argument[] {	// 位置移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			// 選択肢
			new RpgScript.Command(140002000, "@SELECT_WINDOW_OPEN", new RpgScript.Command.Argument[] {	// オープン
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(140002010, "@SELECT_WINDOW_WAIT", new RpgScript.Command.Argument[0]),	// 待機																																										// アイテム確認ダイアログ
			new RpgScript.Command(140002800, "@ITEM_CONFIRM_DIALOG_OPEN", new RpgScript.Command.Argument[] {	// オープン
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ITEM_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(140002900, "@ITEM_CONFIRM_DIALOG_WAIT", new RpgScript.Command.Argument[0]),	// 待機																																									// アイテム取得ダイアログ
			new RpgScript.Command(140003000, "@ITEM_GET_DIALOG_OPEN", new RpgScript.Command.Argument[] {	// オープン
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ITEM_")
			}),
			new RpgScript.Command(140003100, "@ITEM_GET_DIALOG_WAIT", new RpgScript.Command.Argument[0]),	// 待機																																									// YesNoダイアログ
			new RpgScript.Command(140003200, "@YES_NO_DIALOG_OPEN", new RpgScript.Command.Argument[] {	// オープン
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "STRING_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "STRING_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "STRING_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "STRING_")
			}),
			new RpgScript.Command(140003300, "@YES_NO_DIALOG_WAIT", new RpgScript.Command.Argument[0]),	// 待機																																									// OKダイアログ
			new RpgScript.Command(140003400, "@OK_DIALOG_OPEN", new RpgScript.Command.Argument[] {	// オープン
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(140003500, "@OK_DIALOG_WAIT", new RpgScript.Command.Argument[0]),	// 待機																																										// 店ダイアログ
			new RpgScript.Command(140003600, "@SHOP_DIALOG_OPEN", new RpgScript.Command.Argument[] {	// オープン
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(140003700, "@SHOP_DIALOG_WAIT", new RpgScript.Command.Argument[0]),	// 待機																																										// ドキュメントビューア
			new RpgScript.Command(140010000, "@DOCUMENT_VIEW_OPEN", new RpgScript.Command.Argument[] {	// オープン
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ITEM_")
			}),
			new RpgScript.Command(140010100, "@DOCUMENT_VIEW_WAIT", new RpgScript.Command.Argument[0]),	// 待機
			new RpgScript.Command(140010200, "@MAP_VIEW_OPEN", new RpgScript.Command.Argument[] {	// マップビューオープン
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "ITEM_")
			}),
			new RpgScript.Command(140010300, "@MAP_VIEW_WAIT", new RpgScript.Command.Argument[0]),	// マップビュー待機																										// 残り時間表示
																																									// タイマー
			new RpgScript.Command(140020000, "@LIMIT_TIMER_SHOW", new RpgScript.Command.Argument[0]),	// 表示
			new RpgScript.Command(140020100, "@LIMIT_TIMER_HIDE", new RpgScript.Command.Argument[0]),	// 非表示
			// 店
			new RpgScript.Command(140030000, "@SHOP_OPEN", new RpgScript.Command.Argument[] {	// オープン
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "STORE_ITEM_TYPE_")
			}),
			new RpgScript.Command(140030100, "@SHOP_WAIT", new RpgScript.Command.Argument[0]),	// 待機																										// ゲーム																																				// MGパーツ嵌め込みゲーム
			new RpgScript.Command(150000000, "@MG_PARTS_FIT_OPEN", new RpgScript.Command.Argument[] {	// オープン
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "MG_PARTS_TYPE_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "MG_PARTS_TYPE_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "MG_PARTS_TYPE_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "MG_PARTS_TYPE_")
			}),
			new RpgScript.Command(150000100, "@MG_PARTS_FIT_CLOSE", new RpgScript.Command.Argument[0]),	// クローズ
			new RpgScript.Command(150000200, "@MG_PARTS_FIT_PARTS_SET", new RpgScript.Command.Argument[] {	// 画面上にパーツをセットさせる
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "MG_PARTS_TYPE_")
			}),
			new RpgScript.Command(150000300, "@MG_PARTS_FIT_PARTS_RESET", new RpgScript.Command.Argument[] {	// 画面上のパーツをリセットさせる
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "MG_PARTS_TYPE_")
			}),
			new RpgScript.Command(150000400, "@MG_PARTS_FIT_PARTS_FIT", new RpgScript.Command.Argument[] {	// 画面上のパーツをフィットさせる
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "MG_PARTS_TYPE_")
			}),
			new RpgScript.Command(150000500, "@MG_PARTS_FIT_PARTS_FIT_WAIT", new RpgScript.Command.Argument[0]),	// 画面上のパーツがフィットするまで待つ
																																								// MG数値入力ゲーム
			new RpgScript.Command(150001000, "@MG_NUMERIC_INPUT_OPEN", new RpgScript.Command.Argument[] {	// オープン
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 1, 9, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 1, 9, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 1, 9, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 1, 9, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 1, 9, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 1, 9, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 1, 9, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 1, 9, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, 1, 9, null)
			}),
			new RpgScript.Command(150001100, "@MG_NUMERIC_INPUT_CLOSE", new RpgScript.Command.Argument[0]),	// クローズ
			new RpgScript.Command(150001200, "@MG_NUMERIC_INPUT_WAIT", new RpgScript.Command.Argument[] {	// 待機
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150001300, "@MG_NUMERIC_INPUT_NUMBER_SET", new RpgScript.Command.Argument[] {	// 数値セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 1, 9, null)
			}),
			new RpgScript.Command(150001400, "@MG_NUMERIC_INPUT_NUMBER_RESET", new RpgScript.Command.Argument[] {	// 数値リセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 1, 9, null)
			}),
			new RpgScript.Command(150002000, "@MG_ALPHABETIC_INPUT_OPEN", new RpgScript.Command.Argument[0]),	// オープン
			new RpgScript.Command(150002100, "@MG_ALPHABETIC_INPUT_CLOSE", new RpgScript.Command.Argument[0]),	// クローズ
			new RpgScript.Command(150002200, "@MG_ALPHABETIC_INPUT_WAIT", new RpgScript.Command.Argument[] {	// 待機
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Variable, false, -2147483648, 2147483647, null)
			}),
			// スタッフクレジット
			new RpgScript.Command(150010000, "@CREDIT_CREATE", new RpgScript.Command.Argument[0]),	// クレジット作成命令
			new RpgScript.Command(150010100, "@CREDIT_CREATE_WAIT", new RpgScript.Command.Argument[0]),	// 作成待機
			new RpgScript.Command(150010200, "@CREDIT_DELETE", new RpgScript.Command.Argument[0]),	// 削除
			new RpgScript.Command(150010300, "@CREDIT_TEXT_SET", new RpgScript.Command.Argument[] {	// クレジット文章を変更
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150010400, "@CREDIT_TEXT_POSITION_SET", new RpgScript.Command.Argument[] {	// テキストの位置をセットする
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150010500, "@CREDIT_TEXT_POSITION_MOVE", new RpgScript.Command.Argument[] {	// テキストの位置を移動する
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150010600, "@CREDIT_TEXT_POSITION_MOVE_WAIT", new RpgScript.Command.Argument[0]),	// 位置移動待機
			new RpgScript.Command(150010700, "@CREDIT_TEXT_ALPHA_SET", new RpgScript.Command.Argument[] {	// テキストのアルファ値をセットする
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150010800, "@CREDIT_TEXT_ALPHA_MOVE", new RpgScript.Command.Argument[] {	// テキストのアルファ値を移動させる
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150010900, "@CREDIT_TEXT_ALPHA_MOVE_WAIT", new RpgScript.Command.Argument[0]),	// アルファ値移動待機
			new RpgScript.Command(150011000, "@CREDIT_TEXT_SHOW", new RpgScript.Command.Argument[0]),	// テキスト表示命令
			new RpgScript.Command(150011100, "@CREDIT_TEXT_HIDE", new RpgScript.Command.Argument[0]),	// テキスト非表示命令
			new RpgScript.Command(150011200, "@CREDIT_PICTURE_SET", new RpgScript.Command.Argument[] {	// クレジット画像を変更
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150011300, "@CREDIT_PICTURE_POSITION_SET", new RpgScript.Command.Argument[] {	// 画像の位置をセットする
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150011400, "@CREDIT_PICTURE_POSITION_MOVE", new RpgScript.Command.Argument[] {	// 画像の位置を移動する
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150011500, "@CREDIT_PICTURE_POSITION_MOVE_WAIT", new RpgScript.Command.Argument[0]),	// 位置移動待機
			new RpgScript.Command(150011600, "@CREDIT_PICTURE_ALPHA_SET", new RpgScript.Command.Argument[] {	// 画像のアルファ値をセットする
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150011700, "@CREDIT_PICTURE_ALPHA_MOVE", new RpgScript.Command.Argument[] {	// 画像のアルファ値を移動させる
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150011800, "@CREDIT_PICTURE_ALPHA_MOVE_WAIT", new RpgScript.Command.Argument[0]),	// アルファ値移動待機
			new RpgScript.Command(150011900, "@CREDIT_PICTURE_SHOW", new RpgScript.Command.Argument[0]),	// 画像表示命令
			new RpgScript.Command(150012000, "@CREDIT_PICTURE_HIDE", new RpgScript.Command.Argument[0]),	// 画像非表示命令
			// チュートリアルメッセージ
			new RpgScript.Command(150015000, "@TUTORIAL_MESSAGE_OPEN", new RpgScript.Command.Argument[0]),	// オープン
			new RpgScript.Command(150015100, "@TUTORIAL_MESSAGE_PLAY", new RpgScript.Command.Argument[] {	// 再生
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "STRING_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "STRING_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "STRING_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, "STRING_")
			}),
			new RpgScript.Command(150015200, "@TUTORIAL_MESSAGE_CLOSE", new RpgScript.Command.Argument[0]),	// クローズ
			new RpgScript.Command(150015300, "@TUTORIAL_MESSAGE_POSITION_SET", new RpgScript.Command.Argument[] {	// テキストの位置をセットする
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			// 矢印
			new RpgScript.Command(150015400, "@TUTORIAL_ARROW_POSITION_SET", new RpgScript.Command.Argument[] {	// 位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150015410, "@TUTORIAL_ARROW_POSITION_SET_TO_CHARACTER", new RpgScript.Command.Argument[] {	// キャラクター位置に位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150015420, "@TUTORIAL_ARROW_POSITION_SET_TO_ENEMY", new RpgScript.Command.Argument[] {	// 敵位置に位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150015430, "@TUTORIAL_ARROW_POSITION_SET_TO_ITEM", new RpgScript.Command.Argument[] {	// アイテム位置に位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150015440, "@TUTORIAL_ARROW_POSITION_SET_TO_GIMMICK", new RpgScript.Command.Argument[] {	// ギミック位置に位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150015500, "@TUTORIAL_ARROW_POSITION_MOVE", new RpgScript.Command.Argument[] {	// 位置移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150015600, "@TUTORIAL_ARROW_POSITION_MOVE_WAIT", new RpgScript.Command.Argument[0]),	// 位置移動待機
			new RpgScript.Command(150015700, "@TUTORIAL_ARROW_ROTATION_SET", new RpgScript.Command.Argument[] {	// 回転セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150015800, "@TUTORIAL_ARROW_SHOW", new RpgScript.Command.Argument[0]),	// 表示
			new RpgScript.Command(150015900, "@TUTORIAL_ARROW_HIDE", new RpgScript.Command.Argument[0]),	// 非表示
																																		// ターゲット
			new RpgScript.Command(150016000, "@TUTORIAL_TARGET_POSITION_SET", new RpgScript.Command.Argument[] {	// 位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150016010, "@TUTORIAL_TARGET_POSITION_SET_TO_CHARACTER", new RpgScript.Command.Argument[] {	// キャラクター位置に位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150016020, "@TUTORIAL_TARGET_POSITION_SET_TO_ENEMY", new RpgScript.Command.Argument[] {	// 敵位置に位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150016030, "@TUTORIAL_TARGET_POSITION_SET_TO_ITEM", new RpgScript.Command.Argument[] {	// アイテム位置に位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150016040, "@TUTORIAL_TARGET_POSITION_SET_TO_GIMMICK", new RpgScript.Command.Argument[] {	// ギミック位置に位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150016100, "@TUTORIAL_TARGET_POSITION_MOVE", new RpgScript.Command.Argument[] {	// 位置移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150016200, "@TUTORIAL_TARGET_POSITION_MOVE_WAIT", new RpgScript.Command.Argument[0]),	// 位置移動待機
			new RpgScript.Command(150016300, "@TUTORIAL_TARGET_SHOW", new RpgScript.Command.Argument[0]),	// 表示
			new RpgScript.Command(150016400, "@TUTORIAL_TARGET_HIDE", new RpgScript.Command.Argument[0]),	// 非表示
																																		// 指
			new RpgScript.Command(150016500, "@TUTORIAL_FINGER_POSITION_SET", new RpgScript.Command.Argument[] {	// 位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150016510, "@TUTORIAL_FINGER_POSITION_SET_TO_CHARACTER", new RpgScript.Command.Argument[] {	// キャラクター位置に位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, false, 0, 0, "CHARACTER_"),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150016520, "@TUTORIAL_FINGER_POSITION_SET_TO_ENEMY", new RpgScript.Command.Argument[] {	// 敵位置に位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 150000, 159999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150016530, "@TUTORIAL_FINGER_POSITION_SET_TO_ITEM", new RpgScript.Command.Argument[] {	// アイテム位置に位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 130000, 139999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150016540, "@TUTORIAL_FINGER_POSITION_SET_TO_GIMMICK", new RpgScript.Command.Argument[] {	// ギミック位置に位置セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, 170000, 179999, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, true, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150016600, "@TUTORIAL_FINGER_POSITION_MOVE", new RpgScript.Command.Argument[] {	// 位置移動
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Define, true, 0, 0, string.Empty)
			}),
			new RpgScript.Command(150016700, "@TUTORIAL_FINGER_POSITION_MOVE_WAIT", new RpgScript.Command.Argument[0]),	// 位置移動待機
			new RpgScript.Command(150016800, "@TUTORIAL_FINGER_ROTATION_SET", new RpgScript.Command.Argument[] {	// 回転セット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150016900, "@TUTORIAL_FINGER_SHOW", new RpgScript.Command.Argument[0]),	// 表示
			new RpgScript.Command(150017000, "@TUTORIAL_FINGER_HIDE", new RpgScript.Command.Argument[0]),	// 非表示
																																									// スクロールBG
			new RpgScript.Command(150020000, "@SCROLL_BG_CREATE", new RpgScript.Command.Argument[0]),	// スクロールBG作成命令
			new RpgScript.Command(150020100, "@SCROLL_BG_CREATE_WAIT", new RpgScript.Command.Argument[0]),	// 作成待機
			new RpgScript.Command(150020200, "@SCROLL_BG_DELETE", new RpgScript.Command.Argument[0]),	// スクロールBG削除命令
			new RpgScript.Command(150020300, "@SCROLL_BG_POSITION_SET", new RpgScript.Command.Argument[] {	// スクロールBGポジションセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null),
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			}),
			new RpgScript.Command(150020400, "@SCROLL_BG_SCROLL_SPEED_SET", new RpgScript.Command.Argument[] {	// スクロールBGスクロールスピードセット
				new RpgScript.Command.Argument(RpgScript.Command.Argument.Type.Number, false, -2147483648, 2147483647, null)
			})
		};
	}
}
