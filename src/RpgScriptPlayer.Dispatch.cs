/*
 * Runs one pass of the script player. Each call to _Play fetches commands from
 * f_scripts[f_scriptNo] at f_commandIndex and sends each one by its ID to a Command_ handler
 * elsewhere in this partial class. The loop and the handlers share state through fields:
 * f_commandRunning says whether the current f_data still needs dispatching, f_commandTime counts
 * its dispatches, f_loopEnded ends the pass, and both branch flags are cleared at every fetch. A
 * null command stops playback. A pass that ends through f_loopEnded then moves the stage view to
 * follow f_cameraTarget, or re-applies the stage's own view position when there is no target.
 */
using UnityEngine;

namespace Evlelia {
    /// <summary>
    /// Rpgスクリプトプレイヤー
    /// </summary>
    public partial class RpgScriptPlayer : Task {
        // 再生
        void _Play() {
            // While f_playing is false the call does nothing at all. No command is fetched or
            // dispatched, and the camera step after the loop is skipped as well.
            if (!f_playing) return;

            // Cleared on every call so that a true value left from the last pass cannot skip the
            // loop at once. Nothing in this method sets it to true, so ending the loop is left to
            // the code the switch calls.
            f_loopEnded = false;
            // One call can run many commands back to back. When a handler clears f_commandRunning
            // and leaves f_loopEnded false, the next iteration fetches the following command
            // straight away, without waiting for another call. The exits written here are
            // f_loopEnded turning true, which leads on to the camera step, and the return after
            // Stop when the script has no command left.
            while (!f_loopEnded) { // スクリプトの途中で抜けるためのループ。Command_Exitでループを抜ける。
                // If f_commandRunning is still true from an earlier iteration or an earlier call,
                // this block is skipped and the same f_data is dispatched again; this is how one
                // command spans several dispatches. Example: a handler that leaves it true and
                // sets f_loopEnded runs again on the next call of _Play, with f_commandTime one
                // higher than before.
                if (!f_commandRunning) { // コマンドが実行中じゃない時はコマンドを取得
                    // Both branch flags are cleared before every fetch. A value a handler stores
                    // in them lasts only while that command is current and is gone as soon as the
                    // next command is fetched, whatever that next command is.
                    f_ifBranched = false;
                    f_selectCaseBranched = false;
                    // Set before the handler runs, so by default the command stays current. A
                    // handler that neither clears it nor sets f_loopEnded is dispatched again at
                    // once in the same loop. To move on to the next command, a handler has to set
                    // it to false, as the EndIf, EndSelect and default cases do.
                    f_commandRunning = true;
                    // Post-increment: the command at the cursor is read, and the cursor already
                    // points past it while its handler runs. Example: with f_commandIndex at 5,
                    // command 5 is fetched and the index becomes 6, so a handler that leaves the
                    // index alone lets command 6 come next. This is the only read of f_scriptNo
                    // and f_commandIndex in the method, so a handler that rewrites either one
                    // decides what the next fetch returns.
                    f_data = f_scripts[f_scriptNo].GetData(f_commandIndex++);
                    // A null from GetData is treated as the end of the script; any other result
                    // becomes the new current command.
                    if (f_data != null) { // コマンド有り
                        // Each freshly fetched command starts its count at 0. The first dispatch
                        // of a command always sees 0, and later dispatches of the same command see
                        // 1, 2 and so on.
                        f_commandTime = 0;
                    }else{ // コマンド無し
                        // Stop is called before the switch is reached, so f_data.ID is never read
                        // while f_data is null.
                        Stop();
                        // The return skips the camera step after the loop, so the view is not
                        // synced on the call that runs off the end of the script.
                        return;
                    }
                }
                // コマンド実行
                switch (f_data.ID) {
                    // フロー関数
                    case RpgScript.COMMAND_EXIT: Command_Exit(); break;                     // Exit(終了)
                    // TimeWait is the plainest case of a command that lasts. This method gives it
                    // no timing of its own beyond f_commandTime, which holds 0 on the first
                    // dispatch and rises by one on each later dispatch for as long as the handler
                    // keeps f_commandRunning true.
                    case RpgScript.COMMAND_TIME_WAIT: Command_TimeWait(); break;                  // TimeWait(指定時間待機)
                    // Waiting for a touch uses the same re-dispatch. This method neither reads
                    // input nor blocks; it only calls the handler again while the command stays
                    // current. A handler that also sets f_loopEnded lets _Play return between
                    // those calls.
                    case RpgScript.COMMAND_TOUCH_WAIT: Command_TouchWait(); break;                 // TouchWait(タッチ待機)
                    // Three IDs share one handler, so Command_If gets nothing from the dispatcher
                    // beyond f_data, whose ID still tells If, ElseIf and Else apart. f_ifBranched
                    // is always false when a command here is first dispatched, because it is
                    // cleared at every fetch.
                    case RpgScript.COMMAND_IF: case RpgScript.COMMAND_ELSEIF: case RpgScript.COMMAND_ELSE:
                                    Command_If(); break;                        // If～IfNot～IfOver(条件分岐)
                    // EndIf does no work of its own. Clearing f_commandRunning lets the next
                    // iteration fetch the following command inside the same call, and
                    // f_commandTime is still incremented after it, as after any case.
                    case RpgScript.COMMAND_ENDIF: f_commandRunning = false; break;           // EndIf(If文の終了)
                    // SelectCase has its own label and a handler separate from the one for the
                    // Case forms. Nothing in this method connects the two, and
                    // f_selectCaseBranched is false again at each fetch.
                    case RpgScript.COMMAND_SELECT_CASE: Command_SelectCase(); break;               // SelectCase～EndSelectCase(変数に値による分岐)
                    // Case, CaseIs and CaseTo all reach Command_Case, which can tell them apart
                    // only by f_data.ID. Adding another ID to this label list routes it to the
                    // same handler with no other change here.
                    case RpgScript.COMMAND_CASE: case RpgScript.COMMAND_CASE_IS: case RpgScript.COMMAND_CASE_TO: Command_Case(); break;// Case～CaseIs～CaseOver(変数に値による分岐)
                    // Like EndIf, EndSelect is only a marker to the dispatcher: the command
                    // finishes in one dispatch and the next command is fetched at once.
                    case RpgScript.COMMAND_END_SELECT: f_commandRunning = false; break;           // EndCase(Case文の終了)
                    // Goto and Gosub share Command_Goto and differ only in f_data.ID. Because the
                    // cursor was advanced before the handler runs, f_commandIndex already holds
                    // the position just after this command when Command_Goto is entered.
                    case RpgScript.COMMAND_GOTO: case RpgScript.COMMAND_GOSUB: Command_Goto(); break;     // Gt～Lb(ジャンプポイント)
                    // If Command_Return writes f_commandIndex, that value is what the next fetch
                    // reads, because the fetch reads the field afresh every time.
                    case RpgScript.COMMAND_RETURN: Command_Return(); break;                   // Return(元の位置に戻る)
                    // Jump has no statement of its own and falls through to the Call label, so
                    // both IDs run Command_Jump. C# allows this only because the Jump label has an
                    // empty body; putting a call under it would need its own break.
                    case RpgScript.COMMAND_JUMP:                                             // Jump(スクリプトジャンプ) 
                    case RpgScript.COMMAND_CALL: Command_Jump(); break;                     // JumpTouch(タッチしたオブジェクトのスクリプトにジャンプ)
                    // Back and BackOrExit go to separate handlers rather than to one handler with
                    // an ID test. The only difference the dispatcher sees between them is the ID.
                    case RpgScript.COMMAND_BACK: Command_Back(); break;                     // Back(スクリプトの戻る)
                    case RpgScript.COMMAND_BACK_OR_EXIT: Command_BackOrExit(); break;               // BackOrExit(スクリプトの戻る。戻り先がない時は終了)
                    case RpgScript.COMMAND_ARGS_GET: Command_ArgsGet(); break;                  // スクリプトに渡されてきた引数を取得
                    case RpgScript.COMMAND_SCRIPT_ID_GET: Command_ScriptIDGet(); break;              // スクリプトID取得
                    // No handler in this switch takes parameters, so every one of them reads its
                    // arguments from f_data. The dispatcher treats commands that act at once and
                    // commands that wait the same way; which of the two a command is depends
                    // wholly on what its handler does with f_commandRunning and f_loopEnded.
                    case RpgScript.COMMAND_SCRIPT_PLAY: Command_ScriptPlay(); break;               // ScriptPlay(スクリプト開始)
                    case RpgScript.COMMAND_SCRIPT_STOP: Command_ScriptStop(); break;               // ScriptStop(スクリプト終了)
                    case RpgScript.COMMAND_SCRIPT_PAUSE: Command_ScriptPause(); break;              // ScriptPause(スクリプト一時停止)
                    case RpgScript.COMMAND_SCRIPT_WAIT: Command_ScriptWait(); break;               // ScriptWait(スクリプト終了待機)
                    case RpgScript.COMMAND_SCRIPT_PLAYING_CHECK: Command_ScriptPlayingCheck(); break;       // スクリプト再生中チェック
                    // Event play, wait and check are separate IDs. Pairing a start with its wait
                    // is up to the script, since this switch never looks at more than the one
                    // current command.
                    case RpgScript.COMMAND_EVENT_PLAY: Command_EventPlay(); break;                // イベント再生開始
                    case RpgScript.COMMAND_EVENT_WAIT: Command_EventWait(); break;                // イベント終了待機
                    case RpgScript.COMMAND_EVENT_PLAYING_CHECK: Command_EventPlayingCheck(); break;        // EventPlayingCheck(イベント再生中チェック)
                    // The section comments in this switch only group cases for reading. They have
                    // no effect on which handler runs, so TextLoad sitting among the flow commands
                    // changes nothing in dispatch.
                    case RpgScript.COMMAND_TEXT_LOAD: Command_TextLoad(); break;                 // TextLoad(指定テキストIDを実ファイルへ)
                    // Enabling and disabling debug printing are two IDs routed to two handlers.
                    case RpgScript.COMMAND_DEBUG_PRINT_ENABLE: Command_DebugPrintEnable(); break;         // DebugPrintEnable(デバッグプリント表示オン)
                    case RpgScript.COMMAND_DEBUG_PRINT_DISABLE: Command_DebugPrintDisable(); break;        // DebugPrintDisable(デバッグプリント表示オフ)
                    // DoorOpenedCheck is placed here, while DoorOpen and DoorClose are routed in
                    // the stage section further down. The order and grouping of case labels has no
                    // effect on dispatch, because C# requires every case value in a switch to be
                    // distinct.
                    case RpgScript.COMMAND_DOOR_OPENED_CHECK: Command_DoorOpenedCheck(); break;          // DoorOpenedCheck(扉の開閉チェック)
                    case RpgScript.COMMAND_SYSTEM_PARAM_GET: Command_SystemParamGet(); break;           // システムパラメータを取得
                    // This ID is written as a literal rather than as an RpgScript constant. It
                    // must still differ from every other case value here, because C# rejects
                    // duplicate case values at compile time. A constant with the same value added
                    // to RpgScript and given its own case would therefore stop the build.
                    case 100002400: Command_StoreItemPurchasedCheck(); break;  // StoreItemPurchasedCheck(入手チェック)
                    // Also a literal. The switch matches it on the number alone, so it is
                    // unaffected by changes to RpgScript's named constants.
                    case 100002410: Command_DefenseUpEnabledCheck();  break;   // 防御力アップ取得済みチェック
                    case RpgScript.COMMAND_FPS_SET: Command_FpsSet(); break;                   // FpsSet(fps設定)
                    case RpgScript.COMMAND_GAME_PAUSE_CHECK: Command_GamePauseCheck(); break;           // Command_GamePauseCheck(ゲームポーズ中の状態をチェック)
                    // If the Skip handler moves ahead in the script, it can do so only by changing
                    // fields the fetch reads, such as f_commandIndex; this method has no other way
                    // to choose the next command.
                    case RpgScript.COMMAND_SKIP: Command_Skip(); break;                     // Command_Skip(指定箇所まで飛ばす)
                    case RpgScript.COMMAND_SKIP_CHECK: Command_SkipCheck(); break;                // Command_SkipCheck(飛ばし中かどうかチェック)
                    case RpgScript.COMMAND_SKIP_ENABLE: Command_SkipEnable(); break;               // Command_SkipEnable(可能ならスクリプト飛ばし中に飛ばせるよう有効にする)
                    case RpgScript.COMMAND_SKIP_DISABLE: Command_SkipDisable(); break;              // Command_SkipDisable(スクリプト飛ばし中に飛ばせないよう無効にする)
                    // サウンド系
                    case RpgScript.COMMAND_BGM_PLAY: Command_BgmPlay(); break;                  // BgmPlay(BGM再生)
                    case RpgScript.COMMAND_BGM_STOP: Command_BgmStop(); break;                  // BgmStop(BGM停止)
                    case RpgScript.COMMAND_BGM_VOLUME_SET: Command_BgmVolumeSet(); break;             // BgmVolumeSet(BGM音量設定)
                    case RpgScript.COMMAND_BGM_PITCH_SET: Command_BgmPitchSet(); break;              // BgmPitchSet(BGM音速設定)
                    // A play-wait, like every wait here, holds the script only while its handler
                    // leaves f_commandRunning true. The same f_data is handed back on each
                    // dispatch until the handler clears it.
                    case RpgScript.COMMAND_BGM_PLAY_WAIT: Command_BgmPlayWait(); break;              // BgmPlayWait(BGM再生終了待機)
                    case RpgScript.COMMAND_BGM_PLAYING_CHECK: Command_BgmPlayingCheck(); break;          // BgmPlayingCheck(BGM再生中チェック)
                    case RpgScript.COMMAND_SE_PLAY: Command_SePlay(); break;                   // SePlay(SE再生)
                    // SePlayOneShot has no BGM or jingle counterpart among the case labels.
                    case RpgScript.COMMAND_SE_PLAY_ONE_SHOT: Command_SePlayOneShot(); break;            // SePlayOneShot(SE一回再生)
                    case RpgScript.COMMAND_SE_STOP: Command_SeStop(); break;                   // SeStop(SE停止)
                    case RpgScript.COMMAND_SE_VOLUME_SET: Command_SeVolumeSet(); break;              // SeVolumeSet(SE音量設定)
                    case RpgScript.COMMAND_SE_PITCH_SET: Command_SePitchSet(); break;               // SePitchSet(SE速度設定)
                    case RpgScript.COMMAND_SE_PLAY_WAIT: Command_SePlayWait(); break;               // SePlayWait(SE再生終了待機)
                    case RpgScript.COMMAND_SE_PLAYING_CHECK: Command_SePlayingCheck(); break;           // SePlayingCheck(SE再生中チェック)
                    case RpgScript.COMMAND_JINGLE_PLAY: Command_JinglePlay(); break;               // JinglePlay( ジングル再生)
                    case RpgScript.COMMAND_JINGLE_STOP: Command_JingleStop(); break;               // JingleStop(ジングル停止)
                    case RpgScript.COMMAND_JINGLE_VOLUME_SET: Command_JingleVolumeSet(); break;          // JingleVolumeSet(ジングル音量設定)
                    case RpgScript.COMMAND_JINGLE_PITCH_SET: Command_JinglePitchSet(); break;           // JinglePitchSet(ジングル音速設定)
                    case RpgScript.COMMAND_JINGLE_PLAY_WAIT: Command_JinglePlayWait(); break;           // JinglePlayWait(ジングル再生終了待機)
                    case RpgScript.COMMAND_JINGLE_PLAYING_CHECK: Command_JinglePlayingCheck(); break;       // JinglePlayingCheck(ジングル再生中チェック)
                    // 変数系
                    case RpgScript.COMMAND_SIGNAL_SET: Command_SignalSet(); break;                // SignalSet(シグナル設定)
                    case RpgScript.COMMAND_SIGNAL_GET: Command_SignalGet(); break;                // SignalGet(シグナル取得)
                    case RpgScript.COMMAND_SIGNAL_RESET: Command_SignalReset(); break;              // SignalReset(シグナル解除)
                    case RpgScript.COMMAND_SIGNAL_RESET_WAIT: Command_SignalResetWait(); break;          // SignalResetWait(シグナル解除待機)
                    // The debug log and story check commands are dispatched like any other ID.
                    // Nothing in this switch filters them by build or by a debug setting.
                    case RpgScript.COMMAND_DEBUG_LOG: Command_DebugLog(); break;                 // DebugLog(エラーログ出力)
                    case RpgScript.COMMAND_DEBUG_STORY_FLAG_CHECK: Command_DebugStoryFlagCheck(); break;      // DebugStoryFlagCheck(ストーリーフラグチェック)
                    case RpgScript.COMMAND_DEBUG_STORY_MEMBER_CHECK: Command_DebugStoryMemberCheck(); break;    // DebugStoryMemberCheck(パーティメンバーの加入チェック)
                    case RpgScript.COMMAND_DEBUG_STORY_EVENT_CHECK: Command_DebugStoryEventCheck(); break;     // DebugStoryEventCheck(ストーリーイベントの進捗チェック)
                    // Six arithmetic IDs share Command_ParamMath, which can tell the operation
                    // only from f_data.ID. A new operator added to this label list is routed there
                    // with no other change in this method. Calc and Rand are not in this list and
                    // have their own handlers.
                    case RpgScript.COMMAND_PARAM_SET: case RpgScript.COMMAND_PARAM_ADD: case RpgScript.COMMAND_PARAM_SUB: case RpgScript.COMMAND_PARAM_MUL: case RpgScript.COMMAND_PARAM_DIV: case RpgScript.COMMAND_PARAM_MOD: 
                                    Command_ParamMath(); break;                // ParamMath(パラメータ数値演算)
                    case RpgScript.COMMAND_CALC: Command_ParamCalc(); break;                // ParamCalc(パラメータ文字演算)
                    case RpgScript.COMMAND_RAND: Command_ParamRand(); break;                // ParamRand(パラメータ乱数)
                    // Set, reset and read of a flag are three IDs with three handlers.
                    // FlagSetFromMapID is a fourth, separate ID and is not folded into FlagSet.
                    case RpgScript.COMMAND_FLAG_SET: Command_FlagSet(); break;                  // FlagSet(指定フラグをオンにする)
                    case RpgScript.COMMAND_FLAG_RESET: Command_FlagReset(); break;                // FlagReset(指定フラグをオフにする)
                    case RpgScript.COMMAND_FLAG_GET: Command_FlagGet(); break;                  // FlagGet(指定フラグの状態を取得)
                    case RpgScript.COMMAND_FLAG_SET_FROM_MAP_ID: Command_FlagSetFromMapID(); break;         // FlagSetFromMapID(指定ステージをビットフラグにして対応した位置にオンにする)
                    case RpgScript.COMMAND_ITEM_NAME_GET: Command_ItemNameGet(); break;              // ItemNameGet(アイテム名を取得)
                    case RpgScript.COMMAND_CHARACTER_NAME_GET: Command_CharacterNameGet(); break;         // CharacterNameGet(キャラクター名取得)
                    case RpgScript.COMMAND_PLAY_TIME_GET: Command_PlayTimeGet(); break;              // PlayTimeGet(プレイ時間を取得)
                    case RpgScript.COMMAND_EVENT_REST_TIME_SET: Command_EventRestTimeSet(); break;         // EventRestTimeSet(制限時間をストーリー保存変数に記録)
                    case RpgScript.COMMAND_EVENT_REST_TIME_GET: Command_EventRestTimeGet(); break;         // EventRestTimeGet(ストーリー保存変数から制限時間を取得)
                    case RpgScript.COMMAND_EVENT_REST_TIME_UPDATE_ENABLE: Command_EventRestTimeUpdateEnable(); break;// EventRestTimeUpdateEnable(制限時間をセットしたタイマーの時間反映を有効にする)
                    case RpgScript.COMMAND_EVENT_REST_TIME_UPDATE_DISABLE: Command_EventRestTimeUpdateDisable(); break;// EventRestTimeUpdateDisable(制限時間をセットしたタイマーの時間反映を無効にする)
                    // ビジュアル
                    case RpgScript.COMMAND_FADE_IN: Command_FadeIn(); break;                   // FadeIn(フェードイン)
                    case RpgScript.COMMAND_FADE_OUT: Command_FadeOut(); break;                  // FadeOut(フェードアウト)
                    // 所持物系
                    case RpgScript.COMMAND_ITEM_ADD: Command_ItemAdd(); break;                  // ItemAdd(アイテムを追加)
                    case RpgScript.COMMAND_ITEM_REMOVE: Command_ItemRemove(); break;               // ItemRemove(アイテムを削除)
                    case RpgScript.COMMAND_ITEM_REMOVE_BY_TRAY_NO: Command_ItemRemoveByTrayNo(); break;       // ItemRemoveByTrayNo(指定スロット番号のアイテムを削除)
                    case RpgScript.COMMAND_ITEM_CATEGORY_GET: Command_ItemCategoryGet(); break;          // ItemCategoryGet(アイテムのカテゴリーを取得)
                    case RpgScript.COMMAND_ITEM_AFTER_OBTAIN_SCRIPT_ID_GET: Command_ItemAfterObtainScriptIDGet(); break;// ItemAfterObtainScriptIDGet(アイテム入手後起動スクリプトIDを取得)
                    case RpgScript.COMMAND_ITEM_BELONGING_CHECK: Command_ItemBelongingCheck(); break;       // ItemBelongingCheck(所持チェック)
                    case RpgScript.COMMAND_ITEM_FULL_OF_BELONGING_CHECK: Command_ItemFullOfBelongingCheck(); break; // ItemFullOfBelongingCheck(満載チェック)
                    case RpgScript.COMMAND_ITEM_ADD_TO_BAG_CHECK: Command_ItemAddToBagCheck(); break;        // ItemAddToBagCheck(ガッチャンコの追加チェック)
                    case RpgScript.COMMAND_ITEM_OBTAIN: Command_ItemObtain(); break;               // ItemObtain(アイテム入手(機能IDで指定))
                    case RpgScript.COMMAND_ITEM_OBTAINED_CHECK: Command_ItemObtainedCheck(); break;        // ItemObtainedCheck(取得済みチェック)
                    // MapIDGet and the last map ID pair are separate IDs. The map chip number that
                    // the camera step writes into Work.playData after the loop is a different
                    // value, stored only when the camera target is the player.
                    case RpgScript.COMMAND_MAP_ID_GET: Command_MapIDGet(); break;                 // マップIDを取得
                    case RpgScript.COMMAND_LAST_MAP_ID_SET: Command_LastMapIDSet(); break;             // LastMapIDSet(最後にいたステージのマップIDをセット)
                    case RpgScript.COMMAND_LAST_MAP_ID_GET: Command_LastMapIDGet(); break;             // LastMapIDGet(最後にいたステージのマップIDを取得)
                    case RpgScript.COMMAND_MEDICINE_HEAL_POINT_GET: Command_MedicineHealPointGet(); break;     // MedicineHealPointGet(薬の回復量取得)
                    case RpgScript.COMMAND_MEDICINE_POISON_RECOVERY_CHECK: Command_MedicinePoisonRecoveryCheck(); break;// MedicinePoisonRecoveryCheck(薬の毒回復のチェック)
                    case RpgScript.COMMAND_MOVE_EVENT_ENABLE: Command_MoveEventEnable(); break;          // MoveEventEnable(ステージ移動用イベントを有効にする)
                    case RpgScript.COMMAND_MOVE_EVENT_DISABLE: Command_MoveEventDisable(); break;         // MoveEventDisable(ステージ移動用イベントを無効にする)
                    // ゲームプレイ系
                    case RpgScript.COMMAND_PLAYABLE_GIMMICK_EVENT_ID_GET: Command_PlayableGimmickEventIDGet(); break;// PlayableGimmickEventIDGet(遊べるギミックのイベントID取得)
                    case RpgScript.COMMAND_ITEM_USE_EVENT_ID_GET: Command_ItemUseEventIDGet(); break;        // ItemUseEventIDGet(アイテムの使用するイベントのイベントIDを取得)
                    case RpgScript.COMMAND_USE_ITEM_SET: Command_UseItemSet(); break;               // UseItemSet(アイテム使用セット)
                    case RpgScript.COMMAND_EQUIPPED_ITEM_TYPE_GET: Command_EquippedItemTypeGet(); break;      // EquippedItemTypeGet(装備中アイテム種別の取得)
                    case RpgScript.COMMAND_TARGET_ENEMY_GET: Command_TargetEnemyGet(); break;           // TargetEnemyGet(ターゲットしている敵オブジェクトID取得)
                    case RpgScript.COMMAND_TARGET_CURSOR_SET_TO_ENEMY: Command_TargetCursorSetToEnemy(); break;   // TargetCursorSetToEnemy(ターゲットカーソルを敵に指定)
                    case RpgScript.COMMAND_TARGET_CURSOR_RESET: Command_TargetCursorReset(); break;        // TargetCursorReset(ターゲットカーソルをリセット)
                    case RpgScript.COMMAND_DIRECTION_KEY_TYPE_GET: Command_DirectionKeyTypeGet(); break;      // DirectionKeyTypeGet(現在補助していない時の操作タイプ取得)
                    case RpgScript.COMMAND_DIRECTION_KEY_POSITION_SET: Command_DirectionKeyPositionSet(); break;  // DirectionKeyPositionSet(十字キー押した時の円の中心位置を指定)
                    case RpgScript.COMMAND_DIRECTION_KEY_POSITION_GET: Command_DirectionKeyPositionGet(); break;  // DirectionKeyPositionGet(十字キーの押してる方向から十字キー押した時の円の中心位置を取得)
                    case RpgScript.COMMAND_DIRECTION_KEY_DIRECTION_SET: Command_DirectionKeyDirectionSet(); break; // DirectionKeyDirectionSet(十字キー押した状態にさせる)
                    case RpgScript.COMMAND_DIRECTION_KEY_SHOW: Command_DirectionKeyShow(); break;         // DirectionKeyShow(プレイヤーの十字キー表示)
                    case RpgScript.COMMAND_DIRECTION_KEY_HIDE: Command_DirectionKeyHide(); break;         // DirectionKeyHide(プレイヤーの十字キー非表示)
                    case RpgScript.COMMAND_ATTACK_KEY_ENTRY: Command_AttackKeyEntry(); break;           // AttackKeyEntry(押されたボタンのIDを、アタックボタンの位置にする)
                    case RpgScript.COMMAND_ATTACK_KEY_POSITION_GET: Command_AttackKeyPositionGet(); break;     // AttackKeyPositionGet(攻撃ボタンの位置を取得)
                    case RpgScript.COMMAND_ATTACK_KEY_SHOW: Command_AttackKeyShow(); break;            // AttackKeyShow(プレイヤーの攻撃ボタン表示)
                    case RpgScript.COMMAND_ATTACK_KEY_HIDE: Command_AttackKeyHide(); break;            // AttackKeyHide(プレイヤーの攻撃ボタン非表示)
                    // カメラ関連
                    case RpgScript.COMMAND_CAMERA_TARGET_SET: Command_CameraTargetSet(); break;          // カメラターゲット設定
                    // The camera commands are the ones most tied to the end of this method. After
                    // the loop, f_cameraTarget decides whether the view follows an object or is
                    // re-applied from the stage. Any handler here that assigns f_cameraTarget
                    // therefore changes what that step does on the same call.
                    case RpgScript.COMMAND_CAMERA_TARGET_SET_TO_ENEMY: Command_CameraTargetSetToEnemy(); break;   // 敵のカメラターゲット設定
                    // If the reset leaves f_cameraTarget null, the step after the loop takes the
                    // Work.stage branch instead of following a target.
                    case RpgScript.COMMAND_CAMERA_TARGET_RESET: Command_CameraTargetReset(); break;        // カメラターゲットリセット
                    // When f_cameraTarget is still set, the end of the pass calls
                    // SetViewPositionOfStage with the target's position after every command has
                    // run. In that case the target, not a position set earlier in the pass,
                    // decides the view this pass ends with.
                    case RpgScript.COMMAND_CAMERA_POSITION_SET: Command_CameraPositionSet(); break;        // カメラのX座標、Y座標設定
                    case RpgScript.COMMAND_CAMERA_POSITION_GET: Command_CameraPositionGet(); break;        // カメラのX座標、Y座標取得
                    case RpgScript.COMMAND_CAMERA_POSITION_MOVE: Command_CameraPositionMove(); break;       // CameraPositionMove(カメラ移動)
                    case RpgScript.COMMAND_CAMERA_POSITION_MOVE_TO_CHARACTER: Command_CameraPositionMoveToCharacter(); break; // キャラクターにカメラを寄せる
                    case RpgScript.COMMAND_CAMERA_POSITION_MOVE_TO_ENEMY: Command_CameraPositionMoveToEnemy(); break;// 敵にカメラを寄せる
                    // Whether the move wait holds the script across calls depends only on its
                    // handler keeping the command current, as with the other waits.
                    case RpgScript.COMMAND_CAMERA_POSITION_MOVE_WAIT: Command_CameraPositionMoveWait(); break;   // CameraPositionMoveWait(カメラ移動終了待機)
                    // プレイヤー関係
                    case RpgScript.COMMAND_PLAYER_SET: Command_PlayerSet(); break;                // PlayerSet(プレイヤーキャラクター登録)
                    // Work.player is the object the camera step after the loop compares
                    // f_cameraTarget against. If PlayerSet or PlayerReset changes Work.player,
                    // that comparison sees the new value at the end of the same pass.
                    case RpgScript.COMMAND_PLAYER_RESET: Command_PlayerReset(); break;              // Player(プレイヤーキャラクター解除)
                    case RpgScript.COMMAND_PLAYER_GET: Command_PlayerGet(); break;                // PlayerGet(プレイヤーの情報取得)
                    case RpgScript.COMMAND_PLAYER_MOVE_TO_DIRECTION: Command_PlayerMoveToDirection(); break;    // PlayerMoveToDirection(プレイヤー移動方角設定)
                    // パーティメンバー関係
                    case RpgScript.COMMAND_PARTY_MEMBER_ADD: Command_PartyMemberAdd(); break;           // PartyMemberAdd(パーティメンバー加入)
                    case RpgScript.COMMAND_PARTY_MEMBER_REMOVE: Command_PartyMemberRemove(); break;        // PartyMemberRemove(パーティメンバー脱退)
                    case RpgScript.COMMAND_PARTY_MEMBER_REMOVE_ALL: Command_PartyMemberRemoveAll(); break;     // PartyMemberRemoveAll(パーティメンバー全員脱離)
                    case RpgScript.COMMAND_PARTY_MEMBER_GET: Command_PartyMemberGet(); break;           // PartyMemberGet(パーティメンバー取得)
                    case RpgScript.COMMAND_PARTY_MEMBER_COUNT_GET: Command_PartyMemberCountGet(); break;      // PartyMemberCountGet(パーティメンバーの数を取得)
                    case RpgScript.COMMAND_PARTY_MEMBER_EXISTS_CHECK: Command_PartyMemberExistsCheck(); break;   // PartyMemberExistsCheck(指定パーティメンバーの加入チェック)
                    // Each store or temporary save of party state and its matching restore or load
                    // are separate commands. This switch does nothing to check that a script
                    // issues them in order.
                    case RpgScript.COMMAND_PARTY_MEMBER_STORE: Command_PartyMemberStore(); break;         // PartyMemberStore(パーティメンバー保存)
                    case RpgScript.COMMAND_PARTY_MEMBER_RESTORE: Command_PartyMemberRestore(); break;       // PartyMemberRestore(パーティメンバー復元)
                    case RpgScript.COMMAND_PARTY_MEMBER_STORED_GET: Command_partyMemberStoredGet(); break;     // PartyMemberStoredGet(パーティメンバー保存リスト取得)
                    case RpgScript.COMMAND_PARTY_MEMBER_STORED_COUNT_GET: Command_PartyMemberStoredCountGet(); break;// PartyMemberStoredCountGet(パーティメンバー保存リストの数を取得)
                    case RpgScript.COMMAND_PARTY_MEMBER_DIRECTION_SET: Command_PartyMemberDirectionSet(); break;  // PartyMemberDirectionSet(パーティメンバー向き指定)
                    case RpgScript.COMMAND_PARTY_MEMBER_DIRECTION_TEMP_SAVE: Command_PartyMemberDirectionTempSave(); break;//　PartyMemberDirectionTempSave(一時変数にパーティメンバー向きを記録)
                    case RpgScript.COMMAND_PARTY_MEMBER_DIRECTION_TEMP_LOAD: Command_PartyMemberDirectionTempLoad(); break;//　PartyMemberDirectionTempLoad(一時変数に記録したパーティメンバー向きを再現)
                    case RpgScript.COMMAND_PARTY_MEMBER_ACTION_SET: Command_PartyMemberActionSet(); break;     // PartyMemberActionSet(パーティメンバーアクション指定)
                    case RpgScript.COMMAND_PARTY_MEMBER_MOVE_SPEED_SET: Command_PartyMemberMoveSpeedSet(); break;  // PartyMemberMoveSpeedSet(パーティメンバー移動スピード設定)
                    case RpgScript.COMMAND_PARTY_MEMBER_FEELING_SET: Command_PartyMemberFeelingSet(); break;    // PartyMemberFeelingSet(パーティメンバー感情指定)
                    // Start, wait and forced end of a party member jump are routed separately, and
                    // only the wait form is named as holding the script.
                    case RpgScript.COMMAND_PARTY_MEMBER_JUMP_START: Command_PartyMemberJumpStart(); break;     // PartyMemberPartyMemberJumpStart(パーティメンバー上下移動開始)
                    case RpgScript.COMMAND_PARTY_MEMBER_JUMP_WAIT: Command_PartyMemberJumpWait(); break;      // PartyMemberPartyMemberJumpWait(パーティメンバー上下移動終了待機)
                    case RpgScript.COMMAND_PARTY_MEMBER_JUMP_END: Command_PartyMemberJumpEnd(); break;       // PartyMemberPartyMemberJumpEnd(パーティメンバー上下移動強制終了)
                    case RpgScript.COMMAND_PARTY_MEMBER_LOOK_PLAYER: Command_PartyMemberLookPlayer(); break;    // PartyMemberLookPlayer(パーティメンバーがプレイヤーを見る)
                    case RpgScript.COMMAND_PARTY_MEMBER_LOOK_CHARACTER: Command_PartyMemberLookCharacter(); break; // PartyMemberLookCharacter(パーティメンバーがキャラを見る)
                    case RpgScript.COMMAND_PARTY_MEMBER_LOOK_ENEMY: Command_PartyMemberLookEnemy(); break;     // PartyMemberLookEnemy(パーティメンバーが敵を見る)
                    case RpgScript.COMMAND_PARTY_MEMBER_LIFE_POINT_ADD: Command_PartyMemberLifePointAdd(); break;  // PartyMemberLifePointAdd(パーティメンバーの体力を変更)
                    case RpgScript.COMMAND_PARTY_MEMBER_POISONED_SET: Command_PartyMemberPoisonedSet(); break;   // PartyMemberPoisonedSet(パーティメンバーの毒オン、オフ)
                    case RpgScript.COMMAND_PARTY_MEMBER_POISONED_CHECK: Command_PartyMemberPoisonedCheck(); break; // PartyMemberPoisonedCheck(パーティメンバーの毒状態チェック)
                    case RpgScript.COMMAND_PARTY_MEMBER_LOWEST_LIFE_POINT_GET: Command_PartyMemberLowestLifePointGet(); break;//　PartyMemberLowestLifePointGet(パーティメンバーの一番低い体力の値を取得)
                    case RpgScript.COMMAND_PARTY_MEMBER_DAMAGE_FROM: Command_PartyMemberDamageFrom(); break;    // PartyMemberDamageFrom(パーティメンバーにダメージを与える)
                    case RpgScript.COMMAND_PARTY_MEMBER_COLOR_SET: Command_PartyMemberColorSet(); break;      // PartyMemberColorSet(パーティメンバーの色を変更)
                    case RpgScript.COMMAND_PARTY_MEMBER_MASK_LEVEL_SET: Command_PartyMemberMaskLevelSet(); break;  // PartyMemberMaskLevelSet(パーティメンバーの服破損状態設定)
                    // ステージ関係
                    case RpgScript.COMMAND_STAGE_CREATE: Command_StageCreate(); break;              // StageCreate(ステージ生成)
                    // A create command is followed by a separate wait command here, as it is for
                    // characters, enemies, items, gimmicks, event pictures, credits and scroll
                    // backgrounds below. The dispatcher runs the two as independent commands, so
                    // any commands placed between them in the script are dispatched before the
                    // wait.
                    case RpgScript.COMMAND_STAGE_CREATE_WAIT: Command_StageCreateWait(); break;          // StageCreateWait(ステージ生成終了待機)
                    // When no camera target is set, Work.stage is checked for null after the loop,
                    // so a pass whose handlers leave no stage still ends without calling into it.
                    case RpgScript.COMMAND_STAGE_DELETE: Command_StageDelete(); break;              // StageDelete(ステージ破棄)
                    case RpgScript.COMMAND_STAGE_POSITION_SET: Command_StagePositionSet(); break;         // StagePositionSet(ステージの座標をセット)
                    case RpgScript.COMMAND_STAGE_POSITION_GET: Command_StagePositionGet(); break;         // StagePositionGet(ステージの座標を取得)
                    // StageViewPositionSet and StageViewPositionGet have their own handlers.
                    // Separately, when no camera target is set, the end of each pass re-applies
                    // the stage's view position through Work.stage.
                    case RpgScript.COMMAND_STAGE_VIEW_POSITION_SET: Command_StageViewPositionSet(); break;     // StageViewPositionSet(ステージのビュー座標のセット)
                    case RpgScript.COMMAND_STAGE_VIEW_POSITION_GET: Command_StageViewPositionGet(); break;     // StageViewPositionGet(ステージのビュー座標を取得)
                    case RpgScript.COMMAND_STAGE_SWING_START: Command_StageSwingStart(); break;          // StageSwingStart(ステージ揺れ開始)
                    case RpgScript.COMMAND_STAGE_SWING_END: Command_StageSwingEnd(); break;            // StageSwingEnd(ステージ揺れ終了)
                    case RpgScript.COMMAND_STAGE_MAP_OBJECT_COLOR_SET: Command_StageMapObjectColorSet(); break;   // MapObjectColorSet(マップで使用されているオブジェクトの色を設定)
                    case RpgScript.COMMAND_CHARACTER_ENTRY_ON_STAGE: Command_CharacterEntryOnStage(); break;    // CharacterEntryOnStage(番号を指定して生成しているキャラクターをステージに移動)
                    case RpgScript.COMMAND_ENEMY_ENTRY_ON_STAGE: Command_EnemyEntryOnStage(); break;        // EnemyEntryOnStage(番号を指定して生成している敵をステージに移動)
                    case RpgScript.COMMAND_PARTY_MEMBER_ENTRY_ON_STAGE: Command_PartyMemberEntryOnStage(); break;  // PartyMemberEntryOnStage(番号を指定して生成しているパーティメンバーをステージに移動)
                    case RpgScript.COMMAND_ITEM_ENTRY_ON_STAGE: Command_ItemEntryOnStage(); break;         // ItemEntryOnStage(番号を指定して生成しているアイテムをステージに移動)
                    case RpgScript.COMMAND_GIMMICK_ENTRY_ON_STAGE: Command_GimmickEntryOnStage(); break;      // GimmickEntryOnStage(番号を指定して生成しているギミックをステージに移動)
                    case RpgScript.COMMAND_DOOR_OPEN: Command_DoorOpen(); break;                 // DoorOpen(扉を開ける)
                    case RpgScript.COMMAND_DOOR_CLOSE: Command_DoorClose(); break;                // DoorClose(扉を閉める)
                    case RpgScript.COMMAND_MAP_CHIP_SET: Command_MapChipSet(); break;               // MapChipSet(マップチップ設定)
                    case RpgScript.COMMAND_MAP_CHIP_GET: Command_MapChipGet(); break;               // MapChipGet(マップチップ取得)
                    case RpgScript.COMMAND_MAP_CHIP_SHOW: Command_MapChipShow(); break;              // MapChipShow(マップチップ表示)
                    case RpgScript.COMMAND_MAP_CHIP_HIDE: Command_MapChipHide(); break;              // MapChipHide(マップチップ非表示)
                    case RpgScript.COMMAND_SPECIFIED_MAP_CHIP_NO_ADD: Command_SpecifiedMapChipNoAdd(); break;    // SpecifiedMapChipNoAdd(指定のマップチップ状態を追加する)
                    case RpgScript.COMMAND_MAP_CHIP_EFFECT_ENTRY: Command_MapChipEffectEntry(); break;       // MapChipEffectEntry(指定のマップチップにエフェクトをつける)
                    case RpgScript.COMMAND_MAP_CHIP_EFFECT_ENTRY_ON_MAP_CHIP: Command_MapChipEffectEntryOnMapChip(); break; // MapChipEffectEntryOnMapChip(指定のマップチップ位置にエフェクトをつける)
                    case RpgScript.COMMAND_MAP_CHIP_EFFECT_ENTRY_ON_SCREEN: Command_MapChipEffectEntryOnScreen(); break;// MapChipEffectEntryOnScreen(指定した座標にマップチップエフェクトを生成)
                    case RpgScript.COMMAND_MAP_CHIP_EFFECT_REMOVE: Command_MapChipEffectRemove(); break;      // MapChipEffectRemove(指定の位置のマップチップに付いているエフェクトを消す、指定がなければ全て消す)
                    case RpgScript.COMMAND_MAP_CHIP_EFFECT_REMOVE_BY_EFFECT_ID: Command_MapChipEffectRemoveByEffectID(); break;    // MapChipEffectRemoveByEffectID(指定のエフェクトIDのマップチップエフェクトを消す)
                    case RpgScript.COMMAND_MAP_CHIP_EFFECT_REMOVE_BY_EFFECT_TYPE: Command_MapChipEffectRemoveByEffectType(); break;  // MapChipEffectRemoveByEffectType(指定のエフェクトIDを含むマップチップエフェクトを全て消す)
                    case RpgScript.COMMAND_MAP_CHIP_EFFECT_SET_TO_SAME_EFFECT: Command_MapChipEffectSetToSameEffect(); break;   // MapChipEffectSetToSameEffect(指定のマップチップの効果音に付けられたものと同じエフェクトを付けるよう登録)
                    case RpgScript.COMMAND_MAP_CHIP_SOUND_SET_TO_SAME_SOUND: Command_MapChipSoundSetToSameSound();break;  // MapChipSoundSetToSameSound (指定のマップチップの効果音に付けられたものと同じサウンドを付けるよう登録)
                    case RpgScript.COMMAND_MOVABLE_TYPE_SET: Command_MovableTypeSet(); break;           // MovableTypeSet(移動可能タイプの設定)
                    case RpgScript.COMMAND_MOVABLE_TYPE_GET: Command_MovableTypeGet(); break;           // MovableTypeGet(移動可能タイプの取得)
                    // The stage BGM commands use IDs and handlers of their own, apart from the BGM
                    // family at the top of the switch.
                    case RpgScript.COMMAND_STAGE_BGM_PLAY: Command_StageBgmPlay(); break;             // StageBgmPlay(ステージBGM再生)
                    case RpgScript.COMMAND_STAGE_BGM_STOP: Command_StageBgmStop(); break;             // StageBgmStop(ステージBGM停止)
                    case RpgScript.COMMAND_STAGE_BGM_VOLUME_SET: Command_StageBgmVolumeSet(); break;        // StageBgmVolumeSet(ステージBGMの音量を設定)
                    case RpgScript.COMMAND_STAGE_BGM_PLAY_ENABLE: Command_StageBgmPlayEnable();  break;      // StageBgmPlayEnable(ステージBGMの再生を許可する)
                    case RpgScript.COMMAND_STAGE_BGM_PLAY_DISABLE: Command_StageBgmPlayDisable();  break;     // StageBgmPlayDisable(ステージBGMの再生を許可しない)
                    case RpgScript.COMMAND_STAGE_ENVIRONMENTAL_SOUND_PLAY: Command_StageEnvironmentalSoundPlay(); break;// StageEnvironmentalSoundPlay(ステージ環境音再生)
                    case RpgScript.COMMAND_STAGE_ENVIRONMENTAL_SOUND_STOP: Command_StageEnvironmentalSoundStop(); break;// StageEnvironmentalSoundStop(ステージ環境音停止)
                    case RpgScript.COMMAND_STAGE_ENVIRONMENTAL_SOUND_VOLUME_SET: Command_StageEnvironmentalSoundVolumeSet(); break;// StageEnvironmentalSoundVolumeSet(ステージ環境音の音量を設定)
                    case RpgScript.COMMAND_STAGE_ENVIRONMENTAL_SOUND_PLAY_ENABLE: Command_StageEnvironmentalSoundPlayEnable(); break;// StageEnvironmentalSoundPlayEnable(ステージ環境音の再生を許可する)
                    case RpgScript.COMMAND_STAGE_ENVIRONMENTAL_SOUND_PLAY_DISABLE: Command_StageEnvironmentalSoundPlayDisable(); break;// StageEnvironmentalSoundPlayDisable(ステージ環境音の再生を許可しない)
                    // StageLightPeripheralSetting is routed in this block, while the other
                    // peripheral light commands are routed in the light block below. Its placement
                    // in the switch has no effect on dispatch.
                    case RpgScript.COMMAND_STAGE_LIGHT_PERIPHERAL_SETTING: Command_StageLightPeripheralSetting(); break; // StageLightPeripheralSetting(ライトを点ける対象を決める)
                    case RpgScript.COMMAND_MAP_SIZE_GET: Command_MapSizeGet(); break;               // MapSizeGet(指定したマップの大きさを取得)(引数：マップID)
                    case RpgScript.COMMAND_TYPE_WRITER_SHOW: Command_TypeWriterShow(); break;           // TypeWriterShow(タイプライター表示)

                    // --------------------------------------------------------------------------------------------------
                    // ステージライト周り(120040000)
                    case RpgScript.COMMAND_STAGE_LIGHT_AMBIENT_COLOR_SET: Command_StageLightAmbientColorSet(); break;// StageLightAmbientColorSet(アンビエントライト・カラー指定)
                    // Ambient light has color set, alpha set, show, hide, alpha move, move wait
                    // and moving check IDs, and the peripheral light block mirrors most of them.
                    // The move and its wait are separate commands, so any commands placed between
                    // them in the script are dispatched before the wait.
                    case RpgScript.COMMAND_STAGE_LIGHT_AMBIENT_ALPHA_SET: Command_StageLightAmbientAlphaSet(); break;// StageLightAmbientAlphaSet(アンビエントライト・アルファ指定)
                    case RpgScript.COMMAND_STAGE_LIGHT_AMBIENT_SHOW: Command_StageLightAmbientShow(); break;    // StageLightAmbientShow(アンビエントライト・表示)
                    case RpgScript.COMMAND_STAGE_LIGHT_AMBIENT_HIDE: Command_StageLightAmbientHide(); break;    // StageLightAmbientHide(アンビエントライト・非表示)
                    case RpgScript.COMMAND_STAGE_LIGHT_AMBIENT_ALPHA_MOVE: Command_StageLightAmbientAlphaMove(); break;// StageLightAmbientAlphaMove(アンビエントライト・アルファ移動開始)
                    case RpgScript.COMMAND_STAGE_LIGHT_AMBIENT_ALPHA_MOVE_WAIT: Command_StageLightAmbientAlphaMoveWait(); break;// StageLightAmbientAlphaMoveWait(アンビエントライト・アルファ移動終了待機)
                    case RpgScript.COMMAND_STAGE_LIGHT_AMBIENT_ALPHA_MOVING_CHECK: Command_StageLightAmbientAlphaMoveCheck(); break;// StageLightAmbientAlphaMoveCheck(アンビエントライト・アルファ移動中チェック)

                    // The peripheral light block adds a size set that the ambient block lacks; its
                    // other IDs pair one to one with the ambient ones above.
                    case RpgScript.COMMAND_STAGE_LIGHT_PERIPHERAL_COLOR_SET: Command_StageLightPeripheralColorSet(); break;// StageLightPeripheralColorSet(光源へのキャラ用ライト・カラー指定)
                    case RpgScript.COMMAND_STAGE_LIGHT_PERIPHERAL_ALPHA_SET: Command_StageLightPeripheralAlphaSet(); break;// StageLightPeripheralAlphaSet(光源へのキャラ用ライトのアルファ指定)
                    case RpgScript.COMMAND_STAGE_LIGHT_PERIPHERAL_SHOW: Command_StageLightPeripheralShow(); break;    // StageLightPeripheralShow(光源へのキャラ用ライト・表示)
                    case RpgScript.COMMAND_STAGE_LIGHT_PERIPHERAL_HIDE: Command_StageLightPeripheralHide(); break;    // StageLightPeripheralHide(光源へのキャラ用ライト・非表示)
                    case RpgScript.COMMAND_STAGE_LIGHT_PERIPHERAL_ALPHA_MOVE: Command_StageLightPeripheralAlphaMove(); break;// StageLightPeripheralAlphaMove(光源へのキャラ用ライトのアルファを徐々に変化)
                    case RpgScript.COMMAND_STAGE_LIGHT_PERIPHERAL_ALPHA_MOVE_WAIT: Command_StageLightPeripheralAlphaMoveWait(); break;// StageLightPeripheralAlphaMoveWait(光源へのキャラ用ライトのアルファを徐々に変化後、終了を待機)
                    case RpgScript.COMMAND_STAGE_LIGHT_PERIPHERAL_ALPHA_MOVING_CHECK: Command_StageLightPeripheralAlphaMovingCheck();  break;// StageLightPeripheralAlphaMovingCheck(光源へのキャラ用ライトのアルファを徐々に変化中かチェック)
                    case RpgScript.COMMAND_STAGE_LIGHT_PERIPHERAL_SIZE_SET: Command_StageLightPeripheralSizeSet();  break; // StageLightPeripheralSizeSet(光源へのキャラ用ライトのサイズの指定)
                    // --------------------------------------------------------------------------------------------------

                    // キャラクター関係
                    case RpgScript.COMMAND_CHARACTER_CREATE: Command_CharacterCreate(); break;          // CharacterCreate(キャラクターを生成)
                    // As with the stage, creating a character and waiting for it are two commands.
                    // Nothing in the dispatcher stops a later command that uses the character from
                    // running before the wait, if the script places it earlier.
                    case RpgScript.COMMAND_CHARACTER_CREATE_WAIT: Command_CharacterCreateWait(); break;      // CharacterCreateWait(キャラクター生成完了待機)
                    case RpgScript.COMMAND_CHARACTER_DELETE: Command_CharacterDelete(); break;          // CharacterDelete(キャラクターを破棄)
                    // Position, offset and raw position each have a set and a get ID: six handlers
                    // in all, none shared.
                    case RpgScript.COMMAND_CHARACTER_POSITION_SET: Command_CharacterPositionSet(); break;     // CharacterPositionSet(キャラクターの座標を指定)
                    case RpgScript.COMMAND_CHARACTER_POSITION_GET: Command_CharacterPositionGet(); break;     // CharacterPositionGet(キャラクターの座標を取得)
                    case RpgScript.COMMAND_CHARACTER_POSITION_OFFSET_SET: Command_CharacterPositionOffsetSet(); break; // CharacterPositionOffsetSet(キャラクターの座標のオフセットを指定)
                    case RpgScript.COMMAND_CHARACTER_POSITION_OFFSET_GET: Command_CharacterPositionOffsetGet(); break; // CharacterPositionOffsetGet(キャラクターの座標のオフセットを取得)
                    case RpgScript.COMMAND_CHARACTER_POSITION_RAW_SET: Command_CharacterPositionRawSet(); break;    // CharacterPositionRawSet(キャラクターの座標Rawをオフセットを指定)
                    case RpgScript.COMMAND_CHARACTER_POSITION_RAW_GET: Command_CharacterPositionRawGet(); break;    // CharacterPositionRawGet(キャラクターの座標Rawをオフセットを取得)
                    case RpgScript.COMMAND_CHARACTER_POSITION_MOVE: Command_CharacterPositionMove(); break;    // CharacterPositionMove(キャラクターの移動開始)
                    case RpgScript.COMMAND_CHARACTER_POSITION_MOVE_BY_DIRECTION: Command_CharacterPositionMoveByDirection(); break;  // CharacterPositionMoveByDirection(キャラクターのを方角指定で移動開始)
                    case RpgScript.COMMAND_CHARACTER_POSITION_MOVE_TO_BACK: Command_CharacterPositionMoveToBack(); break;       // CharacterPositionMoveToBack(特定キャラクターの一歩後ろに移動開始) 
                    case RpgScript.COMMAND_CHARACTER_POSITION_MOVE_TO_RETURN: Command_CharacterPositionMoveToReturn(); break;  // CharacterPositionMoveToReturn(指定キャラクターのいた位置に戻る)
                    // The move wait and the moving check are separate IDs. Whether either stays
                    // current over several dispatches is decided by its handler alone.
                    case RpgScript.COMMAND_CHARACTER_POSITION_MOVE_WAIT: Command_CharacterPositionMoveWait(); break;// CharacterPositionMoveWait(キャラクターの移動終了待機)
                    case RpgScript.COMMAND_CHARACTER_POSITION_MOVING_CHECK: Command_CharacterPositionMovingCheck(); break;// CharacterPositionMovingCheck(キャラクターの移動中チェック)
                    case RpgScript.COMMAND_CHARACTER_POSITION_MOVE_CANCEL: Command_CharacterPositionMoveCancel(); break;// CharacterPositionMoveCancel(キャラクターの移動中止)
                    case RpgScript.COMMAND_CHARACTER_SHOW: Command_CharacterShow(); break;            // CharacterShow(キャラクターを表示)
                    case RpgScript.COMMAND_CHARACTER_HIDE: Command_CharacterHide(); break;            // CharacterHide(キャラクターを非表示)
                    case RpgScript.COMMAND_CHARACTER_SHADOW_SHOW: Command_CharacterShadowShow(); break;      // CharacterShadowShow(キャラクターの影を表示)
                    case RpgScript.COMMAND_CHARACTER_SHADOW_HIDE: Command_CharacterShadowHide(); break;      // CharacterShadowHide(キャラクターの影を非表示)
                    case RpgScript.COMMAND_CHARACTER_DIRECTION_SET: Command_CharacterDirectionSet(); break;    // CharacterDirectionSet(キャラクターの向きを指定)
                    case RpgScript.COMMAND_CHARACTER_DIRECTION_GET: Command_CharacterDirectionGet(); break;    // CharacterDirectionGet(キャラクターの向きを取得)
                    case RpgScript.COMMAND_CHARACTER_ACTION_SET: Command_CharacterActionSet(); break;       // CharacterActionSet(キャラクターのアクションを指定)
                    case RpgScript.COMMAND_CHARACTER_ACTION_GET: Command_CharacterActionGet(); break;       // CharacterActionGet(キャラクターのアクションを取得)
                    case RpgScript.COMMAND_CHARACTER_MOVE_SPEED_SET: Command_CharacterMoveSpeedSet(); break;    // CharacterMoveSpeedSet(キャラクター移動スピード設定)
                    case RpgScript.COMMAND_CHARACTER_FEELING_SET: Command_CharacterFeelingSet(); break;      // CharacterFeelingSet(キャラクター感情指定)
                    case RpgScript.COMMAND_CHARACTER_FEELING_GET: Command_CharacterFeelingGet(); break;      // CharacterFeelingGet(キャラクター感情取得)
                    case RpgScript.COMMAND_CHARACTER_JUMP_START: Command_CharacterJumpStart(); break;       // CharacterJumpStart(キャラクター上下移動開始)
                    case RpgScript.COMMAND_CHARACTER_JUMP_WAIT: Command_CharacterJumpWait(); break;        // CharacterJumpWait(キャラクター上下移動終了待機)
                    case RpgScript.COMMAND_CHARACTER_JUMP_END: Command_CharacterJumpEnd(); break;         // CharacterJumpEnd(キャラクター上下移動強制終了)
                    case RpgScript.COMMAND_CHARACTER_LOOK_PLAYER: Command_CharacterLookPlayer(); break;      // CharacterLookPlayer(キャラクターをプレイヤーに向ける)
                    case RpgScript.COMMAND_CHARACTER_LOOK_CHARACTER: Command_CharacterLookCharacter(); break;      // CharacterLookCharacter(キャラクターがキャラクターを見つめる)
                    case RpgScript.COMMAND_CHARACTER_LOOK_ENEMY: Command_CharacterLookEnemy(); break;       // CharacterLookEnemy(キャラクターが敵を見つめる)
                    case RpgScript.COMMAND_PLAYER_LOOK_CHARACTER: Command_PlayerLookCharacter(); break;     // PlayerLookCharacter(プレイヤーがキャラクターを見る)
                    case RpgScript.COMMAND_CHARACTER_SCRIPT_SET: Command_CharacterScriptSet(); break;       // CharacterScriptSet(キャラクターにスクリプトを登録)
                    case RpgScript.COMMAND_CHARACTER_FOOT_STEP_SOUND_ENABLE: Command_CharacterFootStepSoundEnable(); break;// CharacterFootStepSoundEnable(キャラクター足音ありに設定)
                    case RpgScript.COMMAND_CHARACTER_FOOT_STEP_SOUND_DISABLE: Command_CharacterFootStepSoundDisable(); break;// CharacterFootStepSoundDisable(キャラクター足音なしに設定)
                    case RpgScript.COMMAND_CHARACTER_LIFE_POINT_SET: Command_CharacterLifePointSet(); break;    // CharacterLifePointSet(キャラクター体力をセット)
                    case RpgScript.COMMAND_CHARACTER_LIFE_POINT_GET: Command_CharacterLifePointGet(); break;    // CharacterLifePointGet(キャラクター体力を取得)
                    case RpgScript.COMMAND_CHARACTER_LIFE_POINT_MAX_SET: Command_CharacterLifePointMaxSet(); break; // CharacterLifePointMaxSet(キャラクターの最大体力をセット)
                    case RpgScript.COMMAND_CHARACTER_LIFE_POINT_MAX_GET: Command_CharacterLifePointMaxGet(); break; // CharacterLifePointMaxGet(キャラクターの最大体力を取得)
                    case RpgScript.COMMAND_CHARACTER_LIFE_POINT_ADD: Command_CharacterLifePointAdd(); break;    // CharacterLifePointAdd(キャラクターの体力を変更)
                    case RpgScript.COMMAND_CHARACTER_POISONED_SET: Command_CharacterPoisonedSet(); break;      // CharacterPoisonedSet(キャラクターの毒オン、オフ)
                    case RpgScript.COMMAND_CHARACTER_POISONED_CHECK: Command_CharacterPoisonedCheck(); break;     // CharacterPoisonedCheck(キャラクターの毒状態チェック)
                    case RpgScript.COMMAND_CHARACTER_DAMAGE_FROM: Command_CharacterDamageFrom(); break;      // CharacterDamageFrom(キャラクター同士のダメージを与える)
                    case RpgScript.COMMAND_CHARACTER_HIT_ENABLE: Command_CharacterHitEnable(); break;       // CharacterHitEnable(キャラクターのヒット判定を有効)
                    case RpgScript.COMMAND_CHARACTER_HIT_DISABLE: Command_CharacterHitDisable(); break;      // CharacterHitDisable(キャラクターのヒット判定を無効)
                    case RpgScript.COMMAND_CHARACTER_COLOR_SET: Command_CharacterColorSet(); break;        // CharacterColorSet(キャラクターの色を変更)
                    case RpgScript.COMMAND_CHARACTER_MASK_LEVEL_SET: Command_CharacterMaskLevelSet(); break;     // CharacterMaskLevelSet(キャラクターの服破損状態設定)
                    case RpgScript.COMMAND_CHARACTER_NO_DAMAGE_TIME_GET: Command_CharacterNoDamageTimeGet(); break;  // CharacterNoDamageTimeGet(キャラクターの無敵時間取得)

                    // 敵キャラクター関係
                    case RpgScript.COMMAND_ENEMY_CREATE: Command_EnemyCreate(); break;              // EnemyCreate(敵を生成)
                    // Enemy commands use their own constants and Enemy handlers, even where an ID
                    // matches a character command by name.
                    case RpgScript.COMMAND_ENEMY_CREATE_WAIT: Command_EnemyCreateWait(); break;          // EnemyCreateWait(敵生成完了待機)
                    case RpgScript.COMMAND_ENEMY_DELETE: Command_EnemyDelete(); break;              // EnemyDelete(敵を破棄)
                    case RpgScript.COMMAND_ENEMY_POSITION_SET: Command_EnemyPositionSet(); break;         // EnemyPositionSet(敵の座標を指定)
                    case RpgScript.COMMAND_ENEMY_POSITION_GET: Command_EnemyPositionGet(); break;         // EnemyPositionGet(敵の座標を取得)
                    case RpgScript.COMMAND_ENEMY_POSITION_OFFSET_SET: Command_EnemyPositionOffsetSet(); break;   // EnemyPositionOffsetSet(敵の座標のオフセット値を指定)
                    case RpgScript.COMMAND_ENEMY_POSITION_OFFSET_GET: Command_EnemyPositionOffsetGet(); break;   // EnemyPositionOffsetGet(敵の座標のオフセット値を取得)
                    case RpgScript.COMMAND_ENEMY_POSITION_RAW_SET: Command_EnemyPositionRawSet(); break;      // EnemyPositionRawSet(敵の座標Rawのオフセット値を指定)
                    case RpgScript.COMMAND_ENEMY_POSITION_RAW_GET: Command_EnemyPositionRawGet(); break;      // EnemyPositionRawGet(敵の座標Rawのオフセット値を取得)
                    case RpgScript.COMMAND_ENEMY_POSITION_MOVE: Command_EnemyPositionMove(); break;        // EnemyPositionMove(敵の移動開始)
                    case RpgScript.COMMAND_ENEMY_POSITION_MOVE_BY_DIRECTION: Command_EnemyPositionMoveByDirection(); break;// EnemyPositionMoveByDirection(敵のを方角指定で移動開始)
                    case RpgScript.COMMAND_ENEMY_POSITION_MOVE_TO_BACK: Command_EnemyPositionMoveToBack(); break;  // EnemyPositionMoveToBack (特定キャラクターの一歩後ろに移動開始)
                    case RpgScript.COMMAND_ENEMY_POSITION_MOVE_WAIT: Command_EnemyPositionMoveWait(); break;    // EnemyPositionMoveWait(敵の移動終了待機)
                    case RpgScript.COMMAND_ENEMY_POSITION_MOVING_CHECK: Command_EnemyPositionMovingCheck(); break; // EnemyPositionMovingCheck(敵の移動中チェック)
                    case RpgScript.COMMAND_ENEMY_POSITION_MOVE_CANCEL: Command_EnemyPositionMoveCancel(); break;  // EnemyPositionMoveCancel(敵の移動中止)
                    case RpgScript.COMMAND_ENEMY_SHOW: Command_EnemyShow(); break;                // EnemyShow(敵を表示)
                    case RpgScript.COMMAND_ENEMY_HIDE: Command_EnemyHide(); break;                // EnemyHide(敵を非表示)
                    case RpgScript.COMMAND_ENEMY_SHADOW_SHOW: Command_EnemyShadowShow(); break;          // EnemyShadowShow(敵影を表示)
                    case RpgScript.COMMAND_ENEMY_SHADOW_HIDE: Command_EnemyShadowHide(); break;          // EnemyShadowHide(敵影を非表示)
                    case RpgScript.COMMAND_ENEMY_DIRECTION_SET: Command_EnemyDirectionSet(); break;        // EnemyDirectionSet(敵の向きを指定)
                    case RpgScript.COMMAND_ENEMY_DIRECTION_GET: Command_EnemyDirectionGet(); break;        // EnemyDirectionGet(敵の向きを取得)
                    case RpgScript.COMMAND_ENEMY_ACTION_SET: Command_EnemyActionSet(); break;           // EnemyActionSet(敵のアクションを指定)
                    case RpgScript.COMMAND_ENEMY_ACTION_GET: Command_EnemyActionGet(); break;           // EnemyActionGet(敵のアクションを取得)
                    case RpgScript.COMMAND_ENEMY_MOVE_SPEED_SET: Command_EnemyMoveSpeedSet(); break;        // EnemyMoveSpeedSet(敵の移動するスピードを指定)
                    case RpgScript.COMMAND_ENEMY_JUMP_START: Command_EnemyJumpStart(); break;           // EnemyJumpStart(敵上下移動開始)
                    case RpgScript.COMMAND_ENEMY_JUMP_WAIT: Command_EnemyJumpWait(); break;            // EnemyJumpWait(敵上下移動終了待機)
                    case RpgScript.COMMAND_ENEMY_JUMP_END: Command_EnemyJumpEnd(); break;             // EnemyJumpEnd(敵上下移動強制終了)
                    case RpgScript.COMMAND_ENEMY_LIFE_POINT_SET: Command_EnemyLifePointSet(); break;        // EnemyLifePointSet(敵体力をセット)
                    case RpgScript.COMMAND_ENEMY_LIFE_POINT_GET: Command_EnemyLifePointGet(); break;        // EnemyLifePointGet(敵体力を取得)
                    case RpgScript.COMMAND_ENEMY_LIFE_POINT_MAX_SET: Command_EnemyLifePointMaxSet(); break;     // EnemyLifePointMaxSet(敵の最大体力をセット)
                    case RpgScript.COMMAND_ENEMY_LIFE_POINT_MAX_GET: Command_EnemyLifePointMaxGet(); break;     // EnemyLifePointMaxGet(敵の最大体力を取得)
                    case RpgScript.COMMAND_ENEMY_BEHAVIOR_ENABLE: Command_EnemyBehaviorEnable(); break;      // EnemyBehaviorEnable(敵は通常動作になる)
                    case RpgScript.COMMAND_ENEMY_BEHAVIOR_DISABLE: Command_EnemyBehaviorDisable(); break;     // EnemyBehaviorDisable(敵は待機になる)
                    case RpgScript.COMMAND_ENEMY_PAUSE: Command_EnemyPause(); break;               // EnemyPause(敵を一時停止する)
                    case RpgScript.COMMAND_ENEMY_HIT_ENABLE: Command_EnemyHitEnable(); break;           // EnemyHitEnable(敵のヒット判定を有効)
                    case RpgScript.COMMAND_ENEMY_HIT_DISABLE: Command_EnemyHitDisable(); break;          // EnemyHitDisable(敵のヒット判定を無効)
                    case RpgScript.COMMAND_ENEMY_EXISTS_ENABLE: Command_EnemyExistsEnable(); break;        // EnemyExistsEnable(指定のグループに敵が生成されている状態になる)
                    case RpgScript.COMMAND_ENEMY_EXISTS_DISABLE: Command_EnemyExistsDisable(); break;       // EnemyExistsDisable(指定のグループに敵が生成されていない状態になる)
                    case RpgScript.COMMAND_ENEMY_COLOR_SET: Command_EnemyColorSet(); break;            // EnemyColorSet(敵の色を指定)

                    // アイテム系
                    case RpgScript.COMMAND_ITEM_CREATE: Command_ItemCreate(); break;               // ItemCreate(アイテム生成)
                    // The item object family has its own create and create-wait pair, separate
                    // from the inventory commands routed earlier.
                    case RpgScript.COMMAND_ITEM_CREATE_WAIT: Command_ItemCreateWait(); break;           // ItemCreateWait(アイテム生成完了待機)
                    case RpgScript.COMMAND_ITEM_DELETE: Command_ItemDelete(); break;               // ItemDelete(アイテム破棄)
                    case RpgScript.COMMAND_ITEM_POSITION_SET: Command_ItemPositionSet(); break;          // ItemPositionSet(アイテムの座標を指定)
                    case RpgScript.COMMAND_ITEM_POSITION_GET: Command_ItemPositionGet(); break;          // ItemPositionGet(アイテムの座標を取得)
                    case RpgScript.COMMAND_ITEM_POSITION_OFFSET_SET: Command_ItemPositionOffsetSet(); break;    // ItemPositionOffsetSet(アイテムの座標のオフセットを指定)
                    case RpgScript.COMMAND_ITEM_POSITION_OFFSET_GET: Command_ItemPositionOffsetGet(); break;    // ItemPositionOffsetGet(アイテムの座標のオフセットを取得)
                    case RpgScript.COMMAND_ITEM_POSITION_RAW_SET: Command_ItemPositionRawSet(); break;       // ItemPositionRawSet(アイテムの座標RawをRawオフセットを指定)
                    case RpgScript.COMMAND_ITEM_POSITION_RAW_GET: Command_ItemPositionRawGet(); break;       // ItemPositionRawGet(アイテムの座標RawをRawオフセットを取得)
                    case RpgScript.COMMAND_ITEM_POSITION_MOVE: Command_ItemPositionMove(); break;         // ItemPositionMove(アイテムの移動開始)
                    case RpgScript.COMMAND_ITEM_POSITION_MOVE_BY_DIRECTION: Command_ItemPositionMoveByDirection(); break;// ItemPositionMoveByDirection(アイテムのを方角指定で移動開始)
                    case RpgScript.COMMAND_ITEM_POSITION_MOVE_TO_BACK: Command_ItemPositionMoveToBack(); break;   // ItemPositionMoveToBack (特定キャラクターの一歩後ろに移動開始)
                    case RpgScript.COMMAND_ITEM_POSITION_MOVE_WAIT: Command_ItemPositionMoveWait(); break;     // ItemPositionMoveWait(アイテムの移動終了待機)
                    case RpgScript.COMMAND_ITEM_POSITION_MOVING_CHECK: Command_ItemPositionMovingCheck(); break;  // ItemPositionMovingCheck(アイテムの移動中チェック)
                    case RpgScript.COMMAND_ITEM_POSITION_MOVE_CANCEL: Command_ItemPositionMoveCancel(); break;   // ItemPositionMoveCancel(アイテムの移動中止)
                    case RpgScript.COMMAND_ITEM_SHOW: Command_ItemShow(); break;                 // ItemShow(アイテムを表示)
                    case RpgScript.COMMAND_ITEM_HIDE: Command_ItemHide(); break;                 // ItemHide(アイテムを非表示)
                    case RpgScript.COMMAND_ITEM_SHADOW_SHOW: Command_ItemShadowShow(); break;           // ItemShadowShow(アイテム影を表示)
                    case RpgScript.COMMAND_ITEM_SHADOW_HIDE: Command_ItemShadowHide(); break;           // ItemShadowHide(アイテム影を非表示)
                    case RpgScript.COMMAND_ITEM_GLITTER_ENABLE: Command_ItemGlitterEnable(); break;        // ItemGlitterEnable(アイテムのキラキラを有効)
                    case RpgScript.COMMAND_ITEM_GLITTER_DISABLE: Command_ItemGlitterDisable(); break;       // ItemGlitterDisable(アイテムのキラキラを無効)
                    case RpgScript.COMMAND_ITEM_COLOR_SET: Command_ItemColorSet(); break;             // ItemColorSet(アイテムの色を変更)
                    case RpgScript.COMMAND_ITEM_JUMP_START: Command_ItemJumpStart(); break;            // ItemJumpStart(アイテム上下移動開始)
                    case RpgScript.COMMAND_ITEM_JUMP_WAIT: Command_ItemJumpWait(); break;             // ItemJumpWait(アイテム上下移動終了待機)
                    case RpgScript.COMMAND_ITEM_JUMP_END: Command_ItemJumpEnd(); break;              // ItemJumpEnd(アイテム上下移動強制終了)
                    case RpgScript.COMMAND_ITEM_MOVE_SPEED_SET: Command_ItemMoveSpeedSet(); break;         // ItemMoveSpeedSet(アイテム移動するスピードを指定)
                    // ギミック系
                    case RpgScript.COMMAND_GIMMICK_CREATE: Command_GimmickCreate(); break;            // GimmickCreate(ギミックを生成)
                    case RpgScript.COMMAND_GIMMICK_CREATE_WAIT: Command_GimmickCreateWait(); break;        // GimmickCreateWait(ギミック生成完了待機)
                    case RpgScript.COMMAND_GIMMICK_DELETE: Command_GimmickDelete(); break;            // GimmickDelete(ギミックを破棄)
                    case RpgScript.COMMAND_GIMMICK_POSITION_SET: Command_GimmickPositionSet(); break;       // GimmickPositionSet(ギミックの座標を指定)
                    case RpgScript.COMMAND_GIMMICK_POSITION_GET: Command_GimmickPositionGet(); break;       // GimmickPositionGet(ギミックの座標を取得)
                    case RpgScript.COMMAND_GIMMICK_POSITION_OFFSET_SET: Command_GimmickPositionOffsetSet(); break; // GimmickPositionOffsetSet(ギミックの座標オフセットを指定)
                    case RpgScript.COMMAND_GIMMICK_POSITION_OFFSET_GET: Command_GimmickPositionOffsetGet(); break; // GimmickPositionOffsetGet(ギミックの座標オフセットを取得)
                    case RpgScript.COMMAND_GIMMICK_POSITION_RAW_SET: Command_GimmickPositionRawSet(); break;    // GimmickPositionRawSet(ギミックの座標rawオフセットを指定)
                    case RpgScript.COMMAND_GIMMICK_POSITION_RAW_GET: Command_GimmickPositionRawGet(); break;    // GimmickPositionRawGet(ギミックの座標rawオフセットを取得)
                    case RpgScript.COMMAND_GIMMICK_POSITION_MOVE: Command_GimmickPositionMove(); break;      // GimmickPositionMove(ギミックの移動開始)
                    case RpgScript.COMMAND_GIMMICK_POSITION_MOVE_BY_DIRECTION: Command_GimmickPositionMoveByDirection(); break; // GimmickPositionMoveByDirection(ギミックのを方角指定で移動開始)
                    case RpgScript.COMMAND_GIMMICK_POSITION_MOVE_TO_BACK: Command_GimmickPositionMoveToBack(); break;// GimmickPositionMoveToBack (特定キャラクターの一歩後ろに移動開始)
                    case RpgScript.COMMAND_GIMMICK_POSITION_MOVE_WAIT: Command_GimmickPositionMoveWait(); break;  // GimmickPositionMoveWait(ギミックの移動終了待機)
                    case RpgScript.COMMAND_GIMMICK_POSITION_MOVING_CHECK: Command_GimmickPositionMovingCheck(); break;  // GimmickPositionMovingCheck(ギミックの移動中チェック)
                    case RpgScript.COMMAND_GIMMICK_POSITION_MOVE_CANCEL: Command_GimmickPositionMoveCancel(); break;   // GimmickPositionMoveCancel(ギミックの移動中止)
                    // Gimmicks have both a move cancel and a move end ID, each with its own
                    // handler. The character, enemy and item families route only a cancel.
                    case RpgScript.COMMAND_GIMMICK_POSITION_MOVE_END: Command_GimmickPositionMoveEnd(); break;   // GimmickPositionMoveEnd(ギミックの移動強制終了)
                    // Among the object families, only gimmicks have rotation set, move and
                    // move-wait IDs. The tutorial arrow and finger have their own rotation set IDs
                    // further down.
                    case RpgScript.COMMAND_GIMMICK_ROTATION_SET: Command_GimmickRotationSet(); break;       // GimmickRotationSet(ギミックの回転)
                    case RpgScript.COMMAND_GIMMICK_ROTATION_MOVE: Command_GimmickRotationMove(); break;      // GimmickRotationMove(ギミックの指定角度まで回転)
                    case RpgScript.COMMAND_GIMMICK_ROTATION_MOVE_WAIT: Command_GimmickRotationMoveWait(); break;  // GimmickRotationMoveWait(ギミックの回転終了待機)
                    case RpgScript.COMMAND_GIMMICK_SHOW: Command_GimmickShow(); break;              // GimmickShow(ギミックの表示)
                    case RpgScript.COMMAND_GIMMICK_HIDE: Command_GimmickHide(); break;              // GimmickHide(ギミックの非表示)
                    case RpgScript.COMMAND_GIMMICK_SHADOW_SHOW: Command_GimmickShadowShow(); break;        // GimmickShadowShow(ギミック影を表示)
                    case RpgScript.COMMAND_GIMMICK_SHADOW_HIDE: Command_GimmickShadowHide(); break;        // GimmickShadowHide(ギミック影を非表示)
                    case RpgScript.COMMAND_GIMMICK_ACTION_SET: Command_GimmickActionSet(); break;         // GimmickActionSet(ギミックのアクションを指定)
                    case RpgScript.COMMAND_GIMMICK_ACTION_GET: Command_GimmickActionGet(); break;         // GimmickActionGet(ギミックのアクションを取得)
                    case RpgScript.COMMAND_GIMMICK_MOVE_SPEED_SET: Command_GimmickMoveSpeedSet(); break;      // GimmickMoveSpeedSet(ギミックのスピードをセット)
                    case RpgScript.COMMAND_GIMMICK_EXCLUDE_MOVE_SET: Command_GimmickExcludeMoveSet(); break;    // GimmickExcludeMoveSet(ギミック除外移動オンオフ)
                    case RpgScript.COMMAND_GIMMICK_SIZE_GET: Command_GimmickSizeGet(); break;           // GimmickSizeGet(ギミックの大きさを取得)
                    case RpgScript.COMMAND_GIMMICK_COLOR_SET: Command_GimmickColorSet(); break;          // GimmickColorSet(ギミックの色を指定)
                    // メッセージ系
                    case RpgScript.COMMAND_MESSAGE_OPEN: Command_MessageOpen(); break;              // MessageOpen(メッセージ開く)
                    // Opening, playing and closing a message are three commands. This switch does
                    // not hold the script while a message is shown unless Command_MessagePlay
                    // keeps the command current.
                    case RpgScript.COMMAND_MESSAGE_PLAY: Command_MessagePlay(); break;              // MessagePlay(メッセージ表示)
                    case RpgScript.COMMAND_MESSAGE_CLOSE: Command_MessageClose(); break;             // MessageClose(メッセージ閉じる)
                    // イベント絵系(140001000)
                    case RpgScript.COMMAND_EVENT_PICTURE_CREATE: Command_EventPictureCreate(); break;       // イベント絵生成
                    case RpgScript.COMMAND_EVENT_PICTURE_CREATE_WAIT: Command_EventPictureCreateWait(); break;   // イベント絵生成待機
                    case RpgScript.COMMAND_EVENT_PICTURE_DELETE: Command_EventPictureDelete(); break;       // イベント絵削除
                    case RpgScript.COMMAND_EVENT_PICTURE_SCENE_SET: Command_EventPictureSceneSet(); break;     // イベント絵シーンセット
                    case RpgScript.COMMAND_EVENT_PICTURE_POSITION_SET: Command_EventPicturePositionSet(); break;  // イベント絵位置指定
                    case RpgScript.COMMAND_EVENT_PICTURE_POSITION_MOVE: Command_EventPicturePositionMove(); break; // イベント絵移動開始
                    // ウインドウ関係(140002000)
                    case RpgScript.COMMAND_SELECT_WINDOW_OPEN: Command_SelectWindowOpen(); break;         // SelectWindowOpen(選択肢ウィンドウオープン)
                    // Each window kind here comes as an Open ID and a Wait ID routed to separate
                    // handlers. As with every wait, holding the script happens only through the
                    // handler keeping f_commandRunning true.
                    case RpgScript.COMMAND_SELECT_WINDOW_WAIT: Command_SelectWindowWait(); break;         // SelectWindowWait(選択肢ウインドウ選択待機)
                    case RpgScript.COMMAND_ITEM_CONFIRM_DIALOG_OPEN: Command_ItemConfirmDialogOpen(); break;    // ItemConfirmDialogOpen(アイテム入手確認ダイアログを開く)
                    case RpgScript.COMMAND_ITEM_CONFIRM_DIALOG_WAIT: Command_ItemConfirmDialogWait(); break;    // ItemConfirmDialogWait(アイテム入手確認ダイアログを操作待機)
                    case RpgScript.COMMAND_ITEM_GET_DIALOG_OPEN: Command_ItemGetDialogOpen(); break;        // ItemGetDialogOpen(アイテム入手ダイアログを開く)
                    case RpgScript.COMMAND_ITEM_GET_DIALOG_WAIT: Command_ItemGetDialogWait(); break;        // ItemGetDialogWait(アイテム入手ダイアログを操作待機)
                    case RpgScript.COMMAND_YES_NO_DIALOG_OPEN: Command_YesNoDialogOpen(); break;          // YesNoDialogOpen(2択ダイアログを開く)
                    case RpgScript.COMMAND_YES_NO_DIALOG_WAIT: Command_YesNoDialogWait(); break;          // YesNoDialogWait(2択ダイアログを選択待機)
                    case RpgScript.COMMAND_OK_DIALOG_OPEN: Command_OKDialogOpen(); break;             // OKDialogOpen(OKダイアログを開く)
                    case RpgScript.COMMAND_OK_DIALOG_WAIT: Command_OKDialogWait(); break;             // OKDialogWait(OKダイアログを選択待機)
                    case RpgScript.COMMAND_SHOP_DIALOG_OPEN: Command_ShopDialogOpen(); break;           // ShopDialogOpen(ショップダイアログを開く)
                    case RpgScript.COMMAND_SHOP_DIALOG_WAIT: Command_ShopDialogWait(); break;           // ShopDialogWait(ショップダイアログを選択待機)
                    case RpgScript.COMMAND_DOCUMENT_VIEW_OPEN: Command_DocumentViewOpen(); break;         // ドキュメントビューを開く
                    case RpgScript.COMMAND_DOCUMENT_VIEW_WAIT: Command_DocumentViewWait(); break;         // ドキュメントビュー操作待機
                    case RpgScript.COMMAND_MAP_VIEW_OPEN: Command_MapViewOpen(); break;              // マップビューを開く
                    case RpgScript.COMMAND_MAP_VIEW_WAIT: Command_MapViewWait(); break;              // マップビュー操作待機
                    // タイマー関係(140020000)
                    case RpgScript.COMMAND_LIMIT_TIMER_SHOW: Command_LimitTimerShow(); break;           // 制限時間タイマー表示
                    case RpgScript.COMMAND_LIMIT_TIMER_HIDE: Command_LimitTimerHide(); break;           // 制限時間タイマー非表示
                    // ショップ関係(140030000)
                    case RpgScript.COMMAND_SHOP_OPEN: Command_ShopOpen(); break;                 // ショップオープン
                    // ShopOpen and ShopWait are different IDs and handlers from ShopDialogOpen and
                    // ShopDialogWait above.
                    case RpgScript.COMMAND_SHOP_WAIT: Command_ShopWait(); break;                 // ショップ操作待機
                    // ミニゲームパーツ合わせ
                    case RpgScript.COMMAND_MG_PARTS_FIT_OPEN: Command_MgPartsFitOpen(); break;           // MgPartsFitOpen(パーツ合わせゲームを開く)
                    // This switch has no special mode for a mini game. Its open, work and close
                    // steps are ordinary IDs, and only the Wait forms are named as holding the
                    // script.
                    case RpgScript.COMMAND_MG_PARTS_FIT_CLOSE: Command_MgPartsFitClose(); break;          // MgPartsFitClose(パーツ合わせゲームを閉じる)
                    case RpgScript.COMMAND_MG_PARTS_FIT_PARTS_SET: Command_MgPartsFitPartsSet(); break;       // MgPartsFitPartsSet(パーツ合わせゲームでパーツをセットする)
                    case RpgScript.COMMAND_MG_PARTS_FIT_PARTS_RESET: Command_MgPartsFitPartsReset(); break;     // MgPartsFitPartsReset(パーツ合わせゲームでパーツを非表示にする)
                    case RpgScript.COMMAND_MG_PARTS_FIT_PARTS_FIT: Command_MgPartsFitPartsFit(); break;       // MgPartsFitPartsFit(パーツ合わせゲームでパーツ合わせる処理)
                    case RpgScript.COMMAND_MG_PARTS_FIT_PARTS_FIT_WAIT: Command_MgPartsFitPartsFitWait(); break;   // MgPartsFitPartsFitWait(パーツ合わせゲームでパーツ合わせる処理の終了を待機)
                    // ミニゲーム数値入力
                    case RpgScript.COMMAND_MG_NUMERIC_INPUT_OPEN: Command_MgNumericInputOpen(); break;       // MgNumericInputOpen(数値入力ゲームを開く)
                    case RpgScript.COMMAND_MG_NUMERIC_INPUT_CLOSE: Command_MgNumericInputClose(); break;      // MgNumericInputClose(数値入力ゲームを閉じる)
                    case RpgScript.COMMAND_MG_NUMERIC_INPUT_WAIT: Command_MgNumericInputWait(); break;       // MgNumericInputWait(数値入力ゲームの入力を待機)
                    case RpgScript.COMMAND_MG_NUMERIC_INPUT_NUMBER_SET: Command_MgNumericInputNumberSet(); break;  // MgNumericInputNumberSet(数値入力ゲームで数字を設定)
                    case RpgScript.COMMAND_MG_NUMERIC_INPUT_NUMBER_RESET: Command_MgNumericInputNumberReset(); break;// MgNumericInputNumberReset(数値入力ゲームで数字をリセット)
                    // ミニゲームアルファベット入力
                    case RpgScript.COMMAND_MG_ALPHABETIC_INPUT_OPEN: Command_MgAlphabeticInputOpen(); break;       // MgAlphabeticInputOpen(アルファベット順番づけを開く)
                    case RpgScript.COMMAND_MG_ALPHABETIC_INPUT_CLOSE: Command_MgAlphabeticInputClose(); break;      // MgAlphabeticInputClose(アルファベット順番づけを閉じる)
                    case RpgScript.COMMAND_MG_ALPHABETIC_INPUT_WAIT: Command_MgAlphabeticInputWait(); break;       // MgAlphabeticInputWait(アルファベット順番づけを入力待機)

                    // EDロール
                    case RpgScript.COMMAND_CREDIT_CREATE: Command_CreditCreate(); break;                  // EDロール生成
                    // Credits follow the same create-then-wait split as stages and characters.
                    // Text and picture each have position move and alpha move IDs with a matching
                    // wait for each.
                    case RpgScript.COMMAND_CREDIT_CREATE_WAIT: Command_CreditCreateWait(); break;              // EDロール生成待機
                    case RpgScript.COMMAND_CREDIT_DELETE: Command_CreditDelete(); break;                  // EDロール破棄
                    case RpgScript.COMMAND_CREDIT_TEXT_SET: Command_CreditTextSet(); break;                 // EDロールテキストセット
                    case RpgScript.COMMAND_CREDIT_TEXT_POSITION_SET: Command_CreditTextPositionSet();  break;        // EDロールテキストの座標指定
                    case RpgScript.COMMAND_CREDIT_TEXT_POSITION_MOVE: Command_CreditTextPositionMove(); break;        // EDロールテキストの移動開始
                    case RpgScript.COMMAND_CREDIT_TEXT_POSITION_MOVE_WAIT: Command_CreditTextPositionMoveWait(); break;    // EDロールテキストの移動終了待機
                    case RpgScript.COMMAND_CREDIT_TEXT_ALPHA_SET: Command_CreditTextAlphaSet(); break;            // EDロールテキストのアルファ指定
                    case RpgScript.COMMAND_CREDIT_TEXT_ALPHA_MOVE: Command_CreditTextAlphaMove(); break;           // EDロールテキストのアルファの移動開始
                    case RpgScript.COMMAND_CREDIT_TEXT_ALPHA_MOVE_WAIT: Command_CreditTextAlphaMoveWait(); break;       // EDロールテキストのアルファの移動終了待機
                    case RpgScript.COMMAND_CREDIT_TEXT_SHOW: Command_CreditTextShow(); break;                // EDロールテキスト表示
                    case RpgScript.COMMAND_CREDIT_TEXT_HIDE: Command_CreditTextHide(); break;                // EDロールテキスト非表示
                    case RpgScript.COMMAND_CREDIT_PICTURE_SET: Command_CreditPictureSet();  break;              // EDロールピクチャのセット
                    case RpgScript.COMMAND_CREDIT_PICTURE_POSITION_SET: Command_CreditPicturePositionSet(); break;      // EDロールピクチャの座標指定
                    case RpgScript.COMMAND_CREDIT_PICTURE_POSITION_MOVE: Command_CreditPicturePositionMove(); break;      // EDロールピクチャの移動開始
                    case RpgScript.COMMAND_CREDIT_PICTURE_POSITION_MOVE_WAIT: Command_CreditPicturePositionMoveWait(); break;  // EDロールピクチャの移動終了待機
                    case RpgScript.COMMAND_CREDIT_PICTURE_ALPHA_SET: Command_CreditPictureAlphaSet();  break;        // EDロールピクチャのアルファ指定
                    case RpgScript.COMMAND_CREDIT_PICTURE_ALPHA_MOVE: Command_CreditPictureAlphaMove();  break;       // EDロールピクチャのアルファの移動開始
                    case RpgScript.COMMAND_CREDIT_PICTURE_ALPHA_MOVE_WAIT: Command_CreditPictureAlphaMoveWait(); break;    // EDロールピクチャのアルファの移動終了待機
                    case RpgScript.COMMAND_CREDIT_PICTURE_SHOW: Command_CreditPictureShow(); break;             // EDロールピクチャ表示
                    case RpgScript.COMMAND_CREDIT_PICTURE_HIDE: Command_CreditPictureHide(); break;             // EDロールピクチャ非表示
                    // チュートリアル系(150015000)
                    case RpgScript.COMMAND_TUTORIAL_MESSAGE_OPEN: Command_TutorialMessageOpen(); break;           // TutorialMessageOpen(チュートリアルメッセージ開く)
                    // Tutorial arrow, target and finger each have position set IDs for a plain
                    // position and for a character, enemy, item or gimmick, plus move, move wait,
                    // show and hide. The arrow and the finger also have a rotation set.
                    case RpgScript.COMMAND_TUTORIAL_MESSAGE_PLAY: Command_TutorialMessagePlay(); break;           // TutorialMessagePlay(チュートリアルメッセージ表示)
                    case RpgScript.COMMAND_TUTORIAL_MESSAGE_CLOSE: Command_TutorialMessageClose(); break;          // TutorialMessageClose(チュートリアルメッセージ閉じる)
                    case RpgScript.COMMAND_TUTORIAL_MESSAGE_POSITION_SET: Command_TutorialMessagePositionSet(); break;    // チュートリアルメッセージ座標指定
                    case RpgScript.COMMAND_TUTORIAL_ARROW_POSITION_SET: Command_TutorialArrowPositionSet(); break;      // チュートリアル用ポインタ座標指定
                    case RpgScript.COMMAND_TUTORIAL_ARROW_POSITION_SET_TO_CHARACTER: Command_TutorialArrowPositionSetToCharacter(); break;   // チュートリアル用ポインタ座標をキャラクターの位置に指定
                    case RpgScript.COMMAND_TUTORIAL_ARROW_POSITION_SET_TO_ENEMY: Command_TutorialArrowPositionSetToEnemy(); break;       // チュートリアル用ポインタ座標を敵の位置に指定
                    case RpgScript.COMMAND_TUTORIAL_ARROW_POSITION_SET_TO_ITEM: Command_TutorialArrowPositionSetToItem(); break;        // チュートリアル用ポインタ座標をアイテムの位置に指定
                    case RpgScript.COMMAND_TUTORIAL_ARROW_POSITION_SET_TO_GIMMICK: Command_TutorialArrowPositionSetToGimmick(); break;     // チュートリアル用ポインタ座標をギミックの位置に指定
                    case RpgScript.COMMAND_TUTORIAL_ARROW_POSITION_MOVE: Command_TutorialArrowPositionMove(); break;     // チュートリアル用ポインタ座標移動開始
                    case RpgScript.COMMAND_TUTORIAL_ARROW_POSITION_MOVE_WAIT: Command_TutorialArrowPositionMoveWait(); break; // チュートリアル用ポインタ座標移動終了待機
                    case RpgScript.COMMAND_TUTORIAL_ARROW_ROTATION_SET: Command_TutorialArrowRotationSet(); break;      // チュートリアル用ポインタ回転
                    case RpgScript.COMMAND_TUTORIAL_ARROW_SHOW: Command_TutorialArrowShow(); break;             // TutorialArrowShow(チュートリアル用ポインタ表示)
                    case RpgScript.COMMAND_TUTORIAL_ARROW_HIDE: Command_TutorialArrowHide(); break;             // TutorialArrowHide(チュートリアル用ポインタ非表示)
                    case RpgScript.COMMAND_TUTORIAL_TARGET_POSITION_SET: Command_TutorialTargetPositionSet(); break;     // チュートリアルターゲット座標指定
                    case RpgScript.COMMAND_TUTORIAL_TARGET_POSITION_SET_TO_CHARACTER: Command_TutorialTargetPositionSetToCharacter(); break;  // チュートリアルターゲット座標をキャラクターの位置に指定
                    case RpgScript.COMMAND_TUTORIAL_TARGET_POSITION_SET_TO_ENEMY: Command_TutorialTargetPositionSetToEnemy(); break;      // チュートリアルターゲット座標を敵の位置に指定
                    case RpgScript.COMMAND_TUTORIAL_TARGET_POSITION_SET_TO_ITEM: Command_TutorialTargetPositionSetToItem(); break;       // チュートリアルターゲット座標をアイテムの位置に指定
                    case RpgScript.COMMAND_TUTORIAL_TARGET_POSITION_SET_TO_GIMMICK: Command_TutorialTargetPositionSetToGimmick(); break;    // チュートリアルターゲット座標値をギミックの位置に指定
                    case RpgScript.COMMAND_TUTORIAL_TARGET_POSITION_MOVE: Command_TutorialTargetPositionMove(); break;     // チュートリアルターゲット座標移動開始
                    case RpgScript.COMMAND_TUTORIAL_TARGET_POSITION_MOVE_WAIT: Command_TutorialTargetPositionMoveWait(); break; // チュートリアルターゲット座標移動終了待機
                    case RpgScript.COMMAND_TUTORIAL_TARGET_SHOW: Command_TutorialTargetShow(); break;             // TutorialTargetShow(チュートリアルターゲット表示)
                    case RpgScript.COMMAND_TUTORIAL_TARGET_HIDE: Command_TutorialTargetHide(); break;             // TutorialTargetHide(チュートリアルターゲット非表示)
                    case RpgScript.COMMAND_TUTORIAL_FINGER_POSITION_SET: Command_FingerPositionSet(); break;              // 手マーク表示座標指定
                    case RpgScript.COMMAND_TUTORIAL_FINGER_POSITION_SET_TO_CHARACTER: Command_FingerPositionSetToCharacter(); break;   // 手マーク表示座標をキャラクターの位置に指定
                    case RpgScript.COMMAND_TUTORIAL_FINGER_POSITION_SET_TO_ENEMY: Command_FingerPositionSetToEnemy(); break;       // 手マーク表示座標を敵の位置に指定
                    case RpgScript.COMMAND_TUTORIAL_FINGER_POSITION_SET_TO_ITEM: Command_FingerPositionSetToItem(); break;        // 手マーク表示座標をアイテムの位置に指定
                    case RpgScript.COMMAND_TUTORIAL_FINGER_POSITION_SET_TO_GIMMICK: Command_FingerPositionSetToGimmick(); break;     // 手マーク表示座標をギミックの位置に指定
                    case RpgScript.COMMAND_TUTORIAL_FINGER_POSITION_MOVE: Command_FingerPositionMove(); break;             // 手マーク表示座標移動開始
                    case RpgScript.COMMAND_TUTORIAL_FINGER_POSITION_MOVE_WAIT: Command_FingerPositionMoveWait(); break;         // 手マーク表示座標移動終了待機
                    case RpgScript.COMMAND_TUTORIAL_FINGER_ROTATION_SET: Command_FingerRotationSet(); break;              // 手マーク表示回転
                    case RpgScript.COMMAND_TUTORIAL_FINGER_SHOW: Command_FingerShow(); break;                     // FingerShow(手マーク表示)
                    case RpgScript.COMMAND_TUTORIAL_FINGER_HIDE: Command_FingerHide(); break;                     // FingerHide(手マーク非表示)
                    // スクロール背景
                    case RpgScript.COMMAND_SCROLL_BG_CREATE: Command_ScrollBgCreate(); break; // スクロール背景生成
                    // Scroll background creation is split into a create command and a wait
                    // command, as for the other created objects.
                    case RpgScript.COMMAND_SCROLL_BG_CREATE_WAIT: Command_ScrollBgCreateWait(); break; // スクロール背景生成待機
                    case RpgScript.COMMAND_SCROLL_BG_DELETE: Command_ScrollBgDelete(); break; // スクロール背景破棄
                    case RpgScript.COMMAND_SCROLL_BG_POSITION_SET: Command_ScrollBgPositionSet(); break; // スクロール背景座標指定
                    case RpgScript.COMMAND_SCROLL_BG_SCROLL_SPEED_SET: Command_ScrollBgScrollSpeedSet(); break; // スクロール背景スクロールスピード指定
                    // Any ID without a case is skipped without notice. The command is marked
                    // finished and the next one is fetched in the same pass, so a command constant
                    // that is never added to this switch does nothing at run time and raises no
                    // error.
                    default: f_commandRunning = false; break;
                }
                // Runs after every case, including EndIf, EndSelect and default. Example: a
                // freshly fetched command is dispatched with 0, then with 1 on its second
                // dispatch, and so on until the next fetch resets the count. For a command that
                // has already finished, the increment is overwritten by that reset and has no
                // effect.
                f_commandTime++;
            }
            // Runs once per pass, after the loop ends through f_loopEnded, not once per command.
            // The view is therefore synced with whatever f_cameraTarget holds when the last
            // handler of the pass returns.
            if (f_cameraTarget != null) {
                // Only when the camera target is the object in Work.player is its map chip number
                // stored in Work.playData. Other targets move the view but leave that number as it
                // was.
                if (f_cameraTarget == Work.player) Work.playData.currentMapChipNo = f_cameraTarget.GetMapChipNoOnPosition(Direction.Neutral);
                // The view follows the target's position once per pass, after all commands of the
                // pass have run. Several position changes within one pass show only their final
                // result in this sync.
                Work.game.SetViewPositionOfStage(f_cameraTarget.GetPosition(), true);
            }else{
                // With no camera target and no stage, the pass ends without this method changing
                // any view.
                if (Work.stage != null) {
                    // Reading the stage's view position and setting it back re-applies the current
                    // value every pass. Whatever SetViewPosition does with a value is therefore
                    // repeated on every pass, even when the value is unchanged.
                    Work.stage.SetViewPosition(Work.stage.GetViewPosition());
                }
            }
        }
    }
}
