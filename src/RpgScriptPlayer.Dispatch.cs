using UnityEngine;

namespace Evlelia {
    /// <summary>
    /// Rpgスクリプトプレイヤー
    /// </summary>
    public partial class RpgScriptPlayer : Task {
        // 再生
        void _Play() {
            // When not playing, this returns before the camera and stage view refresh at the end,
            // so neither is updated on that frame.
            if (!f_playing) return;

            // Several commands may run in one frame. The loop repeats until a handler sets
            // f_loopEnded. A handler that must wait across frames has to set it, or it is called
            // again at once in this same pass.
            f_loopEnded = false;
            while (!f_loopEnded) { // スクリプトの途中で抜けるためのループ。Command_Exitでループを抜ける。
                // f_commandRunning set to true means the current command is still in progress. It
                // is re-dispatched with the same f_data, and no new command is fetched until a
                // handler clears the flag.
                if (!f_commandRunning) { // コマンドが実行中じゃない時はコマンドを取得
                    // These branch flags belong only to the command being fetched. They are
                    // cleared here so a result from an earlier If or Case command cannot carry
                    // over into the next one.
                    f_ifBranched = false;
                    f_selectCaseBranched = false;
                    // The flag is set before dispatch. A handler that completes in one call must
                    // clear it itself, as the EndIf, EndCase and default cases do.
                    f_commandRunning = true;
                    // The post-increment leaves f_commandIndex pointing at the following command
                    // while this one runs. Jump-style handlers change f_commandIndex or f_scriptNo
                    // to redirect the next fetch.
                    f_data = f_scripts[f_scriptNo].GetData(f_commandIndex++);
                    if (f_data != null) { // コマンド有り
                        // This resets the per-command call counter. Because f_commandTime is only
                        // incremented after dispatch, a handler sees 0 on its first call, 1 on its
                        // second, and so on.
                        f_commandTime = 0;
                    }else{ // コマンド無し
                        // A null entry is treated as the end of the script. Playback stops, and
                        // the method returns without the camera refresh.
                        Stop();
                        return;
                    }
                }
                // コマンド実行
                switch (f_data.ID) {
                    // フロー関数
                    case 100000100: Command_Exit(); break;                     // Exit(終了)
                    case 100000200: Command_TimeWait(); break;                  // TimeWait(指定時間待機)
                    case 100000300: Command_TouchWait(); break;                 // TouchWait(タッチ待機)
                    // Three IDs share one handler. Any difference between If, IfNot and IfOver
                    // must be read from f_data inside Command_If.
                    case 100000400: case 100000500: case 100000600:
                                    Command_If(); break;                        // If～IfNot～IfOver(条件分岐)
                    // EndIf only marks the end of a block. It completes immediately, and the loop
                    // moves straight on to the next command in the same frame.
                    case 100000700: f_commandRunning = false; break;           // EndIf(If文の終了)
                    case 100000750: Command_SelectCase(); break;               // SelectCase～EndSelectCase(変数に値による分岐)
                    // Three Case variants share one handler, so the handler must tell them apart
                    // from f_data.
                    case 100000755: case 100000760: case 100000765: Command_Case(); break;// Case～CaseIs～CaseOver(変数に値による分岐)
                    // EndCase is a marker like EndIf. It completes at once and does no other work.
                    case 100000775: f_commandRunning = false; break;           // EndCase(Case文の終了)
                    // Goto and Label share a handler, so each distinguishes itself through f_data.
                    case 100000800: case 100000900: Command_Goto(); break;     // Gt～Lb(ジャンプポイント)
                    case 100001000: Command_Return(); break;                   // Return(元の位置に戻る)
                    // This case has no body and falls through, so Jump and JumpTouch both run
                    // Command_Jump.
                    case 100001100:                                             // Jump(スクリプトジャンプ) 
                    case 100001200: Command_Jump(); break;                     // JumpTouch(タッチしたオブジェクトのスクリプトにジャンプ)
                    case 100001300: Command_Back(); break;                     // Back(スクリプトの戻る)
                    case 100001310: Command_BackOrExit(); break;               // BackOrExit(スクリプトの戻る。戻り先がない時は終了)
                    case 100001400: Command_ArgsGet(); break;                  // スクリプトに渡されてきた引数を取得
                    case 100001490: Command_ScriptIDGet(); break;              // スクリプトID取得
                    case 100001500: Command_ScriptPlay(); break;               // ScriptPlay(スクリプト開始)
                    case 100001600: Command_ScriptStop(); break;               // ScriptStop(スクリプト終了)
                    case 100001800: Command_ScriptPause(); break;              // ScriptPause(スクリプト一時停止)
                    case 100001700: Command_ScriptWait(); break;               // ScriptWait(スクリプト終了待機)
                    case 100001850: Command_ScriptPlayingCheck(); break;       // スクリプト再生中チェック
                    case 100001870: Command_EventPlay(); break;                // イベント再生開始
                    case 100001880: Command_EventWait(); break;                // イベント終了待機
                    case 100001890: Command_EventPlayingCheck(); break;        // EventPlayingCheck(イベント再生中チェック)
                    case 100001900: Command_TextLoad(); break;                 // TextLoad(指定テキストIDを実ファイルへ)
                    case 100002000: Command_DebugPrintEnable(); break;         // DebugPrintEnable(デバッグプリント表示オン)
                    case 100002100: Command_DebugPrintDisable(); break;        // DebugPrintDisable(デバッグプリント表示オフ)
                    case 100002200: Command_DoorOpenedCheck(); break;          // DoorOpenedCheck(扉の開閉チェック)
                    case 100002300: Command_SystemParamGet(); break;           // システムパラメータを取得
                    case 100002400: Command_StoreItemPurchasedCheck(); break;  // StoreItemPurchasedCheck(入手チェック)
                    case 100002410: Command_DefenseUpEnabledCheck();  break;   // 防御力アップ取得済みチェック
                    case 120002500: Command_FpsSet(); break;                   // FpsSet(fps設定)
                    case 120002600: Command_GamePauseCheck(); break;           // Command_GamePauseCheck(ゲームポーズ中の状態をチェック)
                    case 120002700: Command_Skip(); break;                     // Command_Skip(指定箇所まで飛ばす)
                    case 120002710: Command_SkipCheck(); break;                // Command_SkipCheck(飛ばし中かどうかチェック)
                    case 120002800: Command_SkipEnable(); break;               // Command_SkipEnable(可能ならスクリプト飛ばし中に飛ばせるよう有効にする)
                    case 120002900: Command_SkipDisable(); break;              // Command_SkipDisable(スクリプト飛ばし中に飛ばせないよう無効にする)
                    // サウンド系
                    case 100005000: Command_BgmPlay(); break;                  // BgmPlay(BGM再生)
                    case 100005100: Command_BgmStop(); break;                  // BgmStop(BGM停止)
                    case 100005200: Command_BgmVolumeSet(); break;             // BgmVolumeSet(BGM音量設定)
                    case 100005300: Command_BgmPitchSet(); break;              // BgmPitchSet(BGM音速設定)
                    case 100005400: Command_BgmPlayWait(); break;              // BgmPlayWait(BGM再生終了待機)
                    case 100005500: Command_BgmPlayingCheck(); break;          // BgmPlayingCheck(BGM再生中チェック)
                    case 100006000: Command_SePlay(); break;                   // SePlay(SE再生)
                    case 100006050: Command_SePlayOneShot(); break;            // SePlayOneShot(SE一回再生)
                    case 100006100: Command_SeStop(); break;                   // SeStop(SE停止)
                    case 100006200: Command_SeVolumeSet(); break;              // SeVolumeSet(SE音量設定)
                    case 100006300: Command_SePitchSet(); break;               // SePitchSet(SE速度設定)
                    case 100006400: Command_SePlayWait(); break;               // SePlayWait(SE再生終了待機)
                    case 100006500: Command_SePlayingCheck(); break;           // SePlayingCheck(SE再生中チェック)
                    case 100007000: Command_JinglePlay(); break;               // JinglePlay( ジングル再生)
                    case 100007100: Command_JingleStop(); break;               // JingleStop(ジングル停止)
                    case 100007200: Command_JingleVolumeSet(); break;          // JingleVolumeSet(ジングル音量設定)
                    case 100007300: Command_JinglePitchSet(); break;           // JinglePitchSet(ジングル音速設定)
                    case 100007400: Command_JinglePlayWait(); break;           // JinglePlayWait(ジングル再生終了待機)
                    case 100007500: Command_JinglePlayingCheck(); break;       // JinglePlayingCheck(ジングル再生中チェック)
                    // 変数系
                    case 100008000: Command_SignalSet(); break;                // SignalSet(シグナル設定)
                    case 100008010: Command_SignalGet(); break;                // SignalGet(シグナル取得)
                    case 100008020: Command_SignalReset(); break;              // SignalReset(シグナル解除)
                    case 100008030: Command_SignalResetWait(); break;          // SignalResetWait(シグナル解除待機)
                    case 100009900: Command_DebugLog(); break;                 // DebugLog(エラーログ出力)
                    case 100009910: Command_DebugStoryFlagCheck(); break;      // DebugStoryFlagCheck(ストーリーフラグチェック)
                    case 100009920: Command_DebugStoryMemberCheck(); break;    // DebugStoryMemberCheck(パーティメンバーの加入チェック)
                    case 100009950: Command_DebugStoryEventCheck(); break;     // DebugStoryEventCheck(ストーリーイベントの進捗チェック)
                    // Six operation IDs go to one handler. The operation is selected inside
                    // Command_ParamMath from f_data.
                    case 100010000: case 100010100: case 100010200: case 100010300: case 100010400: case 100010500: 
                                    Command_ParamMath(); break;                // ParamMath(パラメータ数値演算)
                    case 100010600: Command_ParamCalc(); break;                // ParamCalc(パラメータ文字演算)
                    case 100010700: Command_ParamRand(); break;                // ParamRand(パラメータ乱数)
                    case 100010800: Command_FlagSet(); break;                  // FlagSet(指定フラグをオンにする)
                    case 100010900: Command_FlagReset(); break;                // FlagReset(指定フラグをオフにする)
                    case 100011000: Command_FlagGet(); break;                  // FlagGet(指定フラグの状態を取得)
                    case 100011100: Command_FlagSetFromMapID(); break;         // FlagSetFromMapID(指定ステージをビットフラグにして対応した位置にオンにする)
                    case 100012000: Command_ItemNameGet(); break;              // ItemNameGet(アイテム名を取得)
                    case 100012100: Command_CharacterNameGet(); break;         // CharacterNameGet(キャラクター名取得)
                    case 100013000: Command_PlayTimeGet(); break;              // PlayTimeGet(プレイ時間を取得)
                    case 100013100: Command_EventRestTimeSet(); break;         // EventRestTimeSet(制限時間をストーリー保存変数に記録)
                    case 100013200: Command_EventRestTimeGet(); break;         // EventRestTimeGet(ストーリー保存変数から制限時間を取得)
                    case 100013300: Command_EventRestTimeUpdateEnable(); break;// EventRestTimeUpdateEnable(制限時間をセットしたタイマーの時間反映を有効にする)
                    case 100013400: Command_EventRestTimeUpdateDisable(); break;// EventRestTimeUpdateDisable(制限時間をセットしたタイマーの時間反映を無効にする)
                    // ビジュアル
                    case 100020000: Command_FadeIn(); break;                   // FadeIn(フェードイン)
                    case 100020100: Command_FadeOut(); break;                  // FadeOut(フェードアウト)
                    // 所持物系
                    case 100030000: Command_ItemAdd(); break;                  // ItemAdd(アイテムを追加)
                    case 100030100: Command_ItemRemove(); break;               // ItemRemove(アイテムを削除)
                    case 100030105: Command_ItemRemoveByTrayNo(); break;       // ItemRemoveByTrayNo(指定スロット番号のアイテムを削除)
                    case 100030110: Command_ItemCategoryGet(); break;          // ItemCategoryGet(アイテムのカテゴリーを取得)
                    case 100030120: Command_ItemAfterObtainScriptIDGet(); break;// ItemAfterObtainScriptIDGet(アイテム入手後起動スクリプトIDを取得)
                    case 100030130: Command_ItemBelongingCheck(); break;       // ItemBelongingCheck(所持チェック)
                    case 100030140: Command_ItemFullOfBelongingCheck(); break; // ItemFullOfBelongingCheck(満載チェック)
                    case 100030150: Command_ItemAddToBagCheck(); break;        // ItemAddToBagCheck(ガッチャンコの追加チェック)
                    case 100030190: Command_ItemObtain(); break;               // ItemObtain(アイテム入手(機能IDで指定))
                    case 100030200: Command_ItemObtainedCheck(); break;        // ItemObtainedCheck(取得済みチェック)
                    case 100030300: Command_MapIDGet(); break;                 // マップIDを取得
                    case 100030390: Command_LastMapIDSet(); break;             // LastMapIDSet(最後にいたステージのマップIDをセット)
                    case 100030400: Command_LastMapIDGet(); break;             // LastMapIDGet(最後にいたステージのマップIDを取得)
                    case 100030900: Command_MedicineHealPointGet(); break;     // MedicineHealPointGet(薬の回復量取得)
                    case 100030910: Command_MedicinePoisonRecoveryCheck(); break;// MedicinePoisonRecoveryCheck(薬の毒回復のチェック)
                    case 100031000: Command_MoveEventEnable(); break;          // MoveEventEnable(ステージ移動用イベントを有効にする)
                    case 100031100: Command_MoveEventDisable(); break;         // MoveEventDisable(ステージ移動用イベントを無効にする)
                    // ゲームプレイ系
                    case 100040000: Command_PlayableGimmickEventIDGet(); break;// PlayableGimmickEventIDGet(遊べるギミックのイベントID取得)
                    case 100040100: Command_ItemUseEventIDGet(); break;        // ItemUseEventIDGet(アイテムの使用するイベントのイベントIDを取得)
                    case 100040110: Command_UseItemSet(); break;               // UseItemSet(アイテム使用セット)
                    case 100040200: Command_EquippedItemTypeGet(); break;      // EquippedItemTypeGet(装備中アイテム種別の取得)
                    case 100040300: Command_TargetEnemyGet(); break;           // TargetEnemyGet(ターゲットしている敵オブジェクトID取得)
                    case 100040400: Command_TargetCursorSetToEnemy(); break;   // TargetCursorSetToEnemy(ターゲットカーソルを敵に指定)
                    case 100040500: Command_TargetCursorReset(); break;        // TargetCursorReset(ターゲットカーソルをリセット)
                    case 100040900: Command_DirectionKeyTypeGet(); break;      // DirectionKeyTypeGet(現在補助していない時の操作タイプ取得)
                    case 100041000: Command_DirectionKeyPositionSet(); break;  // DirectionKeyPositionSet(十字キー押した時の円の中心位置を指定)
                    case 100041010: Command_DirectionKeyPositionGet(); break;  // DirectionKeyPositionGet(十字キーの押してる方向から十字キー押した時の円の中心位置を取得)
                    case 100041100: Command_DirectionKeyDirectionSet(); break; // DirectionKeyDirectionSet(十字キー押した状態にさせる)
                    case 100041200: Command_DirectionKeyShow(); break;         // DirectionKeyShow(プレイヤーの十字キー表示)
                    case 100041300: Command_DirectionKeyHide(); break;         // DirectionKeyHide(プレイヤーの十字キー非表示)
                    case 100041400: Command_AttackKeyEntry(); break;           // AttackKeyEntry(押されたボタンのIDを、アタックボタンの位置にする)
                    case 100041450: Command_AttackKeyPositionGet(); break;     // AttackKeyPositionGet(攻撃ボタンの位置を取得)
                    case 100041500: Command_AttackKeyShow(); break;            // AttackKeyShow(プレイヤーの攻撃ボタン表示)
                    case 100041600: Command_AttackKeyHide(); break;            // AttackKeyHide(プレイヤーの攻撃ボタン非表示)
                    // カメラ関連
                    case 110000000: Command_CameraTargetSet(); break;          // カメラターゲット設定
                    case 110000010: Command_CameraTargetSetToEnemy(); break;   // 敵のカメラターゲット設定
                    case 110000100: Command_CameraTargetReset(); break;        // カメラターゲットリセット
                    case 110000200: Command_CameraPositionSet(); break;        // カメラのX座標、Y座標設定
                    case 110000300: Command_CameraPositionGet(); break;        // カメラのX座標、Y座標取得
                    case 110000400: Command_CameraPositionMove(); break;       // CameraPositionMove(カメラ移動)
                    case 110000500: Command_CameraPositionMoveToCharacter(); break; // キャラクターにカメラを寄せる
                    case 110000510: Command_CameraPositionMoveToEnemy(); break;// 敵にカメラを寄せる
                    case 110000600: Command_CameraPositionMoveWait(); break;   // CameraPositionMoveWait(カメラ移動終了待機)
                    // プレイヤー関係
                    case 130100000: Command_PlayerSet(); break;                // PlayerSet(プレイヤーキャラクター登録)
                    case 130100050: Command_PlayerReset(); break;              // Player(プレイヤーキャラクター解除)
                    case 130100100: Command_PlayerGet(); break;                // PlayerGet(プレイヤーの情報取得)
                    case 130100200: Command_PlayerMoveToDirection(); break;    // PlayerMoveToDirection(プレイヤー移動方角設定)
                    // パーティメンバー関係
                    case 130101000: Command_PartyMemberAdd(); break;           // PartyMemberAdd(パーティメンバー加入)
                    case 130101100: Command_PartyMemberRemove(); break;        // PartyMemberRemove(パーティメンバー脱退)
                    case 130101110: Command_PartyMemberRemoveAll(); break;     // PartyMemberRemoveAll(パーティメンバー全員脱離)
                    case 130101200: Command_PartyMemberGet(); break;           // PartyMemberGet(パーティメンバー取得)
                    case 130101300: Command_PartyMemberCountGet(); break;      // PartyMemberCountGet(パーティメンバーの数を取得)
                    case 130101310: Command_PartyMemberExistsCheck(); break;   // PartyMemberExistsCheck(指定パーティメンバーの加入チェック)
                    case 130101400: Command_PartyMemberStore(); break;         // PartyMemberStore(パーティメンバー保存)
                    case 130101500: Command_PartyMemberRestore(); break;       // PartyMemberRestore(パーティメンバー復元)
                    case 130101600: Command_partyMemberStoredGet(); break;     // PartyMemberStoredGet(パーティメンバー保存リスト取得)
                    case 130101700: Command_PartyMemberStoredCountGet(); break;// PartyMemberStoredCountGet(パーティメンバー保存リストの数を取得)
                    case 130101950: Command_PartyMemberDirectionSet(); break;  // PartyMemberDirectionSet(パーティメンバー向き指定)
                    case 130101955: Command_PartyMemberDirectionTempSave(); break;//　PartyMemberDirectionTempSave(一時変数にパーティメンバー向きを記録)
                    case 130101956: Command_PartyMemberDirectionTempLoad(); break;//　PartyMemberDirectionTempLoad(一時変数に記録したパーティメンバー向きを再現)
                    case 130102000: Command_PartyMemberActionSet(); break;     // PartyMemberActionSet(パーティメンバーアクション指定)
                    case 130102050: Command_PartyMemberMoveSpeedSet(); break;  // PartyMemberMoveSpeedSet(パーティメンバー移動スピード設定)
                    case 130102100: Command_PartyMemberFeelingSet(); break;    // PartyMemberFeelingSet(パーティメンバー感情指定)
                    // These party-member IDs use the 1300025xx numbers, which lie among the
                    // character IDs. The code is grouped by meaning, not by number, so check for
                    // clashes against the whole switch when adding IDs.
                    case 130002500: Command_PartyMemberJumpStart(); break;     // PartyMemberPartyMemberJumpStart(パーティメンバー上下移動開始)
                    case 130002510: Command_PartyMemberJumpWait(); break;      // PartyMemberPartyMemberJumpWait(パーティメンバー上下移動終了待機)
                    case 130002520: Command_PartyMemberJumpEnd(); break;       // PartyMemberPartyMemberJumpEnd(パーティメンバー上下移動強制終了)
                    case 130103000: Command_PartyMemberLookPlayer(); break;    // PartyMemberLookPlayer(パーティメンバーがプレイヤーを見る)
                    case 130103010: Command_PartyMemberLookCharacter(); break; // PartyMemberLookCharacter(パーティメンバーがキャラを見る)
                    case 130103020: Command_PartyMemberLookEnemy(); break;     // PartyMemberLookEnemy(パーティメンバーが敵を見る)
                    case 130103100: Command_PartyMemberLifePointAdd(); break;  // PartyMemberLifePointAdd(パーティメンバーの体力を変更)
                    case 130103200: Command_PartyMemberPoisonedSet(); break;   // PartyMemberPoisonedSet(パーティメンバーの毒オン、オフ)
                    case 130103250: Command_PartyMemberPoisonedCheck(); break; // PartyMemberPoisonedCheck(パーティメンバーの毒状態チェック)
                    case 130103500: Command_PartyMemberLowestLifePointGet(); break;//　PartyMemberLowestLifePointGet(パーティメンバーの一番低い体力の値を取得)
                    case 130103600: Command_PartyMemberDamageFrom(); break;    // PartyMemberDamageFrom(パーティメンバーにダメージを与える)
                    case 130103700: Command_PartyMemberColorSet(); break;      // PartyMemberColorSet(パーティメンバーの色を変更)
                    case 130103800: Command_PartyMemberMaskLevelSet(); break;  // PartyMemberMaskLevelSet(パーティメンバーの服破損状態設定)
                    // ステージ関係
                    case 120000000: Command_StageCreate(); break;              // StageCreate(ステージ生成)
                    case 120000100: Command_StageCreateWait(); break;          // StageCreateWait(ステージ生成終了待機)
                    case 120000200: Command_StageDelete(); break;              // StageDelete(ステージ破棄)
                    case 120000300: Command_StagePositionSet(); break;         // StagePositionSet(ステージの座標をセット)
                    case 120000400: Command_StagePositionGet(); break;         // StagePositionGet(ステージの座標を取得)
                    case 120000500: Command_StageViewPositionSet(); break;     // StageViewPositionSet(ステージのビュー座標のセット)
                    case 120000600: Command_StageViewPositionGet(); break;     // StageViewPositionGet(ステージのビュー座標を取得)
                    case 120000700: Command_StageSwingStart(); break;          // StageSwingStart(ステージ揺れ開始)
                    case 120000800: Command_StageSwingEnd(); break;            // StageSwingEnd(ステージ揺れ終了)
                    case 120000900: Command_StageMapObjectColorSet(); break;   // MapObjectColorSet(マップで使用されているオブジェクトの色を設定)
                    case 120010000: Command_CharacterEntryOnStage(); break;    // CharacterEntryOnStage(番号を指定して生成しているキャラクターをステージに移動)
                    case 120010100: Command_EnemyEntryOnStage(); break;        // EnemyEntryOnStage(番号を指定して生成している敵をステージに移動)
                    case 120010200: Command_PartyMemberEntryOnStage(); break;  // PartyMemberEntryOnStage(番号を指定して生成しているパーティメンバーをステージに移動)
                    case 120010300: Command_ItemEntryOnStage(); break;         // ItemEntryOnStage(番号を指定して生成しているアイテムをステージに移動)
                    case 120010400: Command_GimmickEntryOnStage(); break;      // GimmickEntryOnStage(番号を指定して生成しているギミックをステージに移動)
                    case 120020000: Command_DoorOpen(); break;                 // DoorOpen(扉を開ける)
                    case 120020100: Command_DoorClose(); break;                // DoorClose(扉を閉める)
                    case 120030000: Command_MapChipSet(); break;               // MapChipSet(マップチップ設定)
                    case 120030100: Command_MapChipGet(); break;               // MapChipGet(マップチップ取得)
                    case 120030110: Command_MapChipShow(); break;              // MapChipShow(マップチップ表示)
                    case 120030120: Command_MapChipHide(); break;              // MapChipHide(マップチップ非表示)
                    case 120030130: Command_SpecifiedMapChipNoAdd(); break;    // SpecifiedMapChipNoAdd(指定のマップチップ状態を追加する)
                    case 120030135: Command_MapChipEffectEntry(); break;       // MapChipEffectEntry(指定のマップチップにエフェクトをつける)
                    case 120030140: Command_MapChipEffectEntryOnMapChip(); break; // MapChipEffectEntryOnMapChip(指定のマップチップ位置にエフェクトをつける)
                    case 120030142: Command_MapChipEffectEntryOnScreen(); break;// MapChipEffectEntryOnScreen(指定した座標にマップチップエフェクトを生成)
                    case 120030145: Command_MapChipEffectRemove(); break;      // MapChipEffectRemove(指定の位置のマップチップに付いているエフェクトを消す、指定がなければ全て消す)
                    case 120030147: Command_MapChipEffectRemoveByEffectID(); break;    // MapChipEffectRemoveByEffectID(指定のエフェクトIDのマップチップエフェクトを消す)
                    case 120030148: Command_MapChipEffectRemoveByEffectType(); break;  // MapChipEffectRemoveByEffectType(指定のエフェクトIDを含むマップチップエフェクトを全て消す)
                    case 120030150: Command_MapChipEffectSetToSameEffect(); break;   // MapChipEffectSetToSameEffect(指定のマップチップの効果音に付けられたものと同じエフェクトを付けるよう登録)
                    case 120030155: Command_MapChipSoundSetToSameSound();break;  // MapChipSoundSetToSameSound (指定のマップチップの効果音に付けられたものと同じサウンドを付けるよう登録)
                    case 120030200: Command_MovableTypeSet(); break;           // MovableTypeSet(移動可能タイプの設定)
                    case 120030300: Command_MovableTypeGet(); break;           // MovableTypeGet(移動可能タイプの取得)
                    case 120012000: Command_StageBgmPlay(); break;             // StageBgmPlay(ステージBGM再生)
                    case 120012003: Command_StageBgmStop(); break;             // StageBgmStop(ステージBGM停止)
                    case 120012005: Command_StageBgmVolumeSet(); break;        // StageBgmVolumeSet(ステージBGMの音量を設定)
                    case 120012010: Command_StageBgmPlayEnable();  break;      // StageBgmPlayEnable(ステージBGMの再生を許可する)
                    case 120012020: Command_StageBgmPlayDisable();  break;     // StageBgmPlayDisable(ステージBGMの再生を許可しない)
                    case 120012100: Command_StageEnvironmentalSoundPlay(); break;// StageEnvironmentalSoundPlay(ステージ環境音再生)
                    case 120012103: Command_StageEnvironmentalSoundStop(); break;// StageEnvironmentalSoundStop(ステージ環境音停止)
                    case 120012105: Command_StageEnvironmentalSoundVolumeSet(); break;// StageEnvironmentalSoundVolumeSet(ステージ環境音の音量を設定)
                    case 120012110: Command_StageEnvironmentalSoundPlayEnable(); break;// StageEnvironmentalSoundPlayEnable(ステージ環境音の再生を許可する)
                    case 120012120: Command_StageEnvironmentalSoundPlayDisable(); break;// StageEnvironmentalSoundPlayDisable(ステージ環境音の再生を許可しない)
                    case 120012200: Command_StageLightPeripheralSetting(); break; // StageLightPeripheralSetting(ライトを点ける対象を決める)
                    case 120030400: Command_MapSizeGet(); break;               // MapSizeGet(指定したマップの大きさを取得)(引数：マップID)
                    case 120030500: Command_TypeWriterShow(); break;           // TypeWriterShow(タイプライター表示)

                    // --------------------------------------------------------------------------------------------------
                    // ステージライト周り(120040000)
                    case 120040000: Command_StageLightAmbientColorSet(); break;// StageLightAmbientColorSet(アンビエントライト・カラー指定)
                    case 120040100: Command_StageLightAmbientAlphaSet(); break;// StageLightAmbientAlphaSet(アンビエントライト・アルファ指定)
                    case 120040200: Command_StageLightAmbientShow(); break;    // StageLightAmbientShow(アンビエントライト・表示)
                    case 120040300: Command_StageLightAmbientHide(); break;    // StageLightAmbientHide(アンビエントライト・非表示)
                    case 120040400: Command_StageLightAmbientAlphaMove(); break;// StageLightAmbientAlphaMove(アンビエントライト・アルファ移動開始)
                    case 120040500: Command_StageLightAmbientAlphaMoveWait(); break;// StageLightAmbientAlphaMoveWait(アンビエントライト・アルファ移動終了待機)
                    case 120040600: Command_StageLightAmbientAlphaMoveCheck(); break;// StageLightAmbientAlphaMoveCheck(アンビエントライト・アルファ移動中チェック)

                    case 120041000: Command_StageLightPeripheralColorSet(); break;// StageLightPeripheralColorSet(光源へのキャラ用ライト・カラー指定)
                    case 120041100: Command_StageLightPeripheralAlphaSet(); break;// StageLightPeripheralAlphaSet(光源へのキャラ用ライトのアルファ指定)
                    case 120041200: Command_StageLightPeripheralShow(); break;    // StageLightPeripheralShow(光源へのキャラ用ライト・表示)
                    case 120041300: Command_StageLightPeripheralHide(); break;    // StageLightPeripheralHide(光源へのキャラ用ライト・非表示)
                    case 120041400: Command_StageLightPeripheralAlphaMove(); break;// StageLightPeripheralAlphaMove(光源へのキャラ用ライトのアルファを徐々に変化)
                    case 120041500: Command_StageLightPeripheralAlphaMoveWait(); break;// StageLightPeripheralAlphaMoveWait(光源へのキャラ用ライトのアルファを徐々に変化後、終了を待機)
                    case 120041600: Command_StageLightPeripheralAlphaMovingCheck();  break;// StageLightPeripheralAlphaMovingCheck(光源へのキャラ用ライトのアルファを徐々に変化中かチェック)
                    case 120041700: Command_StageLightPeripheralSizeSet();  break; // StageLightPeripheralSizeSet(光源へのキャラ用ライトのサイズの指定)
                    // --------------------------------------------------------------------------------------------------

                    // キャラクター関係
                    case 130000000: Command_CharacterCreate(); break;          // CharacterCreate(キャラクターを生成)
                    case 130000100: Command_CharacterCreateWait(); break;      // CharacterCreateWait(キャラクター生成完了待機)
                    case 130000200: Command_CharacterDelete(); break;          // CharacterDelete(キャラクターを破棄)
                    case 130000300: Command_CharacterPositionSet(); break;     // CharacterPositionSet(キャラクターの座標を指定)
                    case 130000400: Command_CharacterPositionGet(); break;     // CharacterPositionGet(キャラクターの座標を取得)
                    case 130000410: Command_CharacterPositionOffsetSet(); break; // CharacterPositionOffsetSet(キャラクターの座標のオフセットを指定)
                    case 130000420: Command_CharacterPositionOffsetGet(); break; // CharacterPositionOffsetGet(キャラクターの座標のオフセットを取得)
                    case 130000430: Command_CharacterPositionRawSet(); break;    // CharacterPositionRawSet(キャラクターの座標Rawをオフセットを指定)
                    case 130000440: Command_CharacterPositionRawGet(); break;    // CharacterPositionRawGet(キャラクターの座標Rawをオフセットを取得)
                    case 130000500: Command_CharacterPositionMove(); break;    // CharacterPositionMove(キャラクターの移動開始)
                    case 130000600: Command_CharacterPositionMoveByDirection(); break;  // CharacterPositionMoveByDirection(キャラクターのを方角指定で移動開始)
                    case 130000610: Command_CharacterPositionMoveToBack(); break;       // CharacterPositionMoveToBack(特定キャラクターの一歩後ろに移動開始) 
                    case 130000620: Command_CharacterPositionMoveToReturn(); break;  // CharacterPositionMoveToReturn(指定キャラクターのいた位置に戻る)
                    case 130000700: Command_CharacterPositionMoveWait(); break;// CharacterPositionMoveWait(キャラクターの移動終了待機)
                    case 130000710: Command_CharacterPositionMovingCheck(); break;// CharacterPositionMovingCheck(キャラクターの移動中チェック)
                    case 130000720: Command_CharacterPositionMoveCancel(); break;// CharacterPositionMoveCancel(キャラクターの移動中止)
                    case 130001000: Command_CharacterShow(); break;            // CharacterShow(キャラクターを表示)
                    case 130001100: Command_CharacterHide(); break;            // CharacterHide(キャラクターを非表示)
                    case 130001110: Command_CharacterShadowShow(); break;      // CharacterShadowShow(キャラクターの影を表示)
                    case 130001120: Command_CharacterShadowHide(); break;      // CharacterShadowHide(キャラクターの影を非表示)
                    case 130001200: Command_CharacterDirectionSet(); break;    // CharacterDirectionSet(キャラクターの向きを指定)
                    case 130001300: Command_CharacterDirectionGet(); break;    // CharacterDirectionGet(キャラクターの向きを取得)
                    case 130001400: Command_CharacterActionSet(); break;       // CharacterActionSet(キャラクターのアクションを指定)
                    case 130001500: Command_CharacterActionGet(); break;       // CharacterActionGet(キャラクターのアクションを取得)
                    case 130001600: Command_CharacterMoveSpeedSet(); break;    // CharacterMoveSpeedSet(キャラクター移動スピード設定)
                    case 130001700: Command_CharacterFeelingSet(); break;      // CharacterFeelingSet(キャラクター感情指定)
                    case 130001800: Command_CharacterFeelingGet(); break;      // CharacterFeelingGet(キャラクター感情取得)
                    case 130001900: Command_CharacterJumpStart(); break;       // CharacterJumpStart(キャラクター上下移動開始)
                    case 130002000: Command_CharacterJumpWait(); break;        // CharacterJumpWait(キャラクター上下移動終了待機)
                    case 130002100: Command_CharacterJumpEnd(); break;         // CharacterJumpEnd(キャラクター上下移動強制終了)
                    case 130005000: Command_CharacterLookPlayer(); break;      // CharacterLookPlayer(キャラクターをプレイヤーに向ける)
                    case 130005110: Command_CharacterLookCharacter(); break;      // CharacterLookCharacter(キャラクターがキャラクターを見つめる)
                    case 130005120: Command_CharacterLookEnemy(); break;       // CharacterLookEnemy(キャラクターが敵を見つめる)
                    case 130005150: Command_PlayerLookCharacter(); break;     // PlayerLookCharacter(プレイヤーがキャラクターを見る)
                    case 130005100: Command_CharacterScriptSet(); break;       // CharacterScriptSet(キャラクターにスクリプトを登録)
                    case 130006000: Command_CharacterFootStepSoundEnable(); break;// CharacterFootStepSoundEnable(キャラクター足音ありに設定)
                    case 130006100: Command_CharacterFootStepSoundDisable(); break;// CharacterFootStepSoundDisable(キャラクター足音なしに設定)
                    case 130007000: Command_CharacterLifePointSet(); break;    // CharacterLifePointSet(キャラクター体力をセット)
                    case 130007050: Command_CharacterLifePointGet(); break;    // CharacterLifePointGet(キャラクター体力を取得)
                    case 130007100: Command_CharacterLifePointMaxSet(); break; // CharacterLifePointMaxSet(キャラクターの最大体力をセット)
                    case 130007150: Command_CharacterLifePointMaxGet(); break; // CharacterLifePointMaxGet(キャラクターの最大体力を取得)
                    case 130007160: Command_CharacterLifePointAdd(); break;    // CharacterLifePointAdd(キャラクターの体力を変更)
                    case 130007200: Command_CharacterPoisonedSet(); break;      // CharacterPoisonedSet(キャラクターの毒オン、オフ)
                    case 130007250: Command_CharacterPoisonedCheck(); break;     // CharacterPoisonedCheck(キャラクターの毒状態チェック)
                    case 130009000: Command_CharacterDamageFrom(); break;      // CharacterDamageFrom(キャラクター同士のダメージを与える)
                    case 130009100: Command_CharacterHitEnable(); break;       // CharacterHitEnable(キャラクターのヒット判定を有効)
                    case 130009200: Command_CharacterHitDisable(); break;      // CharacterHitDisable(キャラクターのヒット判定を無効)
                    case 130009300: Command_CharacterColorSet(); break;        // CharacterColorSet(キャラクターの色を変更)
                    case 130009400: Command_CharacterMaskLevelSet(); break;     // CharacterMaskLevelSet(キャラクターの服破損状態設定)
                    case 130009500: Command_CharacterNoDamageTimeGet(); break;  // CharacterNoDamageTimeGet(キャラクターの無敵時間取得)

                    // 敵キャラクター関係
                    case 130010000: Command_EnemyCreate(); break;              // EnemyCreate(敵を生成)
                    case 130010100: Command_EnemyCreateWait(); break;          // EnemyCreateWait(敵生成完了待機)
                    case 130010200: Command_EnemyDelete(); break;              // EnemyDelete(敵を破棄)
                    case 130010300: Command_EnemyPositionSet(); break;         // EnemyPositionSet(敵の座標を指定)
                    case 130010400: Command_EnemyPositionGet(); break;         // EnemyPositionGet(敵の座標を取得)
                    case 130010410: Command_EnemyPositionOffsetSet(); break;   // EnemyPositionOffsetSet(敵の座標のオフセット値を指定)
                    case 130010420: Command_EnemyPositionOffsetGet(); break;   // EnemyPositionOffsetGet(敵の座標のオフセット値を取得)
                    case 130010430: Command_EnemyPositionRawSet(); break;      // EnemyPositionRawSet(敵の座標Rawのオフセット値を指定)
                    case 130010440: Command_EnemyPositionRawGet(); break;      // EnemyPositionRawGet(敵の座標Rawのオフセット値を取得)
                    case 130010500: Command_EnemyPositionMove(); break;        // EnemyPositionMove(敵の移動開始)
                    case 130010600: Command_EnemyPositionMoveByDirection(); break;// EnemyPositionMoveByDirection(敵のを方角指定で移動開始)
                    case 130010610: Command_EnemyPositionMoveToBack(); break;  // EnemyPositionMoveToBack (特定キャラクターの一歩後ろに移動開始)
                    case 130010700: Command_EnemyPositionMoveWait(); break;    // EnemyPositionMoveWait(敵の移動終了待機)
                    case 130010710: Command_EnemyPositionMovingCheck(); break; // EnemyPositionMovingCheck(敵の移動中チェック)
                    case 130010720: Command_EnemyPositionMoveCancel(); break;  // EnemyPositionMoveCancel(敵の移動中止)
                    case 130011000: Command_EnemyShow(); break;                // EnemyShow(敵を表示)
                    case 130011100: Command_EnemyHide(); break;                // EnemyHide(敵を非表示)
                    case 130011110: Command_EnemyShadowShow(); break;          // EnemyShadowShow(敵影を表示)
                    case 130011120: Command_EnemyShadowHide(); break;          // EnemyShadowHide(敵影を非表示)
                    case 130011200: Command_EnemyDirectionSet(); break;        // EnemyDirectionSet(敵の向きを指定)
                    case 130011300: Command_EnemyDirectionGet(); break;        // EnemyDirectionGet(敵の向きを取得)
                    case 130011400: Command_EnemyActionSet(); break;           // EnemyActionSet(敵のアクションを指定)
                    case 130011500: Command_EnemyActionGet(); break;           // EnemyActionGet(敵のアクションを取得)
                    case 130011600: Command_EnemyMoveSpeedSet(); break;        // EnemyMoveSpeedSet(敵の移動するスピードを指定)
                    case 130011900: Command_EnemyJumpStart(); break;           // EnemyJumpStart(敵上下移動開始)
                    case 130012000: Command_EnemyJumpWait(); break;            // EnemyJumpWait(敵上下移動終了待機)
                    case 130012100: Command_EnemyJumpEnd(); break;             // EnemyJumpEnd(敵上下移動強制終了)
                    case 130017000: Command_EnemyLifePointSet(); break;        // EnemyLifePointSet(敵体力をセット)
                    case 130017050: Command_EnemyLifePointGet(); break;        // EnemyLifePointGet(敵体力を取得)
                    case 130017100: Command_EnemyLifePointMaxSet(); break;     // EnemyLifePointMaxSet(敵の最大体力をセット)
                    case 130017150: Command_EnemyLifePointMaxGet(); break;     // EnemyLifePointMaxGet(敵の最大体力を取得)
                    case 130019000: Command_EnemyBehaviorEnable(); break;      // EnemyBehaviorEnable(敵は通常動作になる)
                    case 130019100: Command_EnemyBehaviorDisable(); break;     // EnemyBehaviorDisable(敵は待機になる)
                    case 130019200: Command_EnemyPause(); break;               // EnemyPause(敵を一時停止する)
                    case 130019300: Command_EnemyHitEnable(); break;           // EnemyHitEnable(敵のヒット判定を有効)
                    case 130019400: Command_EnemyHitDisable(); break;          // EnemyHitDisable(敵のヒット判定を無効)
                    case 130019410: Command_EnemyExistsEnable(); break;        // EnemyExistsEnable(指定のグループに敵が生成されている状態になる)
                    case 130019420: Command_EnemyExistsDisable(); break;       // EnemyExistsDisable(指定のグループに敵が生成されていない状態になる)
                    case 130019500: Command_EnemyColorSet(); break;            // EnemyColorSet(敵の色を指定)

                    // アイテム系
                    case 130020000: Command_ItemCreate(); break;               // ItemCreate(アイテム生成)
                    case 130020100: Command_ItemCreateWait(); break;           // ItemCreateWait(アイテム生成完了待機)
                    case 130020200: Command_ItemDelete(); break;               // ItemDelete(アイテム破棄)
                    case 130020300: Command_ItemPositionSet(); break;          // ItemPositionSet(アイテムの座標を指定)
                    case 130020400: Command_ItemPositionGet(); break;          // ItemPositionGet(アイテムの座標を取得)
                    case 130020410: Command_ItemPositionOffsetSet(); break;    // ItemPositionOffsetSet(アイテムの座標のオフセットを指定)
                    case 130020420: Command_ItemPositionOffsetGet(); break;    // ItemPositionOffsetGet(アイテムの座標のオフセットを取得)
                    case 130020430: Command_ItemPositionRawSet(); break;       // ItemPositionRawSet(アイテムの座標RawをRawオフセットを指定)
                    case 130020440: Command_ItemPositionRawGet(); break;       // ItemPositionRawGet(アイテムの座標RawをRawオフセットを取得)
                    case 130020500: Command_ItemPositionMove(); break;         // ItemPositionMove(アイテムの移動開始)
                    case 130020600: Command_ItemPositionMoveByDirection(); break;// ItemPositionMoveByDirection(アイテムのを方角指定で移動開始)
                    case 130020610: Command_ItemPositionMoveToBack(); break;   // ItemPositionMoveToBack (特定キャラクターの一歩後ろに移動開始)
                    case 130020700: Command_ItemPositionMoveWait(); break;     // ItemPositionMoveWait(アイテムの移動終了待機)
                    case 130020710: Command_ItemPositionMovingCheck(); break;  // ItemPositionMovingCheck(アイテムの移動中チェック)
                    case 130020720: Command_ItemPositionMoveCancel(); break;   // ItemPositionMoveCancel(アイテムの移動中止)
                    case 130021000: Command_ItemShow(); break;                 // ItemShow(アイテムを表示)
                    case 130021100: Command_ItemHide(); break;                 // ItemHide(アイテムを非表示)
                    case 130021110: Command_ItemShadowShow(); break;           // ItemShadowShow(アイテム影を表示)
                    case 130021120: Command_ItemShadowHide(); break;           // ItemShadowHide(アイテム影を非表示)
                    case 130021200: Command_ItemGlitterEnable(); break;        // ItemGlitterEnable(アイテムのキラキラを有効)
                    case 130021300: Command_ItemGlitterDisable(); break;       // ItemGlitterDisable(アイテムのキラキラを無効)
                    case 130021400: Command_ItemColorSet(); break;             // ItemColorSet(アイテムの色を変更)
                    case 130021500: Command_ItemJumpStart(); break;            // ItemJumpStart(アイテム上下移動開始)
                    case 130021600: Command_ItemJumpWait(); break;             // ItemJumpWait(アイテム上下移動終了待機)
                    case 130021700: Command_ItemJumpEnd(); break;              // ItemJumpEnd(アイテム上下移動強制終了)
                    case 130021800: Command_ItemMoveSpeedSet(); break;         // ItemMoveSpeedSet(アイテム移動するスピードを指定)
                    // ギミック系
                    case 130030000: Command_GimmickCreate(); break;            // GimmickCreate(ギミックを生成)
                    case 130030100: Command_GimmickCreateWait(); break;        // GimmickCreateWait(ギミック生成完了待機)
                    case 130030200: Command_GimmickDelete(); break;            // GimmickDelete(ギミックを破棄)
                    case 130030300: Command_GimmickPositionSet(); break;       // GimmickPositionSet(ギミックの座標を指定)
                    case 130030400: Command_GimmickPositionGet(); break;       // GimmickPositionGet(ギミックの座標を取得)
                    case 130030410: Command_GimmickPositionOffsetSet(); break; // GimmickPositionOffsetSet(ギミックの座標オフセットを指定)
                    case 130030420: Command_GimmickPositionOffsetGet(); break; // GimmickPositionOffsetGet(ギミックの座標オフセットを取得)
                    case 130030430: Command_GimmickPositionRawSet(); break;    // GimmickPositionRawSet(ギミックの座標rawオフセットを指定)
                    case 130030440: Command_GimmickPositionRawGet(); break;    // GimmickPositionRawGet(ギミックの座標rawオフセットを取得)
                    case 130030500: Command_GimmickPositionMove(); break;      // GimmickPositionMove(ギミックの移動開始)
                    case 130030600: Command_GimmickPositionMoveByDirection(); break; // GimmickPositionMoveByDirection(ギミックのを方角指定で移動開始)
                    case 130030610: Command_GimmickPositionMoveToBack(); break;// GimmickPositionMoveToBack (特定キャラクターの一歩後ろに移動開始)
                    case 130030700: Command_GimmickPositionMoveWait(); break;  // GimmickPositionMoveWait(ギミックの移動終了待機)
                    case 130030710: Command_GimmickPositionMovingCheck(); break;  // GimmickPositionMovingCheck(ギミックの移動中チェック)
                    case 130030720: Command_GimmickPositionMoveCancel(); break;   // GimmickPositionMoveCancel(ギミックの移動中止)
                    case 130030730: Command_GimmickPositionMoveEnd(); break;   // GimmickPositionMoveEnd(ギミックの移動強制終了)
                    case 130030800: Command_GimmickRotationSet(); break;       // GimmickRotationSet(ギミックの回転)
                    case 130030810: Command_GimmickRotationMove(); break;      // GimmickRotationMove(ギミックの指定角度まで回転)
                    case 130030820: Command_GimmickRotationMoveWait(); break;  // GimmickRotationMoveWait(ギミックの回転終了待機)
                    case 130031000: Command_GimmickShow(); break;              // GimmickShow(ギミックの表示)
                    case 130031100: Command_GimmickHide(); break;              // GimmickHide(ギミックの非表示)
                    case 130031110: Command_GimmickShadowShow(); break;        // GimmickShadowShow(ギミック影を表示)
                    case 130031120: Command_GimmickShadowHide(); break;        // GimmickShadowHide(ギミック影を非表示)
                    case 130031400: Command_GimmickActionSet(); break;         // GimmickActionSet(ギミックのアクションを指定)
                    case 130031500: Command_GimmickActionGet(); break;         // GimmickActionGet(ギミックのアクションを取得)
                    case 130031600: Command_GimmickMoveSpeedSet(); break;      // GimmickMoveSpeedSet(ギミックのスピードをセット)
                    case 130031700: Command_GimmickExcludeMoveSet(); break;    // GimmickExcludeMoveSet(ギミック除外移動オンオフ)
                    case 130031800: Command_GimmickSizeGet(); break;           // GimmickSizeGet(ギミックの大きさを取得)
                    case 130031900: Command_GimmickColorSet(); break;          // GimmickColorSet(ギミックの色を指定)
                    // メッセージ系
                    case 140000000: Command_MessageOpen(); break;              // MessageOpen(メッセージ開く)
                    case 140000100: Command_MessagePlay(); break;              // MessagePlay(メッセージ表示)
                    case 140000200: Command_MessageClose(); break;             // MessageClose(メッセージ閉じる)
                    // イベント絵系(140001000)
                    case 140001000: Command_EventPictureCreate(); break;       // イベント絵生成
                    case 140001100: Command_EventPictureCreateWait(); break;   // イベント絵生成待機
                    case 140001200: Command_EventPictureDelete(); break;       // イベント絵削除
                    case 140001300: Command_EventPictureSceneSet(); break;     // イベント絵シーンセット
                    case 140001400: Command_EventPicturePositionSet(); break;  // イベント絵位置指定
                    case 140001500: Command_EventPicturePositionMove(); break; // イベント絵移動開始
                    // ウインドウ関係(140002000)
                    case 140002000: Command_SelectWindowOpen(); break;         // SelectWindowOpen(選択肢ウィンドウオープン)
                    case 140002010: Command_SelectWindowWait(); break;         // SelectWindowWait(選択肢ウインドウ選択待機)
                    case 140002800: Command_ItemConfirmDialogOpen(); break;    // ItemConfirmDialogOpen(アイテム入手確認ダイアログを開く)
                    case 140002900: Command_ItemConfirmDialogWait(); break;    // ItemConfirmDialogWait(アイテム入手確認ダイアログを操作待機)
                    case 140003000: Command_ItemGetDialogOpen(); break;        // ItemGetDialogOpen(アイテム入手ダイアログを開く)
                    case 140003100: Command_ItemGetDialogWait(); break;        // ItemGetDialogWait(アイテム入手ダイアログを操作待機)
                    case 140003200: Command_YesNoDialogOpen(); break;          // YesNoDialogOpen(2択ダイアログを開く)
                    case 140003300: Command_YesNoDialogWait(); break;          // YesNoDialogWait(2択ダイアログを選択待機)
                    case 140003400: Command_OKDialogOpen(); break;             // OKDialogOpen(OKダイアログを開く)
                    case 140003500: Command_OKDialogWait(); break;             // OKDialogWait(OKダイアログを選択待機)
                    case 140003600: Command_ShopDialogOpen(); break;           // ShopDialogOpen(ショップダイアログを開く)
                    case 140003700: Command_ShopDialogWait(); break;           // ShopDialogWait(ショップダイアログを選択待機)
                    case 140010000: Command_DocumentViewOpen(); break;         // ドキュメントビューを開く
                    case 140010100: Command_DocumentViewWait(); break;         // ドキュメントビュー操作待機
                    case 140010200: Command_MapViewOpen(); break;              // マップビューを開く
                    case 140010300: Command_MapViewWait(); break;              // マップビュー操作待機
                    // タイマー関係(140020000)
                    case 140020000: Command_LimitTimerShow(); break;           // 制限時間タイマー表示
                    case 140020100: Command_LimitTimerHide(); break;           // 制限時間タイマー非表示
                    // ショップ関係(140030000)
                    case 140030000: Command_ShopOpen(); break;                 // ショップオープン
                    case 140030100: Command_ShopWait(); break;                 // ショップ操作待機
                    // ミニゲームパーツ合わせ
                    case 150000000: Command_MgPartsFitOpen(); break;           // MgPartsFitOpen(パーツ合わせゲームを開く)
                    case 150000100: Command_MgPartsFitClose(); break;          // MgPartsFitClose(パーツ合わせゲームを閉じる)
                    case 150000200: Command_MgPartsFitPartsSet(); break;       // MgPartsFitPartsSet(パーツ合わせゲームでパーツをセットする)
                    case 150000300: Command_MgPartsFitPartsReset(); break;     // MgPartsFitPartsReset(パーツ合わせゲームでパーツを非表示にする)
                    case 150000400: Command_MgPartsFitPartsFit(); break;       // MgPartsFitPartsFit(パーツ合わせゲームでパーツ合わせる処理)
                    case 150000500: Command_MgPartsFitPartsFitWait(); break;   // MgPartsFitPartsFitWait(パーツ合わせゲームでパーツ合わせる処理の終了を待機)
                    // ミニゲーム数値入力
                    case 150001000: Command_MgNumericInputOpen(); break;       // MgNumericInputOpen(数値入力ゲームを開く)
                    case 150001100: Command_MgNumericInputClose(); break;      // MgNumericInputClose(数値入力ゲームを閉じる)
                    case 150001200: Command_MgNumericInputWait(); break;       // MgNumericInputWait(数値入力ゲームの入力を待機)
                    case 150001300: Command_MgNumericInputNumberSet(); break;  // MgNumericInputNumberSet(数値入力ゲームで数字を設定)
                    case 150001400: Command_MgNumericInputNumberReset(); break;// MgNumericInputNumberReset(数値入力ゲームで数字をリセット)
                    // ミニゲームアルファベット入力
                    case 150002000: Command_MgAlphabeticInputOpen(); break;       // MgAlphabeticInputOpen(アルファベット順番づけを開く)
                    case 150002100: Command_MgAlphabeticInputClose(); break;      // MgAlphabeticInputClose(アルファベット順番づけを閉じる)
                    case 150002200: Command_MgAlphabeticInputWait(); break;       // MgAlphabeticInputWait(アルファベット順番づけを入力待機)

                    // EDロール
                    case 150010000: Command_CreditCreate(); break;                  // EDロール生成
                    case 150010100: Command_CreditCreateWait(); break;              // EDロール生成待機
                    case 150010200: Command_CreditDelete(); break;                  // EDロール破棄
                    case 150010300: Command_CreditTextSet(); break;                 // EDロールテキストセット
                    case 150010400: Command_CreditTextPositionSet();  break;        // EDロールテキストの座標指定
                    case 150010500: Command_CreditTextPositionMove(); break;        // EDロールテキストの移動開始
                    case 150010600: Command_CreditTextPositionMoveWait(); break;    // EDロールテキストの移動終了待機
                    case 150010700: Command_CreditTextAlphaSet(); break;            // EDロールテキストのアルファ指定
                    case 150010800: Command_CreditTextAlphaMove(); break;           // EDロールテキストのアルファの移動開始
                    case 150010900: Command_CreditTextAlphaMoveWait(); break;       // EDロールテキストのアルファの移動終了待機
                    case 150011000: Command_CreditTextShow(); break;                // EDロールテキスト表示
                    case 150011100: Command_CreditTextHide(); break;                // EDロールテキスト非表示
                    case 150011200: Command_CreditPictureSet();  break;              // EDロールピクチャのセット
                    case 150011300: Command_CreditPicturePositionSet(); break;      // EDロールピクチャの座標指定
                    case 150011400: Command_CreditPicturePositionMove(); break;      // EDロールピクチャの移動開始
                    case 150011500: Command_CreditPicturePositionMoveWait(); break;  // EDロールピクチャの移動終了待機
                    case 150011600: Command_CreditPictureAlphaSet();  break;        // EDロールピクチャのアルファ指定
                    case 150011700: Command_CreditPictureAlphaMove();  break;       // EDロールピクチャのアルファの移動開始
                    case 150011800: Command_CreditPictureAlphaMoveWait(); break;    // EDロールピクチャのアルファの移動終了待機
                    case 150011900: Command_CreditPictureShow(); break;             // EDロールピクチャ表示
                    case 150012000: Command_CreditPictureHide(); break;             // EDロールピクチャ非表示
                    // チュートリアル系(150015000)
                    case 150015000: Command_TutorialMessageOpen(); break;           // TutorialMessageOpen(チュートリアルメッセージ開く)
                    case 150015100: Command_TutorialMessagePlay(); break;           // TutorialMessagePlay(チュートリアルメッセージ表示)
                    case 150015200: Command_TutorialMessageClose(); break;          // TutorialMessageClose(チュートリアルメッセージ閉じる)
                    case 150015300: Command_TutorialMessagePositionSet(); break;    // チュートリアルメッセージ座標指定
                    case 150015400: Command_TutorialArrowPositionSet(); break;      // チュートリアル用ポインタ座標指定
                    case 150015410: Command_TutorialArrowPositionSetToCharacter(); break;   // チュートリアル用ポインタ座標をキャラクターの位置に指定
                    case 150015420: Command_TutorialArrowPositionSetToEnemy(); break;       // チュートリアル用ポインタ座標を敵の位置に指定
                    case 150015430: Command_TutorialArrowPositionSetToItem(); break;        // チュートリアル用ポインタ座標をアイテムの位置に指定
                    case 150015440: Command_TutorialArrowPositionSetToGimmick(); break;     // チュートリアル用ポインタ座標をギミックの位置に指定
                    case 150015500: Command_TutorialArrowPositionMove(); break;     // チュートリアル用ポインタ座標移動開始
                    case 150015600: Command_TutorialArrowPositionMoveWait(); break; // チュートリアル用ポインタ座標移動終了待機
                    case 150015700: Command_TutorialArrowRotationSet(); break;      // チュートリアル用ポインタ回転
                    case 150015800: Command_TutorialArrowShow(); break;             // TutorialArrowShow(チュートリアル用ポインタ表示)
                    case 150015900: Command_TutorialArrowHide(); break;             // TutorialArrowHide(チュートリアル用ポインタ非表示)
                    case 150016000: Command_TutorialTargetPositionSet(); break;     // チュートリアルターゲット座標指定
                    case 150016010: Command_TutorialTargetPositionSetToCharacter(); break;  // チュートリアルターゲット座標をキャラクターの位置に指定
                    case 150016020: Command_TutorialTargetPositionSetToEnemy(); break;      // チュートリアルターゲット座標を敵の位置に指定
                    case 150016030: Command_TutorialTargetPositionSetToItem(); break;       // チュートリアルターゲット座標をアイテムの位置に指定
                    case 150016040: Command_TutorialTargetPositionSetToGimmick(); break;    // チュートリアルターゲット座標値をギミックの位置に指定
                    case 150016100: Command_TutorialTargetPositionMove(); break;     // チュートリアルターゲット座標移動開始
                    case 150016200: Command_TutorialTargetPositionMoveWait(); break; // チュートリアルターゲット座標移動終了待機
                    case 150016300: Command_TutorialTargetShow(); break;             // TutorialTargetShow(チュートリアルターゲット表示)
                    case 150016400: Command_TutorialTargetHide(); break;             // TutorialTargetHide(チュートリアルターゲット非表示)
                    case 150016500: Command_FingerPositionSet(); break;              // 手マーク表示座標指定
                    case 150016510: Command_FingerPositionSetToCharacter(); break;   // 手マーク表示座標をキャラクターの位置に指定
                    case 150016520: Command_FingerPositionSetToEnemy(); break;       // 手マーク表示座標を敵の位置に指定
                    case 150016530: Command_FingerPositionSetToItem(); break;        // 手マーク表示座標をアイテムの位置に指定
                    case 150016540: Command_FingerPositionSetToGimmick(); break;     // 手マーク表示座標をギミックの位置に指定
                    case 150016600: Command_FingerPositionMove(); break;             // 手マーク表示座標移動開始
                    case 150016700: Command_FingerPositionMoveWait(); break;         // 手マーク表示座標移動終了待機
                    case 150016800: Command_FingerRotationSet(); break;              // 手マーク表示回転
                    case 150016900: Command_FingerShow(); break;                     // FingerShow(手マーク表示)
                    case 150017000: Command_FingerHide(); break;                     // FingerHide(手マーク非表示)
                    // スクロール背景
                    case 150020000: Command_ScrollBgCreate(); break; // スクロール背景生成
                    case 150020100: Command_ScrollBgCreateWait(); break; // スクロール背景生成待機
                    case 150020200: Command_ScrollBgDelete(); break; // スクロール背景破棄
                    case 150020300: Command_ScrollBgPositionSet(); break; // スクロール背景座標指定
                    case 150020400: Command_ScrollBgScrollSpeedSet(); break; // スクロール背景スクロールスピード指定
                    // An unrecognised ID is marked complete and skipped silently. A mistyped ID in
                    // a script is therefore ignored instead of stopping playback.
                    default: f_commandRunning = false; break;
                }
                // The counter advances once per dispatch, including repeated calls of the same
                // command within one frame.
                f_commandTime++;
            }
            // This runs once per frame after the command loop, so it sees any camera target set by
            // the commands executed this frame.
            if (f_cameraTarget != null) {
                // The current map chip is recorded only when the camera follows the player object
                // itself, not for any other target.
                if (f_cameraTarget == Work.player) Work.playData.currentMapChipNo = f_cameraTarget.GetMapChipNoOnPosition(Direction.Neutral);
                // The stage view is centred on the target's position on every frame that has a
                // target.
                Work.game.SetViewPositionOfStage(f_cameraTarget.GetPosition(), true);
            }else{
                // With no camera target and no stage, nothing is updated.
                if (Work.stage != null) {
                    // The stage's current view position is passed back unchanged. This makes
                    // SetViewPosition run on every frame even when no target is followed.
                    Vector2 viewPosition = Work.stage.GetViewPosition();
                    Work.stage.SetViewPosition(viewPosition);
                }
            }
        }
    }
}
