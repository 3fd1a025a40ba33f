/*
 * Runs the script player's commands for items, map events, the on-screen direction and attack
 * keys, the camera, the controlled player, the party and the message window, plus a small integer
 * formula evaluator used by Calc. Commands read their operands from f_data.paramList, mostly
 * through GetVariableValue, and write results into script variables with MathCommand and
 * COMMAND_PARAM_SET. Commands that finish in one call clear f_commandRunning on entry. Wait
 * commands keep f_loopEnded true across calls, treat f_commandTime == 0 as the first call, and
 * clear both flags once the awaited state is reached or f_skipped is set. Camera and party state
 * is shared through Work and through f_cameraTarget and the f_temp arrays.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace Evlelia
{
    /// <summary>
    /// コマンド再生コンポーネント
    /// </summary>
    public partial class RpgScriptPlayer : Task
    {
        /// <summary>
        /// 解毒・毒回復チェック
        /// </summary>
        private void Command_MedicinePoisonRecoveryCheck()
        {
            // Single-call commands clear f_commandRunning first, so the command counts as finished
            // even when a later lookup finds nothing to act on.
            f_commandRunning = false;
            // The first parameter holds an item serial number; its item ID selects the medicine
            // entry.
            int itemSerialNo = GetVariableValue(f_data.paramList[0]);
            MedicineInfo medicineInfo = Data.GetMedicineInfo(Data.GetItemInfoBySerialNo(itemSerialNo).ID);
            // The second parameter's variable receives 1 when that medicine cures poison, else 0.
            MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[1], medicineInfo.poisonRecovery ? 1 : 0);
        }
        /// <summary>
        /// 一括制御イベント有効
        /// </summary>
        private void Command_MoveEventEnable()
        {
            f_commandRunning = false;
            int moveEventID = GetVariableValue(f_data.paramList[0]);
            MoveEventInfo info = Data.GetMoveEventInfo(moveEventID);
            // An ID for which GetMoveEventInfo returns null is ignored and nothing is reported
            // back to the script.
            if(info != null)
            {
                info.enabled = true;
            }
        }
        /// <summary>
        /// 一括制御イベント無効
        /// </summary>
        private void Command_MoveEventDisable()
        {
            f_commandRunning = false;
            int moveEventID = GetVariableValue(f_data.paramList[0]);
            // Same null rule as Command_MoveEventEnable; only the enabled flag differs.
            MoveEventInfo info = Data.GetMoveEventInfo(moveEventID);
            if(info != null)
            {
                info.enabled = false;
            }
        }
        /// <summary>
        /// 操作可能ギミックイベントID取得
        /// </summary>
        private void Command_PlayableGimmickEventIDGet()
        {
            f_commandRunning = false;
            // -1 is the result written back when no event qualifies.
            int eventID = -1;
            // Only the chip the player occupies (Neutral direction) is examined; a chip number of
            // -1 skips the search and the result stays -1.
            int onMapChipNo = Work.player.GetMapChipNoOnPosition(Direction.Neutral, false);
            if(onMapChipNo != -1)
            {
                List<MapData.Event> eventList = Work.stage.GetEventList(onMapChipNo, null);
                foreach(MapData.Event evt in eventList)
                {
                    if(evt.type == MapData.Event.Type.Gimmick)
                    {
                        GimmickEventInfo gimmickEventInfo = Data.GetGimmickEventInfo(evt.ID);
                        // Only gimmick events whose info exists and whose gimmickID is 0 are
                        // candidates.
                        if(gimmickEventInfo != null && gimmickEventInfo.gimmickID == 0)
                        {
                            // CanEventPlay with EventPlayOption.None must also accept the event
                            // before its character restriction is checked.
                            if(Work.game.CanEventPlay(gimmickEventInfo, Game.EventPlayOption.None))
                            {
                                // An executableCharacterID of zero or less lets any character
                                // trigger the event; otherwise the controlled player's type must
                                // equal that character's type.
                                if(gimmickEventInfo.executableCharacterID <= 0 || Work.player.GetType() == Data.GetCharacterInfo(gimmickEventInfo.executableCharacterID).type)
                                {
                                    // The first qualifying event in list order wins and the search
                                    // stops there.
                                    eventID = evt.ID;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], eventID);
        }
        /// <summary>
        /// 道具使用イベントID取得
        /// </summary>
        private void Command_ItemUseEventIDGet()
        {
            f_commandRunning = false;
            int itemSerialNo = GetVariableValue(f_data.paramList[0]);
            int eventID = -1;
            // Serial number 0 is treated as no item and leaves the result at -1.
            if(itemSerialNo != 0)
            {
                ItemInfo itemInfo = Data.GetItemInfoBySerialNo(itemSerialNo);
                // Only a positive afterUseScripID counts as an event ID; zero or negative values
                // leave -1.
                if(itemInfo.afterUseScripID > 0)
                {
                    eventID = itemInfo.afterUseScripID;
                }
            }
            MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[1], eventID);

        }
        /// <summary>
        /// 使用しているアイテム種別を保存
        /// </summary>
        private void Command_UseItemSet()
        {
            f_commandRunning = false;
            // The raw variable value is stored on Work with no range check.
            Work.useItemType = GetVariableValue(f_data.paramList[0]);
        }
        /// <summary>
        /// 武器種別取得
        /// </summary>
        private void Command_EquippedItemTypeGet()
        {
            f_commandRunning = false;
            // GetEquippedItemType's result is written unchanged into the first parameter's
            // variable.
            MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], Work.game.GetEquippedItemType());
        }
        /// <summary>
        /// ターゲットモンスター取得(強制防衛ターゲット設定)
        /// </summary>
        void Command_TargetEnemyGet()
        {
            f_commandRunning = false;
            // f_targetEnemyID is copied unchanged into the first parameter's variable.
            MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], f_targetEnemyID);
        }
        /// <summary>
        /// ターゲットカーソルの対象に敵を設定
        /// </summary>
        void Command_TargetCursorSetToEnemy()
        {
            f_commandRunning = false;
            int enemyID = GetVariableValue(f_data.paramList[0]);
            Enemy enemy = GetEnemy(enemyID);
            if(enemy != null)
            {
                // An unknown enemy ID leaves the current cursor target untouched.
                Work.shotTarget.SetTargetMapObject(enemy);
            }
        }
        /// <summary>
        /// ターゲットカーソル設定リセット
        /// </summary>
        void Command_TargetCursorReset()
        {
            f_commandRunning = false;
            // Null clears any target set by Command_TargetCursorSetToEnemy.
            Work.shotTarget.SetTargetMapObject(null);
        }
        /// <summary>
        /// 十字キータイプ取得
        /// </summary>
        void Command_DirectionKeyTypeGet()
        {
            f_commandRunning = false;
            // The direction key type enum is stored as its integer value.
            MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], (int)Work.playData.directionKeyType);
        }
        /// 十字キー座標設定
        void Command_DirectionKeyPositionSet()
        {
            f_commandRunning = false;
            // Direction-key commands do nothing when Work.directionKey is null, so scripts can run
            // on screens without the key.
            if(Work.directionKey != null)
            {
                int x = GetVariableValue(f_data.paramList[0]);
                int y = GetVariableValue(f_data.paramList[1]);
                // z is optional and defaults to -800 when only x and y are given.
                int z = (f_data.paramList.Count > 2) ? GetVariableValue(f_data.paramList[2]) : -800;
                Work.directionKey.SetPosition(x, y, z);
            }
        }
        /// <summary>
        /// 十字キー座標取得
        /// </summary>
        void Command_DirectionKeyPositionGet()
        {
            f_commandRunning = false;
            if(Work.directionKey != null)
            {
                Vector3 position = Work.directionKey.GetPosition();
                // The int cast truncates toward zero, e.g. 12.7 becomes 12 and -12.7 becomes -12;
                // this command needs three result parameters.
                MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], (int)position.x);
                MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[1], (int)position.y);
                MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[2], (int)position.z);
            }
        }
        /// 十字キー向き設定
        void Command_DirectionKeyDirectionSet()
        {
            f_commandRunning = false;
            if(Work.directionKey != null)
            {
                // The variable value is cast straight to Direction with no range check.
                Direction direction = (Direction)GetVariableValue(f_data.paramList[0]);
                Work.directionKey.SetDirection(direction);
            }
        }
        /// <summary>
        /// 十字キー表示
        /// </summary>
        void Command_DirectionKeyShow()
        {
            f_commandRunning = false;
            if(Work.directionKey != null)
            {
                Work.directionKey.Show();
            }
        }
        /// <summary>
        /// 十字キー非表示
        /// </summary>
        void Command_DirectionKeyHide()
        {
            f_commandRunning = false;
            if(Work.directionKey != null)
            {
                Work.directionKey.Hide();
            }
        }
        /// <summary>
        /// 攻撃ボタン設置
        /// </summary>
        private void Command_AttackKeyEntry()
        {
            f_commandRunning = false;
            if(Work.attackKey != null)
            {
                int x = GetVariableValue(f_data.paramList[0]);
                int y = GetVariableValue(f_data.paramList[1]);
                // The button is always registered as AttackKey.Type.Normal; only x and y come from
                // the script.
                Work.attackKey.Entry(x, y, AttackKey.Type.Normal);
            }
        }
        /// <summary>
        /// 攻撃ボタン座標取得
        /// </summary>
        void Command_AttackKeyPositionGet()
        {
            f_commandRunning = false;
            if(Work.attackKey != null)
            {
                Vector3 position = Work.attackKey.GetPosition();
                // Same truncation as the direction key: each coordinate is cast to int and three
                // result parameters are needed.
                MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], (int)position.x);
                MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[1], (int)position.y);
                MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[2], (int)position.z);
            }
        }
        /// <summary>
        /// 攻撃ボタン表示
        /// </summary>
        void Command_AttackKeyShow()
        {
            f_commandRunning = false;
            if(Work.attackKey != null)
            {
                Work.attackKey.Show();
            }
        }
        /// <summary>
        /// 攻撃ボタン非表示
        /// </summary>
        void Command_AttackKeyHide()
        {
            f_commandRunning = false;
            if(Work.attackKey != null)
            {
                Work.attackKey.Hide();
            }
        }
        /// <summary>
        /// カメラの対象キャラクタ指定
        /// </summary>
        void Command_CameraTargetSet()
        {
            f_commandRunning = false;
            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            // If GetCharacter finds nothing, f_cameraTarget becomes null, the same as
            // Command_CameraTargetReset.
            f_cameraTarget = GetCharacter(characterType);
        }
        /// <summary>
        /// カメラの対象敵指定
        /// </summary>
        void Command_CameraTargetSetToEnemy()
        {
            f_commandRunning = false;
            int enemyID = GetVariableValue(f_data.paramList[0]);
            // An unknown enemy ID also leaves f_cameraTarget null.
            f_cameraTarget = GetEnemy(enemyID);
        }
        /// <summary>
        /// カメラの対象指定解除
        /// </summary>
        void Command_CameraTargetReset()
        {
            f_commandRunning = false;
            f_cameraTarget = null;
        }
        /// <summary>
        /// カメラの中央マップチップ設定
        /// </summary>
        void Command_CameraPositionSet()
        {
            f_commandRunning = false;
            // Camera position commands do nothing without a stage, because
            // GetViewPositionOfCentering reads the stage's tile map.
            if(Work.stage != null)
            {
                // The follow target is dropped before the view is set, so the fixed position is
                // not paired with a leftover target.
                f_cameraTarget = null;
                int cx = GetVariableValue(f_data.paramList[0]);
                int cy = GetVariableValue(f_data.paramList[1]);
                // The map-chip coordinates become a view position through
                // GetViewPositionOfCentering.
                Vector2 position = GetViewPositionOfCentering(cx, cy);
                Work.stage.SetViewPosition(position.x, position.y);
            }
        }
        /// <summary>
        /// カメラの中央マップチップ取得
        /// </summary>
        void Command_CameraPositionGet()
        {
            f_commandRunning = false;
        }
        /// <summary>
        /// カメラ移動(マップチップ座標)
        /// </summary>
        void Command_CameraPositionMove()
        {
            f_commandRunning = false;
            if(Work.stage != null)
            {
                f_cameraTarget = null;
                int cx = GetVariableValue(f_data.paramList[0]);
                int cy = GetVariableValue(f_data.paramList[1]);
                // The speed type defaults to 1, which GetCameraMoveSpeed maps to 4.0.
                int speedType = (f_data.paramList.Count > 2) ? GetVariableValue(f_data.paramList[2]) : 1;
                Vector2 position = GetViewPositionOfCentering(cx, cy);
                // While skipping, the view jumps straight to the destination instead of animating,
                // so a later Command_CameraPositionMoveWait finds nothing moving.
                if(!f_skipped)
                {
                    Work.stage.MoveViewPosition(position.x, position.y, GetCameraMoveSpeed(speedType));
                }
                else
                {
                    Work.stage.SetViewPosition(position.x, position.y);
                }
            }
        }
        /// <summary>
        /// カメラ移動(キャラクタ座標)
        /// </summary>
        void Command_CameraPositionMoveToCharacter()
        {
            f_commandRunning = false;
            if(Work.stage != null)
            {
                f_cameraTarget = null;
                Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
                // Speed type is the optional second parameter here and defaults to 1.
                int speedType = (f_data.paramList.Count > 1) ? GetVariableValue(f_data.paramList[1]) : 1;
                Character character = GetCharacter(characterType);
                // If the character is not found, the follow target has still been cleared and the
                // view stays where it is.
                if(character != null)
                {
                    // The character's map-chip position goes through the same centring math as
                    // Command_CameraPositionMove.
                    Position position = character.GetPositionOfMapChip();
                    Vector2 viewPosition = GetViewPositionOfCentering(position.x, position.y);
                    if(!f_skipped)
                    {
                        Work.stage.MoveViewPosition(viewPosition.x, viewPosition.y, GetCameraMoveSpeed(speedType));
                    }
                    else
                    {
                        Work.stage.SetViewPosition(viewPosition.x, viewPosition.y);
                    }
                }
            }
        }
        /// <summary>
        /// カメラ移動(敵座標)
        /// </summary>
        void Command_CameraPositionMoveToEnemy()
        {
            f_commandRunning = false;
            if(Work.stage != null)
            {
                f_cameraTarget = null;
                int enemyID = GetVariableValue(f_data.paramList[0]);
                int speedType = (f_data.paramList.Count > 1) ? GetVariableValue(f_data.paramList[1]) : 1;
                Enemy enemy = GetEnemy(enemyID);
                // An unknown enemy ID leaves the view unmoved, though the follow target is already
                // cleared.
                if(enemy != null)
                {
                    Position position = enemy.GetPositionOfMapChip();
                    Vector2 viewPosition = GetViewPositionOfCentering(position.x, position.y);
                    if(!f_skipped)
                    {
                        Work.stage.MoveViewPosition(viewPosition.x, viewPosition.y, GetCameraMoveSpeed(speedType));
                    }
                    else
                    {
                        Work.stage.SetViewPosition(viewPosition.x, viewPosition.y);
                    }
                }
            }
        }
        /// <summary>
        /// カメラ移動完了待ち
        /// </summary>
        void Command_CameraPositionMoveWait()
        {
            // Waits for a move started by the Command_CameraPositionMove variants.
            if(!f_skipped)
            {
                // With no stage there is nothing to wait for, so the command ends at once.
                if(Work.stage == null)
                {
                    f_commandRunning = false;
                    return;
                }
                // f_loopEnded is set on each call and cleared only once the view has stopped, so
                // the command stays active until then.
                f_loopEnded = true;
                if(!Work.stage.IsViewPositionMoving())
                {
                    f_loopEnded = false;
                    f_commandRunning = false;
                }
            }
            else
            {
                // When skipping, the wait ends immediately and any move still in progress is ended
                // with EndMoveViewPosition.
                f_loopEnded = false;
                f_commandRunning = false;
                if(Work.stage != null && Work.stage.IsViewPositionMoving())
                {
                    Work.stage.EndMoveViewPosition();
                }
            }
        }
        /// <summary>
        /// 中央マップチップ座標を元に目標視点座標を算出
        /// </summary>
        Vector2 GetViewPositionOfCentering(int cx, int cy){

            // Reads the chip size of the FloorAndWall layer; Work.stage must be non-null, and
            // every caller here checks that first.
            Size size = Work.stage.GetTiledMap(Stage.Layer.FloorAndWall).GetMapChipSize();
            // Example with a 32 by 32 chip size: cx = 3, cy = 2 gives x = 96 and y = -64.
            float x = (float)cx * size.w;
            float y = -(float)cy * size.h;
            // Continuing the example: x = -128 + 96 = -32 and y = -190 - (-64) = -126, so the view
            // position is (-32, -126).
            x = -128.0f + x;
            y = -190.0f - y;
            return new Vector2(x, y);
        }
        /// <summary>
        /// カメラ移動速度を取得
        /// </summary>
        float GetCameraMoveSpeed(int speedType)
        {
            // Speed types 0 to 4 map to 2, 4, 6, 1 and 8; any other value leaves speed at 0.
            float speed = 0.0f;
            switch(speedType)
            {
                case 0:
                    speed = 2.0f;
                    break;
                case 1:
                    speed = 4.0f;
                    break;
                case 2:
                    speed = 6.0f;
                    break;
                case 3:
                    speed = 1.0f;
                    break;
                case 4:
                    speed = 8.0f;
                    break;
            }
            return speed;
        }
        /// <summary>
        /// プレイヤーキャラクタを制御化する
        /// </summary>
        private void Command_PlayerSet()
        {
            f_commandRunning = false;
            // Work.playData.playerCharacterType is updated even when no matching character object
            // exists.
            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            Work.playData.playerCharacterType = characterType;
            Character character = GetCharacter(characterType);
            if(character != null)
            {
                // The character is taken out of the party before it becomes the player.
                Work.game.RemoveMemberFromParty(characterType);
                // The Contains check keeps the character from being added twice when
                // Command_PlayerSet runs again for the same character.
                if(!Work.excludeMapObjectListAtMove.Contains(character))
                {
                    Work.excludeMapObjectListAtMove.Add(character);
                }
                Work.player = character;
                // Hit is enabled on the new player, which Command_PlayerReset later disables.
                Work.player.EnableHit();
            }
        }
        /// <summary>
        /// プレイヤーキャラクタの制御を解除する
        /// </summary>
        private void Command_PlayerReset()
        {
            f_commandRunning = false;
            if(Work.player != null)
            {
                // Undoes Command_PlayerSet: the player leaves excludeMapObjectListAtMove and loses
                // hit, and Work.player is nulled even if it was already null.
                if(Work.excludeMapObjectListAtMove.Contains(Work.player))
                {
                    Work.excludeMapObjectListAtMove.Remove(Work.player);
                }
                Work.player.DisableHit();
            }
            Work.player = null;
        }
        /// <summary>
        /// 制御キャラクタの種別を取得する
        /// </summary>
        private void Command_PlayerGet()
        {
            f_commandRunning = false;
            // Requires Work.player to be set; the player's type is written as an int.
            MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], (int)Work.player.GetType());
        }
        /// <summary>
        /// プレイヤーキャラクタの歩行移動(向き指定あり)
        /// </summary>
        private void Command_PlayerMoveToDirection()
        {
            f_commandRunning = false;
            // Does nothing when Work.game is null.
            if(Work.game != null)
            {
                Direction direction = (Direction)GetVariableValue(f_data.paramList[0]);
                Work.game.MovePlayerToDirection(direction);
            }
        }
        /// <summary>
        /// 指定キャラクタをパーティメンバーに追加する
        /// </summary>
        private void Command_PartyMemberAdd()
        {
            f_commandRunning = false;
            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            Character character = GetCharacter(characterType);
            // Characters already in the party are skipped, so AddMemberToParty and EnableHit
            // happen at most once per member.
            if(character != null && !Work.game.ExistsMemberInParty(characterType))
            {
                Work.game.AddMemberToParty(characterType);
                character.EnableHit();
            }
        }
        /// <summary>
        /// 指定キャラクタをパーティメンバーから除外する
        /// </summary>
        void Command_PartyMemberRemove()
        {
            f_commandRunning = false;
            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            Character character = GetCharacter(characterType);
            if(character != null)
            {
                // Unlike add, removal has no membership check; a character not in the party still
                // gets DisableHit.
                Work.game.RemoveMemberFromParty(characterType);
                character.DisableHit();
            }
        }
        /// <summary>
        /// パーティメンバーを全員除外する
        /// </summary>
        void Command_PartyMemberRemoveAll()
        {
            f_commandRunning = false;
            // Hit is disabled for each occupied slot before RemoveAllMemberFromParty runs, because
            // the loop reads partyMemberTypes to find the members.
            for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
            {
                if(Work.playData.partyMemberTypes[i] != Character.Type.None)
                {
                    Character character = GetCharacter(Work.playData.partyMemberTypes[i]);
                    if(character != null)
                    {
                        character.DisableHit();
                    }
                }
            }
            Work.game.RemoveAllMemberFromParty();
        }
        /// <summary>
        /// パーティメンバーを取り出す
        /// </summary>
        void Command_PartyMemberGet()
        {
            f_commandRunning = false;
            int index = GetVariableValue(f_data.paramList[0]);
            // The index is used directly on partyMemberTypes and must lie in 0 to PARTY_MEMBER_NUM
            // - 1; an empty slot yields the int value of Character.Type.None.
            MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[1], (int)Work.playData.partyMemberTypes[index]);
        }
        /// <summary>
        /// パーティメンバーの人数を取り出す
        /// </summary>
        void Command_PartyMemberCountGet()
        {
            f_commandRunning = false;
            MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], Work.game.GetNumOfPartyMember());
        }
        /// <summary>
        /// パーティメンバーに指定したキャラクタがいるかチェック
        /// </summary>
        void Command_PartyMemberExistsCheck()
        {
            f_commandRunning = false;
            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            // Gives 1 at the first slot whose type matches, else 0; asking for None matches any
            // empty slot.
            int exists = 0;
            for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
            {
                if(Work.playData.partyMemberTypes[i] == characterType)
                {
                    exists = 1;
                    break;
                }
            }
            MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[1], exists);
        }
        /// <summary>
        /// パーティメンバーを退避する
        /// </summary>
        void Command_PartyMemberStore()
        {
            f_commandRunning = false;
            for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
            {
                // Every slot, empty ones included, is copied into f_tempPartyMemberTypes for the
                // restore and stored-getter commands.
                f_tempPartyMemberTypes[i] = Work.playData.partyMemberTypes[i];
            }
        }
        /// <summary>
        /// 退避したパーティメンバーを復帰する
        /// </summary>
        void Command_PartyMemberRestore()
        {
            f_commandRunning = false;
            for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
            {
                // Each stored slot, None slots included, is passed to AddMemberToParty, and the
                // current party is not cleared first.
                Work.game.AddMemberToParty(f_tempPartyMemberTypes[i]);
            }
        }
        /// <summary>
        /// 退避したパーティメンバーを取り出す
        /// </summary>
        void Command_partyMemberStoredGet()
        {
            f_commandRunning = false;
            int index = GetVariableValue(f_data.paramList[0]);
            // Same index range as Command_PartyMemberGet, but it reads the stored copy.
            MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[1], (int)f_tempPartyMemberTypes[index]);
        }
        /// <summary>
        /// 退避したパーティメンバーの人数を取り出す
        /// </summary>
        void Command_PartyMemberStoredCountGet()
        {
            f_commandRunning = false;
            int num = 0;
            for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
            {
                // Counts non-None slots, e.g. stored slots A, None, B give 2.
                if(f_tempPartyMemberTypes[i] != Character.Type.None)
                {
                    num++;
                }
            }
            MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], num);
        }
        /// <summary>
        /// パーティメンバーの向き設定
        /// </summary>
        void Command_PartyMemberDirectionSet()
        {
            f_commandRunning = false;
            Direction direction = (Direction)GetVariableValue(f_data.paramList[0]);
            for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
            {
                // Work.partyMembers holds the live member objects; null slots are skipped.
                if(Work.partyMembers[i] != null)
                {
                    Work.partyMembers[i].SetDirection(direction, false);
                }
            }
        }
        /// <summary>
        /// パーティメンバーの向きを一時保存
        /// </summary>
        void Command_PartyMemberDirectionTempSave()
        {
            f_commandRunning = false;
            for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
            {
                if(Work.partyMembers[i] != null)
                {
                    // Empty slots save Neutral, so each save overwrites the whole array.
                    f_tempPartyMemberDirections[i] = Work.partyMembers[i].GetDirection();
                }
                else
                {
                    f_tempPartyMemberDirections[i] = Direction.Neutral;
                }
            }
        }
        /// <summary>
        /// パーティメンバーの向きを一時保存値から復元
        /// </summary>
        void Command_PartyMemberDirectionTempLoad()
        {
            f_commandRunning = false;
            for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
            {
                if(Work.partyMembers[i] != null)
                {
                    // Directions are restored by slot index, so a member in a different slot after
                    // saving gets that slot's saved direction.
                    Work.partyMembers[i].SetDirection(f_tempPartyMemberDirections[i], false);
                }
            }
        }
        /// <summary>
        /// パーティメンバーの行動設定
        /// </summary>
        void Command_PartyMemberActionSet()
        {
            f_commandRunning = false;
            // The variable value is cast straight to MapObject.Action and applied to each present
            // member.
            MapObject.Action action = (MapObject.Action)GetVariableValue(f_data.paramList[0]);
            for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
            {
                if(Work.partyMembers[i] != null)
                {
                    Work.partyMembers[i].SetAction(action, false);
                }
            }
        }
        /// <summary>
        /// パーティメンバー移動速度設定
        /// </summary>
        void Command_PartyMemberMoveSpeedSet()
        {
            f_commandRunning = false;
            float speed = 0.0f;
            // An unrecognised speed code leaves speed at 0.0, and that 0 is still applied to every
            // member.
            switch(GetVariableValue(f_data.paramList[0]))
            {
                case RpgScript.DEFINE_MOVE_SPEED_SLOW:
                    speed = Define.CHARACTER_MOVE_SPEED_SLOW;
                    break;
                case RpgScript.DEFINE_MOVE_SPEED_NORMAL:
                    speed = Define.CHARACTER_MOVE_SPEED_NORMAL;
                    break;
                case RpgScript.DEFINE_MOVE_SPEED_FAST:
                    speed = Define.CHARACTER_MOVE_SPEED_FAST;
                    break;
                case RpgScript.DEFINE_MOVE_SPEED_SLOWER:
                    speed = Define.CHARACTER_MOVE_SPEED_SLOWER;
                    break;
                case RpgScript.DEFINE_MOVE_SPEED_FASTER:
                    speed = Define.CHARACTER_MOVE_SPEED_FASTER;
                    break;
            }
            for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
            {
                if(Work.partyMembers[i] != null)
                {
                    Work.partyMembers[i].SetMoveSpeed(speed);
                }
            }
        }
        /// <summary>
        /// パーティメンバー雰囲気設定
        /// </summary>
        void Command_PartyMemberFeelingSet()
        {
            f_commandRunning = false;
            MapObject.Feeling feeling = (MapObject.Feeling)GetVariableValue(f_data.paramList[0]);
            // autoReset defaults to true; when a second parameter is given it is true only if that
            // value is exactly 1.
            bool autoReset = (f_data.paramList.Count > 1) ? (GetVariableValue(f_data.paramList[1]) == 1) : true;
            for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
            {
                if(Work.partyMembers[i] != null)
                {
                    if(!f_skipped)
                    {
                        Work.partyMembers[i].SetFeeling(feeling, false, autoReset);
                    }
                    else
                    {
                        // When skipping, only clearing to Normal takes effect, so no feeling starts
                        // during a skip while a cleared one still ends.
                        if(feeling == MapObject.Feeling.Normal){
                            Work.partyMembers[i].SetFeeling(feeling, false, false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// パーティメンバージャンプ開始
        /// </summary>
        void Command_PartyMemberJumpStart()
        {
            f_commandRunning = false;
            // While skipping, no jump is started.
            if(!f_skipped)
            {
                MapObject.JumpKind jumpKind = (MapObject.JumpKind)GetVariableValue(f_data.paramList[0]);
                // jumpCount defaults to 0 when omitted.
                int jumpCount = (f_data.paramList.Count > 1) ? GetVariableValue(f_data.paramList[1]) : 0;
                for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
                {
                    if(Work.partyMembers[i] != null)
                    {
                        Work.partyMembers[i].StartJump(jumpKind, jumpCount);
                    }
                }
            }
        }
        /// <summary>
        /// パーティメンバージャンプ完了待ち
        /// </summary>
        void Command_PartyMemberJumpWait()
        {
            if(!f_skipped)
            {
                f_loopEnded = true;
                // The wait ends only when no member reports IsJumping; one jumping member keeps
                // f_loopEnded set for another call.
                bool isJumping = false;
                for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
                {
                    if(Work.partyMembers[i] != null && Work.partyMembers[i].IsJumping())
                    {
                        isJumping = true;
                        break;
                    }
                }
                if(!isJumping)
                {
                    f_loopEnded = false;
                    f_commandRunning = false;
                }
            }
            else
            {
                f_loopEnded = false;
                f_commandRunning = false;
                // When skipping, the wait ends at once and EndJump is called on every present
                // member.
                for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
                {
                    if(Work.partyMembers[i] != null)
                    {
                        Work.partyMembers[i].EndJump();
                    }
                }
            }
        }
        /// <summary>
        /// パーティメンバージャンプ終了
        /// </summary>
        void Command_PartyMemberJumpEnd()
        {
            // Ends jumps at once without waiting, whether or not a member is jumping.
            f_commandRunning = false;
            for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
            {
                if(Work.partyMembers[i] != null)
                {
                    Work.partyMembers[i].EndJump();
                }
            }
        }
        /// <summary>
        /// パーティメンバーをプレイヤーに向ける
        /// </summary>
        void Command_PartyMemberLookPlayer()
        {
            f_commandRunning = false;
            // Does nothing without a controlled player.
            if(Work.player != null)
            {
                for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
                {
                    if(Work.partyMembers[i] != null)
                    {
                        Position position = Work.partyMembers[i].GetPositionOfMapChip();
                        Position targetPosition = Work.player.GetPositionOfMapChip();
                        // GetCharacterDirection picks each member's facing from its own and the
                        // target's map-chip positions.
                        Work.partyMembers[i].SetDirection(GetCharacterDirection(position, targetPosition), false);
                    }
                }
            }
        }
        /// <summary>
        /// パーティメンバーをキャラクタに向ける
        /// </summary>
        void Command_PartyMemberLookCharacter()
        {
            f_commandRunning = false;
            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            Character character = GetCharacter(characterType);
            // An unknown character type leaves every member's direction unchanged.
            if(character != null)
            {
                for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
                {
                    if(Work.partyMembers[i] != null)
                    {
                        Position position = Work.partyMembers[i].GetPositionOfMapChip();
                        Position targetPosition = character.GetPositionOfMapChip();
                        Work.partyMembers[i].SetDirection(GetCharacterDirection(position, targetPosition), false);
                    }
                }
            }
        }
        /// <summary>
        /// パーティメンバーを敵に向ける
        /// </summary>
        void Command_PartyMemberLookEnemy()
        {
            f_commandRunning = false;
            int enemyID = GetVariableValue(f_data.paramList[0]);
            Enemy enemy = GetEnemy(enemyID);
            // An unknown enemy ID leaves every member's direction unchanged.
            if(enemy != null)
            {
                for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
                {
                    if(Work.partyMembers[i] != null)
                    {
                        Position position = Work.partyMembers[i].GetPositionOfMapChip();
                        Position targetPosition = enemy.GetPositionOfMapChip();
                        Work.partyMembers[i].SetDirection(GetCharacterDirection(position, targetPosition), false);
                    }
                }
            }
        }
        /// <summary>
        /// HP回復
        /// </summary>
        void Command_PartyMemberLifePointAdd()
        {
            f_commandRunning = false;
            int add = GetVariableValue(f_data.paramList[0]);
            bool healed = false;
            // Zero or negative amounts heal nobody, and 0 is reported.
            if(add > 0)
            {
                for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
                {
                    if(Work.partyMembers[i] != null)
                    {
                        int hp = Work.partyMembers[i].GetLifePoint();
                        int mhp = Work.partyMembers[i].GetLifePointMax();
                        // Members already at maximum HP are skipped, so healed is true only if
                        // some member was below its maximum before the add.
                        if(hp < mhp)
                        {
                            Work.partyMembers[i].AddLifePoint(add);
                            healed = true;
                        }
                    }
                }
            }
            // The second parameter is optional; when present it receives 1 if anyone was healed,
            // else 0.
            if(f_data.paramList.Count > 1)
            {
                MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[1], healed ? 1 : 0);
            }
        }
        /// <summary>
        /// 毒状態を設定
        /// </summary>
        void Command_PartyMemberPoisonedSet()
        {
            f_commandRunning = false;
            bool poisoned = (f_data.paramList[0] == 1);
            bool poisonChanged = false;
            for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
            {
                // Only members whose poisoned state differs are changed, so poisonChanged reports
                // whether the call altered anything.
                if(Work.partyMembers[i] != null && Work.partyMembers[i].IsPoisoned() != poisoned)
                {
                    Work.partyMembers[i].SetPoisoned(poisoned);
                    poisonChanged = true;
                }
            }
            // The optional second parameter receives 1 if any member's state changed, else 0.
            if(f_data.paramList.Count > 1)
            {
                MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[1], poisonChanged ? 1 : 0);
            }
        }
        /// <summary>
        /// 毒状態のメンバーが居るか
        /// </summary>
        void Command_PartyMemberPoisonedCheck()
        {
            f_commandRunning = false;
            bool poisoned = false;
            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
            {
                // The scan stops at the first poisoned member.
                if(Work.partyMembers[i] != null && Work.partyMembers[i].IsPoisoned())
                {
                    poisoned = true;
                    break;
                }
            }
            // The 1 or 0 result goes into the first parameter's variable.
            MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], poisoned ? 1 : 0);
        }
        /// <summary>
        /// 最もHPの低いメンバーの値を取得
        /// </summary>
        void Command_PartyMemberLowestLifePointGet()
        {
            f_commandRunning = false;
            // Starts at Int32.MaxValue, which is also the result when every slot is null.
            int lowestLifePoint = System.Int32.MaxValue;
            for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
            {
                if(Work.partyMembers[i] != null && Work.partyMembers[i].GetLifePoint() < lowestLifePoint)
                {
                    lowestLifePoint = Work.partyMembers[i].GetLifePoint();
                }
            }
            MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], lowestLifePoint);
        }
        /// <summary>
        /// パーティメンバーにダメージを与える
        /// </summary>
        void Command_PartyMemberDamageFrom()
        {
            f_commandRunning = false;
            int damage = GetVariableValue(f_data.paramList[0]);
            int ignoreFlag = (f_data.paramList.Count > 1) ? GetVariableValue(f_data.paramList[1]) : 0;
            // When the second parameter is 1 and play-data flag 13 is set, the damage is doubled,
            // e.g. 15 becomes 30.
            if(ignoreFlag == 1 && Work.playData.IsFlagSet(13))
            {
                damage *= 2;
            }
            for(int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
            {
                if(Work.partyMembers[i] != null)
                {
                    // Damage is applied with no source object and DamageMode.None, the same amount
                    // to each present member.
                    Work.partyMembers[i].DamageFrom(null, MapObject.DamageMode.None, damage);
                }
            }
        }
        /// <summary>
        /// パーティメンバー色調設定
        /// </summary>
        void Command_PartyMemberColorSet()
        {
            f_commandRunning = false;
            int colorNo = GetVariableValue(f_data.paramList[0]);
            // The script's color number is converted once, and that color is applied to each
            // member's Body part.
            Color color = ColorNoToColor(colorNo);
            for (int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
            {
                if (Work.partyMembers[i] != null)
                {
                    Work.partyMembers[i].SetColor(color, MapObject.Parts.Body);
                }
            }
        }
        /// <summary>
        /// パーティメンバーマスク具合
        /// </summary>
        void Command_PartyMemberMaskLevelSet()
        {
            f_commandRunning = false;
            int maskLevel = GetVariableValue(f_data.paramList[0]);
            for (int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
            {
                if (Work.partyMembers[i] != null)
                {
                    // The script gives the level in hundredths, so 50 becomes 0.5f and 100 becomes
                    // 1.0f.
                    Work.partyMembers[i].SetMaskLevel(maskLevel * 0.01f);
                }
            }
        }

        /// <summary>
        /// 計算
        /// </summary>
        /// <param name="formula">数式</param>
        public int Calc(string formula)
        {
            // Parentheses are first turned into a node tree, then the tree is evaluated
            // recursively from the root.
            return Eval(ParseFormula(formula));
        }

        /// <summary>
        /// Each '(' writes a '#' placeholder into the current node and descends into a new child,
        /// and ')' returns to the parent. For example, "2*(3+4)" gives a root formula "2*#" with
        /// one child "3+4". Children are kept in the order their placeholders appear, which Eval
        /// relies on.
        /// </summary>
        private Node ParseFormula(string formula)
        {
            Node root = new Node();
            Node current = root;
            for(int i = 0; i < formula.Length; i++){
                switch(formula[i])
                {
                    case '(':
                        current.formula += "#";
                        Node child = new Node();
                        current.Add(child);
                        current = child;
                        break;
                    case ')':
                        current = current.parent;
                        break;
                    default:
                        current.formula += formula[i];
                        break;
                }
            }
            return root;
        }

        /// <summary>
        /// Evaluates one node: children replace their '#' placeholders, then * and / are folded
        /// before + and -, all left to right.
        /// </summary>
        private int Eval(Node node)
        {
            List<string> numList = new List<string>();
            List<string> operatorList = new List<string>();
            // Splits this node's text into operand and operator strings, with operand k between
            // operators k-1 and k.
            LexicalAnalysis(node.formula, numList, operatorList);

            List<int> realValueList = new List<int>();
            // pos walks node.childs in order, matching the n-th '#' operand to the n-th child.
            int pos = 0;
            for(int i = 0; i < numList.Count; i++)
            {
                int value = 0;
                switch(numList[i])
                {
                    case "#":
                        value = Eval(node.childs[pos++]);
                        break;
                    default:
                        // Other operands go through int.Parse, so each must be a plain integer
                        // string.
                        value = int.Parse(numList[i]);
                        break;
                }
                realValueList.Add(value);
            }

            // First pass: * and / fold into their left operand and are removed, while + and - are
            // stepped over, which gives them lower precedence. For 2+3*4, j skips '+', then 3*4
            // collapses and the lists become [2, 12] and [+].
            int j = 0;
            while(j < operatorList.Count){
                switch(operatorList[j])
                {
                    case "*":
                        int num1 = GetVariableValue(realValueList[j]);
                        int num2 = GetVariableValue(realValueList[j + 1]);
                        realValueList[j] = num1 * num2;
                        realValueList.RemoveAt(j + 1);
                        operatorList.RemoveAt(j);
                        break;
                    case "/":
                        int num3 = GetVariableValue(realValueList[j]);
                        int num4 = GetVariableValue(realValueList[j + 1]);
                        // Integer division truncates toward zero, e.g. 7/2 gives 3 and -7/2 gives
                        // -3.
                        realValueList[j] = num3 / num4;
                        realValueList.RemoveAt(j + 1);
                        operatorList.RemoveAt(j);
                        break;
                    default:
                        j++;
                        break;
                }
            }

            // Second pass: only + and - remain and are applied left to right, so [2, 12] with [+]
            // gives 14 for values GetVariableValue returns unchanged.
            int val = GetVariableValue(realValueList[0]);
            for(int i = 0; i < operatorList.Count; i++)
            {
                switch(operatorList[i])
                {
                    case "+":
                        val += GetVariableValue(realValueList[i + 1]);
                        break;
                    case "-":
                        val -= GetVariableValue(realValueList[i + 1]);
                        break;
                }
            }

            return val;

        }

        /// <summary>
        /// Operands collect the characters IsNumber accepts, and each operator pushes the operand
        /// read so far, even an empty one. The last operand is pushed only when the final character
        /// is one IsNumber accepts. Other characters such as spaces are dropped, so "1 + 2" splits
        /// like "1+2".
        /// </summary>
        private void LexicalAnalysis(string str, List<string> ns, List<string> os)
        {
            string n = string.Empty;
            for(int i = 0; i < str.Length; i++)
            {
                switch(str[i]){
                    case '*':
                    case '+':
                    case '-':
                    case '/':
                        ns.Add(n);
                        os.Add(string.Empty + str[i]);
                        n = string.Empty;
                        break;
                    default:
                        if (IsNumber(str[i]))
                        {
                            n += str[i];
                            if (i == str.Length - 1)
                            {
                                ns.Add(n);
                                n = string.Empty;
                            }
                        }
                        break;
                }
            }
        }

        private bool IsNumber(char c)
        {
            // '#' counts as an operand character so Eval can find child placeholders.
            return char.IsDigit(c) || c == 'x' || c == 'X' || c == '#';
        }

        /// <summary>
        /// メッセージ開く
        /// </summary>
        void Command_MessageOpen()
        {
            if(!f_skipped)
            {
                // f_loopEnded keeps this command active until both windows report open.
                f_loopEnded = true;

                // Only on the first call are the message window reset and both windows opened;
                // later calls just poll.
                if(f_commandTime == 0)
                {
                    Work.messageWindow.ResetSpeakerName();
                    Work.messageWindow.ResetMessage();
                    Work.messageWindow.Open();

                    // With no parameter, the face window position and type come from the first
                    // text of the next MESSAGE_PLAY command, so the face matches the message about
                    // to play.
                    if(f_data.paramList.Count == 0)
                    {
                        RpgScript.Data data = GetNextData(RpgScript.COMMAND_MESSAGE_PLAY);
                        if(data != null)
                        {
                            int num = GetVariableValue(data.paramList[0]);
                            RpgScript.Text text = f_scripts[f_scriptNo].GetText(num, 0);
                            SetFaceWindowPosition(text.faceWindowPosition);
                            Work.faceWindow.SetType(text.faceType);
                        }
                    }
                    else
                    {
                        // With a parameter, only the face window position is set and the face type
                        // is left as it was.
                        SetFaceWindowPosition((RpgScript.FaceWindowPosition)GetVariableValue(f_data.paramList[0]));
                    }
                    Work.faceWindow.Open();
                }
                else if(Work.messageWindow.IsOpened() && Work.faceWindow.IsOpened())
                {
                    f_loopEnded = false;
                    f_commandRunning = false;
                }
            }
            else{
                // Skipping ends the command without opening either window.
                f_loopEnded = false;
                f_commandRunning = false;
            }
        }
        /// <summary>
        /// メッセージ再生
        /// </summary>
        void Command_MessagePlay()
        {
            if(!f_skipped)
            {
                f_loopEnded = true;

                if(f_commandTime == 0)
                {
                    // On the first call the message number is stored and reading restarts at page
                    // 0.
                    f_messageNo = GetVariableValue(f_data.paramList[0]);
                    f_messageIndex = 0;
                    for(int i = 0; i < STRING_MAX; i++)
                    {
                        // Replacement string numbers come from parameters 1 to STRING_MAX, with -1
                        // for any not given; with two parameters only slot 0 is filled.
                        f_messageReplaceStringNos[i] = (f_data.paramList.Count > i + 1) ? GetVariableValue(f_data.paramList[i + 1]) : -1;
                    }

                    // f_messageIndex is post-incremented, so the next page read is index 1.
                    RpgScript.Text text = f_scripts[f_scriptNo].GetText(f_messageNo, f_messageIndex++);
                    if(text != null)
                    {
                        PlayMessage(text);
                    }
                }
                else if(Work.messageWindow.IsMessageOutputCompleted())
                {
                    // Input is read only after the current page has finished printing.
                    TouchPanel.TouchStatus touchStatus = input.touchPanel.GetTouchStatus(0);
                    bool moveNext = false;
                    // Releasing a touch or pressing any joypad button advances at once.
                    if(touchStatus == TouchPanel.TouchStatus.Ended || input.joypad.IsButtonDown(Joypad.Button.A) || input.joypad.IsAnyButtonDown())
                    {
                        moveNext = true;
                    }
                    else if(touchStatus == TouchPanel.TouchStatus.Moved || touchStatus == TouchPanel.TouchStatus.Stationary)
                    {
                        // A held touch advances once the count taken before this call's increment
                        // has reached TOUCH_WAIT_TIME; f_touchWaitTime grows by one per call while
                        // the touch is held.
                        if(f_touchWaitTime++ >= TOUCH_WAIT_TIME)
                        {
                            moveNext = true;
                        }
                    }
                    if(moveNext)
                    {
                        RpgScript.Text text = f_scripts[f_scriptNo].GetText(f_messageNo, f_messageIndex++);
                        if(text != null)
                        {
                            PlayMessage(text);
                        }
                        else
                        {
                            // A null text means the message has no more pages, so the command
                            // finishes.
                            f_loopEnded = false;
                            f_commandRunning = false;
                        }
                    }
                }
            }
            else
            {
                // Skipping ends the command without showing any page.
                f_loopEnded = false;
                f_commandRunning = false;
            }
        }
    }
}
