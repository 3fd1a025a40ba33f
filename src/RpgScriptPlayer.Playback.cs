/*
 * Plays a loaded script for one player and carries out the script commands that act on characters
 * and enemies. Play puts a new script into the slot selected by f_scriptNo, resets the command
 * index and enters the play phase. Stop and Pause only change f_playing and the phase, and Skip
 * raises f_skipped, which the wait, jump and feeling commands read to finish or drop animations at
 * once. Command parameters go through GetVariableValue, which turns numbers in the local or global
 * variable ranges into stored values and passes any other number through as a literal. Each
 * Command_ method reads the current command from f_data and lowers f_commandRunning when it is
 * done; the wait commands also raise f_loopEnded and keep both flags set while anything they watch
 * is still busy.
 */
using System;
using UnityEngine;

namespace Evlelia
{
    public partial class RpgScriptPlayer : Task
    {
        //----------------------------------------
        //  死亡
        //----------------------------------------
        public override void OnDestroy()
        {
        }

        //----------------------------------------
        //  再生
        //----------------------------------------
        public void Play(int scriptID)
        {
            // Script IDs from 110000 to 119999, both ends included, first pass the ID to
            // Work.guaSendEventPlay and then load as usual; any other ID goes straight to loading.
            if (scriptID >= 110000 && scriptID <= 119999)
            {
                //seek "play event" tag of gua
                Work.guaSendEventPlay(scriptID);
            }
            
            // スクリプトの読み込み
	        f_scripts[f_scriptNo]= new RpgScript();
            // A fresh RpgScript replaces whatever was in slot f_scriptNo before the ID is loaded
            // into it, so the script that slot held before is dropped.
            f_scripts[f_scriptNo].Load(scriptID);

            // Only slot 0 recomputes f_skipEnabled from the loaded script's ID. A script loaded
            // into any other slot keeps the permission set by the slot-0 script, or by EnableSkip
            // or DisableSkip.
            if (f_scriptNo == 0)
            {
                // スキップを可否
                f_skipEnabled = CanSkipEnabled(f_scripts[f_scriptNo].GetID());
            }

	        // 変数初期化
	        f_commandIndex= 0;

	        // 再生開始
	        f_playing= true;
	        // f_playing is set before the phase changes, so the play phase starts with the
	        // player already running, from command index 0.
	        SetPhase(PHASE_PLAY, false);
        }

        //----------------------------------------
        //  停止
        //----------------------------------------
        public void Stop()
        {
            // Stop does not reset f_skipped, the command index or the loaded script, so
            // GetScriptID still returns the last loaded ID after stopping.
            f_playing= false;
            SetPhase(PHASE_IDLE, false);
        }

        //----------------------------------------
        //  実行可否
        //----------------------------------------
        public bool IsPlaying()
        {
            // Reports f_playing only, which Pause also changes, so a paused player returns false
            // even while its phase is still the play phase.
            return f_playing;
        }

        //----------------------------------------
        //  一時停止
        //----------------------------------------
        public void Pause(bool paused)
        {
            // Pause(false) sets f_playing to true even after Stop, but it does not move the phase
            // back to play; Pause(true) leaves the phase as it is.
            f_playing = !paused;
        }

        //----------------------------------------
        //  強制スキップ
        //----------------------------------------
        public void Skip()
        {
            // Only raises the flag. Commands that check f_skipped then end moves and jumps at once
            // instead of waiting, and the flag stays set until CancelSkip lowers it.
            f_skipped= true;
        }

        //----------------------------------------
        //  スクリプトID取得
        //----------------------------------------
        public int GetScriptID()
        {
            // Reads the ID from the script held in the current slot f_scriptNo, not from slot 0.
            return f_scripts[f_scriptNo].GetID();
        }

        //----------------------------------------
        //  指定子プレイヤー取得
        //----------------------------------------
        public RpgScriptPlayer GetChildRpgScriptPlayer(int playerNo)
        {
            // playerNo is used directly as an index into f_scriptPlayers.
            return f_scriptPlayers[playerNo];
        }


        //############################################################################
        // シグナル関連
        //############################################################################

	    //----------------------------------------
        //  シグナル設定
        //----------------------------------------
        public void SetSignal(Signal signal)
        {
	        // Only one signal is held, so a second SetSignal before the signal is read replaces
	        // the first.
	        f_signal= signal;
        }

        //----------------------------------------
        //  シグナル取得
        //----------------------------------------
        public Signal GetSignal()
        {
	        // Reading the signal does not clear it; ResetSignal has to be called for that.
	        return f_signal;
        }

        //----------------------------------------
        //  シグナルリセット
        //----------------------------------------
        public void ResetSignal()
        {
	        // Signal.None stands for "no pending signal".
	        f_signal= Signal.None;
        }


        //############################################################################
        // 変数関連
        //############################################################################

        //----------------------------------------
        //  変数から値を取得
        //----------------------------------------
        int GetVariableValue(int paramNo)
        {
            // Resolves a command parameter. For a number in the local range the index is paramNo
            // minus LOCAL_VARIABLE_START_ID, so LOCAL_VARIABLE_START_ID + 3 reads element 3.
            // Global numbers work the same way against GLOBAL_VARIABLE_START_ID. Any number
            // outside both ranges is returned unchanged, which lets one parameter hold either a
            // constant or a variable reference.
            if (IsLocalVariable(paramNo))
            {
                // Local variables are kept per script slot: f_localVariables is indexed first by
                // f_scriptNo, so each slot has its own set, while f_globalVariables is shared by
                // all slots.
                return f_localVariables[f_scriptNo][paramNo - RpgScript.LOCAL_VARIABLE_START_ID];
            }
            else if (IsGlobalVariable(paramNo))
            {
                // The local range is checked first, so if the two ranges overlapped, the local
                // reading would win.
                return f_globalVariables[paramNo - RpgScript.GLOBAL_VARIABLE_START_ID];
            }

            // 変数ではない
            return paramNo;
        }

        //----------------------------------------
        //  変数に値をセット
        //----------------------------------------
        void SetVariableValue(int paramNo, int v)
        {
            // Uses the same mapping as GetVariableValue, so a value written here to a variable
            // number reads back through GetVariableValue at the same number.
            if (IsLocalVariable(paramNo))
            {
                f_localVariables[f_scriptNo][paramNo - RpgScript.LOCAL_VARIABLE_START_ID] = v;
            }
            else if (IsGlobalVariable(paramNo))
            {
                f_globalVariables[paramNo - RpgScript.GLOBAL_VARIABLE_START_ID] = v;
            }
            else
            {
                // A number outside both variable ranges is a literal and has no storage, so
                // nothing is written and only a debug error is reported.
                DebugError("not a variable:" + paramNo);
            }
        }
        
        //----------------------------------------
        //  ローカル変数かどうか
        //----------------------------------------
        bool IsLocalVariable(int paramNo)
        {
            // Both bounds are inclusive, so LOCAL_VARIABLE_END_ID itself is still a local
            // variable.
            return (paramNo >= RpgScript.LOCAL_VARIABLE_START_ID && paramNo <= RpgScript.LOCAL_VARIABLE_END_ID);
        }

        //----------------------------------------
        //  グローバル変数かどうか
        //----------------------------------------
        bool IsGlobalVariable(int paramNo)
        {
            // Both bounds are inclusive, matching the local check.
            return (paramNo >= RpgScript.GLOBAL_VARIABLE_START_ID && paramNo <= RpgScript.GLOBAL_VARIABLE_END_ID);
        }

        //----------------------------------------
        //  次のコマンドを取得
        //----------------------------------------
        RpgScript.Data GetNextData(int commandID)
        {
            // Scans forward from f_commandIndex, including the command at that index, for the
            // first command whose ID equals commandID. f_commandIndex is not advanced here.
            RpgScript.Data data= null;

            // スクリプト内コマンド
            for (int i = f_commandIndex; ; i++)
            {
                data = f_scripts[f_scriptNo].GetData(i);
                // The loop has no upper bound of its own. It ends only when GetData returns null,
                // which counts as running past the last command, or when an ID matches.
                if (data == null || data.ID == commandID)
                {
                    break;
                }
            }

            // A null result means no command with that ID exists from the current position to the
            // end of the script.
            return data;
        }


        //----------------------------------------
        //  キャラクター移動終了
        //----------------------------------------
        void EndMovePositionOfCharacter(RpgScript.Data data)
        {
            // With a parameter, only the named character's move is finished. Without one, every
            // existing character that is still moving is finished.
            if (data.paramList.Count > 0)
            {
                Character.Type characterType = (Character.Type)GetVariableValue(data.paramList[0]);
                GetCharacter(characterType).EndMovePosition();
            }
            else
            {
                // Every one of the CHARACTER_NUM slots is visited and empty slots are skipped. The
                // IsPositionMoving test keeps characters that are standing still from being
                // touched.
                for (int i = 0; i < Define.CHARACTER_NUM; i++)
                {
                    if (Work.characters[i] != null && Work.characters[i].IsPositionMoving())
                    {
                        Work.characters[i].EndMovePosition();
                    }
                }
            }
        }

        //----------------------------------------
        //  キャラクタージャンプ終了
        //----------------------------------------
        void EndJumpOfCharacter(RpgScript.Data data)
        {
            // Same pattern as the move version. With a parameter, a missing character is ignored;
            // without one, every character whose IsJumping is true has its jump ended.
            if (data.paramList.Count > 0)
            {
                Character.Type characterType = (Character.Type)GetVariableValue(data.paramList[0]);
                Character character = GetCharacter(characterType);
                if (character != null)
                {
                    character.EndJump();
                }
            }
            else
            {
                for (int i = 0; i < Define.CHARACTER_NUM; i++)
                {
                    if (Work.characters[i] != null && Work.characters[i].IsJumping())
                    {
                        Work.characters[i].EndJump();
                    }
                }
            }
        }

        //----------------------------------------
        //  敵移動終了
        //----------------------------------------
        void EndMovePositionOfEnemy(RpgScript.Data data)
        {
            // Resolves the parameter as a Character.Type through GetCharacter, and with no
            // parameter scans Work.characters, the same lists EndMovePositionOfCharacter uses.
            if (data.paramList.Count > 0)
            {
                Character.Type characterType = (Character.Type)GetVariableValue(data.paramList[0]);
                Character character = GetCharacter(characterType);
                if (character != null)
                {
                    character.EndMovePosition();
                }
            }
            else
            {
                for (int i = 0; i < Define.CHARACTER_NUM; i++)
                {
                    if (Work.characters[i] != null && Work.characters[i].IsPositionMoving())
                    {
                        Work.characters[i].EndMovePosition();
                    }
                }
            }
        }




        //############################################################################
        // 仕様関連
        //############################################################################

        public void SetTargetEnemyID(int enemyID)
        {
            // Stores the given enemy ID in f_targetEnemyID as it is.
            f_targetEnemyID = enemyID;
        }



        //----------------------------------------
        //  スキップの解除
        //----------------------------------------
        void CancelSkip()
        {
	        // Clears both the shared Work.eventSkipping flag and this player's f_skipped, so
	        // skipping ends on both sides in one call.
	        Work.eventSkipping= false;
	        f_skipped= false;
        }

        //----------------------------------------
        //  スキップ許可？
        //----------------------------------------
        public bool CanSkip()
        {
	        // Returns the stored permission, which comes from Play in slot 0 or from EnableSkip
	        // and DisableSkip; it is not recomputed on each call.
	        return f_skipEnabled;
        }

        /// <summary>
        /// Skipping is allowed only when the event has story info with a collectionNo above 0 and
        /// either its collection-viewed bit or its flag is already set. Every other case returns
        /// false.
        /// </summary>
        public bool CanSkipEnabled(int scriptID)
        {
            bool result = false;
            // No story info for the script ID leaves the result false, so the script cannot be
            // skipped.
            StoryEventInfo storyEventInfo = Data.GetStoryEventInfo(scriptID);
            if (storyEventInfo != null)
            {
                // collectionNo の値を見て、0なら無視する
                int collectionIndex = storyEventInfo.collectionNo;
                // A collectionNo of 0 or below means the viewed and flag checks are never made and
                // skipping stays disallowed.
                if (collectionIndex > 0)
                {
                    // The flag record is looked up by the story event's own ID.
                    FlagInfo flagInfo = Data.GetFlagInfoByDefine(storyEventInfo.ID);

                    // 見たか未見かの真偽値
                    bool flagCollectionCheck = (Work.playData.collectionEventVieweds[collectionIndex / 32] & (1 << (collectionIndex % 32))) != 0;
                    // The viewed bits are packed 32 per int. For collectionIndex 37 the word is 37
                    // / 32 = 1 and the bit is 37 % 32 = 5, so the test is
                    // collectionEventVieweds[1] & 32. Either that bit or the event's flag is
                    // enough to allow skipping.
                    if (flagCollectionCheck || Work.playData.IsFlagSet(flagInfo.no))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        //----------------------------------------
        //  スキップを強制的に許可
        //----------------------------------------
        public void EnableSkip()
        {
	        // Overrides the computed permission until the next Play in slot 0 recomputes it, or
	        // until DisableSkip.
	        f_skipEnabled = true;
        }

        //----------------------------------------
        //  スキップを強制的に不許可
        //----------------------------------------
        public void DisableSkip()
        {
            // Forces skipping off until the next Play in slot 0 or a call to EnableSkip.
            f_skipEnabled = false;
        }




        //############################################################################
        // コマンド実行
        //############################################################################

        //----------------------------------------
        //  キャラクター作成
        //----------------------------------------
        void Command_CharacterCreate()
        {
            // Character creation finishes within one call, so the command is marked done before
            // any work is done.
            f_commandRunning = false;

            // The first parameter may be a literal type number or a variable holding one; the
            // resolved value is cast to Character.Type.
            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);

            // An existing character of this type is reused. Its position, speed and unique ID are
            // not reset, but the saved parameters below are still applied to it.
            Character character = GetCharacter(characterType);
            if (character == null)
            {
                character = CreateCharacter();

                character.SetType(characterType);
                // A new character starts at x 0, y 0 on the Define.Z_CHARACTER layer with move
                // speed 2.0, and its unique ID is the numeric value of its type.
                character.SetPosition(0.0f, 0.0f, Define.Z_CHARACTER);
                character.SetMoveSpeed(2.0f);
                character.SetUniqueID((int)characterType);
            }

            // Saved parameters stored for this type, if any, are applied to new and reused
            // characters alike; with none stored, the defaults above stay.
            int[] saveParam = Work.playData.ReadCharacterSaveParam(characterType);
            if (saveParam != null)
            {
                character.SetSaveParam(saveParam);
            }
        }

        //----------------------------------------
        //  キャラクター作成待ち
        //----------------------------------------
        void Command_CharacterCreateWait()
        {
            // f_loopEnded is raised for as long as the wait lasts. Both flags are lowered together
            // only once the awaited characters are no longer busy.
            f_loopEnded = true;

            // 全てのキャラクターが終わるまで待つ
            if (f_data.paramList.Count == 0)
            {
                bool wait = false;
                for (int i = 0; i < Define.CHARACTER_NUM; i++)
                {
                    // Characters that are pausing are left out, so a paused but busy character
                    // does not keep the wait open.
                    if (Work.characters[i] != null && !Work.characters[i].IsPausing() && Work.characters[i].IsBusy())
                    {
                        wait = true;
                        break;
                    }
                }
                if (wait == false)
                {
                    f_loopEnded = false;
                    f_commandRunning = false;
                }
            }
            else
            {
                // 指定キャラクターが終わるまで待つ
                Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
                Character character = GetCharacter(characterType);


                // A character that does not exist counts as finished. This branch does not check
                // IsPausing, so a named character that is paused but busy still holds the wait.
                if (character == null || !character.IsBusy())
                {
                    f_loopEnded = false;
                    f_commandRunning = false;
                }
            }
        }

        //----------------------------------------
        //  キャラクター削除
        //----------------------------------------
        void Command_CharacterDelete()
        {
            // Deletion finishes at once. Every slot whose character has the requested type is
            // cleared, so duplicates of one type all go.
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            for (int i = 0; i < Define.CHARACTER_NUM; i++)
            {
                if (Work.characters[i] != null && Work.characters[i].GetType() == characterType)
                {
                    // The character is taken off the stage's object list before Exit, and its slot
                    // is set to null last, which frees the slot for a later create.
                    Work.stage.RemoveMapObjectFromList(Work.characters[i]);

                    Work.characters[i].Exit();

                    Work.characters[i] = null;
                }
            }
        }


        //----------------------------------------
        //  キャラクターアドレスを指定して位置セット
        //----------------------------------------
        void Command_CharacterPositionSet()
        {
            // This and the following character commands resolve the type from parameter 0 and hand
            // the character, which may be null, to a shared map-object helper with the whole
            // parameter list, so the helper can read the parameters after the first.
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            SetPositionOfMapObject(GetCharacter(characterType), f_data.paramList);
        }

        //----------------------------------------
        //  キャラクターアドレスを指定して位置取得
        //----------------------------------------
        void Command_CharacterPositionGet()
        {
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            // Same path as the setter above, through the shared getter for map-object positions.
            GetPositionOfMapObject(GetCharacter(characterType), f_data.paramList);
        }

        //----------------------------------------
        //  キャラクターアドレスを指定してオフセットセット
        //----------------------------------------
        void Command_CharacterPositionOffsetSet()
        {
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            // Offset counterpart of the position setter, with the same parameter handling.
            SetPositionOffsetOfMapObject(GetCharacter(characterType), f_data.paramList);
        }

        //----------------------------------------
        //  キャラクターアドレスを指定してオフセット取得
        //----------------------------------------
        void Command_CharacterPositionOffsetGet()
        {
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            GetPositionOffsetOfMapObject(GetCharacter(characterType), f_data.paramList);
        }

        //----------------------------------------
        //  キャラクターアドレスを指定して生位置セット
        //----------------------------------------
        void Command_CharacterPositionRawSet()
        {
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            // Raw-position counterpart of the position setter, with the same parameter handling.
            SetPositionRawOfMapObject(GetCharacter(characterType), f_data.paramList);
        }

        //----------------------------------------
        //  キャラクターアドレスを指定して生位置取得
        //----------------------------------------
        void Command_CharacterPositionRawGet()
        {
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            GetPositionRawOfMapObject(GetCharacter(characterType), f_data.paramList);
        }

        //----------------------------------------
        //  キャラクターアドレスを指定して位置移動
        //----------------------------------------
        void Command_CharacterPositionMove()
        {
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            // Only starts the move and returns at once; a later move-wait command is what holds
            // the script until the move is over.
            MovePositionOfMapObject(GetCharacter(characterType), f_data.paramList);
        }

        //----------------------------------------
        //  キャラクターアドレスを指定して方向移動
        //  キャラクターが設置されているか進路上に壁オブジェクトがあるかをチェックする
        //----------------------------------------
        void Command_CharacterPositionMoveByDirection()
        {
            f_commandRunning = false;

            Character.Type characterType= (Character.Type)GetVariableValue(f_data.paramList[0]);
            // The stage's current map-object list is passed as the set of objects the move is
            // checked against.
            MovePositionOfMapObjectByDirection(GetCharacter(characterType), f_data.paramList, Work.stage.GetMapObjectList());
        }

        //----------------------------------------
        //  キャラクターアドレスを指定して背面移動
        //----------------------------------------
        void Command_CharacterPositionMoveToBack()
        {
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            // Moves the character through the shared back-move helper; like the other move
            // starters, this command finishes at once.
            MovePositionOfMapObjectToBack(GetCharacter(characterType), f_data.paramList);
        }

        //----------------------------------------
        //  キャラクターアドレスを指定して向き戻し位置移動
        //----------------------------------------
        void Command_CharacterPositionMoveToReturn()
        {
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            // Uses the shared helper for a move that restores the facing; the helper receives the
            // full parameter list.
            MoveMapObjectPositionToReturn(GetCharacter(characterType), f_data.paramList);
        }

        //----------------------------------------
        //  キャラクターの位置移動終了待ち
        //----------------------------------------
        void Command_CharacterPositionMoveWait()
        {
            // 引数なしの場合は誰でも待つ
            if (!f_skipped)
            {
	            // While not skipping, the wait stays in effect until the movement check below
	            // passes.
	            f_loopEnded = true;

                // With no parameter, any moving character holds the wait. Unlike the create wait,
                // paused characters are not left out here.
                if (f_data.paramList.Count == 0)
                {
                    bool wait = false;
                    for (int i = 0; i < Define.CHARACTER_NUM; i++)
                    {
                        if (Work.characters[i] != null && Work.characters[i].IsPositionMoving())
                        {
                            wait = true;
                            break;
                        }
                    }

                    if (wait == false)
                    {
			            f_loopEnded= false;
			            f_commandRunning= false;
                    }
                }
                else
                {
                    // 指定のキャラクターの移動が終わるまで待つ
                    Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
                    Character character = GetCharacter(characterType);
                    // A missing character and a character that has stopped both end the wait.
                    if (character == null)
                    {
			            f_loopEnded= false;
			            f_commandRunning= false;
                    }
                    else if (!character.IsPositionMoving())
                    {
			            f_loopEnded= false;
			            f_commandRunning= false;
                    }
                }
            }
            else
            {
		        // While skipping, the wait ends at once and any moves still under way are forced
		        // to finish, so characters end up where their moves would have left them.
		        f_loopEnded= false;
		        f_commandRunning= false;
                EndMovePositionOfCharacter(f_data);
	        }
        }

        //----------------------------------------
        //  キャラクターの位置が移動中かチェック
        //----------------------------------------
        void Command_CharacterPositionMovingCheck()
        {
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            // The shared helper gets the full parameter list, so it can read where to put the
            // result.
            CheckPositionMovingOfMapObject(GetCharacter(characterType), f_data.paramList);
        }

        //----------------------------------------
        //  キャラクターアドレスを指定して位置移動キャンセル
        //----------------------------------------
        void Command_CharacterPositionMoveCancel()
        {
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            // Passes the character, which may be null, straight to the cancel helper.
            CancelMovePositionOfMapbject(GetCharacter(characterType));
        }

        //----------------------------------------
        //  キャラクター表示
        //----------------------------------------
        void Command_CharacterShow()
        {
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            // Show, hide and shadow commands each finish at once and pass the possibly null
            // character to a shared helper.
            ShowMapObject(GetCharacter(characterType));
        }
	
        //----------------------------------------
        //  キャラクター非表示
        //----------------------------------------
        void Command_CharacterHide()
        {
	        f_commandRunning= false;

	        Character.Type characterType= (Character.Type)GetVariableValue(f_data.paramList[0]);
	        HideMapObject(GetCharacter(characterType));
        }

        //----------------------------------------
        //  キャラクター影表示
        //----------------------------------------
        void Command_CharacterShadowShow()
        {
	        f_commandRunning= false;

	        Character.Type characterType= (Character.Type)GetVariableValue(f_data.paramList[0]);
	        ShowMapObjectShadow(GetCharacter(characterType));
        }
	
        //----------------------------------------
        //  キャラクター影非表示
        //----------------------------------------
        void Command_CharacterShadowHide()
        {
	        f_commandRunning= false;

	        Character.Type characterType= (Character.Type)GetVariableValue(f_data.paramList[0]);
	        HideMapObjectShadow(GetCharacter(characterType));
        }

        //----------------------------------------
        //  キャラクター向きセット
        //----------------------------------------
        void Command_CharacterDirectionSet()
        {
	        f_commandRunning= false;

	        Character.Type characterType= (Character.Type)GetVariableValue(f_data.paramList[0]);
	        // Direction comes from the parameters after the first, which the shared helper reads.
	        SetMapObjectDirection(GetCharacter(characterType), f_data.paramList);
        }

        //----------------------------------------
        //  キャラクター向き取得
        //----------------------------------------
        void Command_CharacterDirectionGet()
        {
	        f_commandRunning= false;

	        Character.Type characterType= (Character.Type)GetVariableValue(f_data.paramList[0]);
	        GetMapObjectDirection(GetCharacter(characterType), f_data.paramList);
        }


        //----------------------------------------
        //  キャラクターアクションセット
        //----------------------------------------
        void Command_CharacterActionSet()
        {
	        f_commandRunning= false;

	        Character.Type type= (Character.Type)GetVariableValue(f_data.paramList[0]);
	        // The action number is resolved from parameter 1 and cast to MapObject.Action; nothing
	        // is done if the character is missing.
	        MapObject.Action action= (MapObject.Action)GetVariableValue(f_data.paramList[1]);

	        Character character= GetCharacter(type);
	        if (character != null)
	        {
		        character.SetAction(action, false);
            }
        }

        //----------------------------------------
        //  キャラクターアクション取得
        //----------------------------------------
        void Command_CharacterActionGet()
        {
	        f_commandRunning= false;

	        Character.Type type= (Character.Type)GetVariableValue(f_data.paramList[0]);
	        Character character= GetCharacter(type);
	        if (character != null)
	        {
		        // Writes the current action into the variable named by parameter 1 through a
		        // COMMAND_PARAM_SET math command. With no character nothing is written, so the
		        // variable keeps its earlier value.
		        MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[1], (int)character.GetAction());
            }
        }

        //----------------------------------------
        //  キャラクター移動速度セット
        //----------------------------------------
        void Command_CharacterMoveSpeedSet()
        {
	        f_commandRunning= false;

	        Character.Type type= (Character.Type)GetVariableValue(f_data.paramList[0]);
	        Character character= GetCharacter(type);
	        if (character != null)
	        {
                float v=0.0f;
                // Maps the script's speed constant to the matching speed in Define. A value that
                // matches no case leaves v at 0.0f, so the character is given a speed of zero.
                switch (GetVariableValue(f_data.paramList[1]))
                {
                case RpgScript.DEFINE_MOVE_SPEED_SLOW:	v= Define.CHARACTER_MOVE_SPEED_SLOW;  break;
                case RpgScript.DEFINE_MOVE_SPEED_NORMAL:	v= Define.CHARACTER_MOVE_SPEED_NORMAL;  break;
                case RpgScript.DEFINE_MOVE_SPEED_FAST:	v= Define.CHARACTER_MOVE_SPEED_FAST;  break;
                case RpgScript.DEFINE_MOVE_SPEED_SLOWER:	v= Define.CHARACTER_MOVE_SPEED_SLOWER;  break;
                case RpgScript.DEFINE_MOVE_SPEED_FASTER:	v= Define.CHARACTER_MOVE_SPEED_FASTER;  break;
                }
                character.SetMoveSpeed(v);

                // When the target is the player, every existing party member is given the same
                // speed.
                if (character == Work.player)
		        {
			        //パーティメンバーも変更
                    for (int i = 0; i < Define.PARTY_MEMBER_NUM; i++)
			        {
				        if (Work.partyMembers[i] != null)
				        {
					        Work.partyMembers[i].SetMoveSpeed(v);
                        }
                    }
		        }
            }
        }

        //----------------------------------------
        //  キャラクター感情セット
        //----------------------------------------
        void Command_CharacterFeelingSet()
        {
	        f_commandRunning= false;

	        Character.Type type= (Character.Type)GetVariableValue(f_data.paramList[0]);
	        MapObject.Feeling feeling= (MapObject.Feeling)GetVariableValue(f_data.paramList[1]);

            //非強制リセット
            bool gradually = f_data.paramList.Count > 2 ? GetVariableValue(f_data.paramList[2]) == 1 : true;

	        // Parameter 2 is optional and defaults to true when absent. When it is given, only a
	        // resolved value of 1 means true, so 0 or 2 both mean false.
	        Character character= GetCharacter(type);
	        if (character != null)
	        {
		        // While skipping, feelings are not shown. Only a reset to Normal is applied, and
		        // it is applied at once with the gradual flag off.
		        if(!f_skipped)
		        {
			        character.SetFeeling(feeling, false, gradually);
		        }
		        else
		        {
			        //びっくりマークは消しておく
			        if (feeling == MapObject.Feeling.Normal)
			        {
				        character.SetFeeling(feeling, false, false);
			        }
		        }
	        }
        }

        //----------------------------------------
        //  キャラクター感情取得
        //----------------------------------------
        void Command_CharacterFeelingGet()
        {
	        f_commandRunning= false;
	
	        Character.Type type= (Character.Type)GetVariableValue(f_data.paramList[0]);
            Character character = GetCharacter(type);
	        if (character != null)
	        {
		        // Same write-back as the action getter: parameter 1 receives the feeling's numeric
		        // value, and nothing is written if the character is missing.
		        MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[1], (int)character.GetFeeling());
            }
        }


        //----------------------------------------
        //  キャラクタージャンプスタート
        //----------------------------------------
        void Command_CharacterJumpStart()
        {
            f_commandRunning = false;

            // While skipping, no jump is started at all, so nothing is left for a later jump wait
            // to hold on.
            if(!f_skipped)
            {
	            Character.Type type= (Character.Type)GetVariableValue(f_data.paramList[0]);
	            MapObject.JumpKind jumpKind= (MapObject.JumpKind)GetVariableValue(f_data.paramList[1]);
                // The jump count is optional and defaults to 0.
                int jumpCount= f_data.paramList.Count > 2 ? GetVariableValue(f_data.paramList[2]) : 0;

	            Character character= GetCharacter(type);
	            if (character != null)
	            {
		            // The jump count comes from the optional third parameter and is 0 when that
		            // parameter is absent.
		            character.StartJump(jumpKind, jumpCount);
	            }
            }
        }

        //----------------------------------------
        //  キャラクタージャンプ終了待ち
        //----------------------------------------
        void Command_CharacterJumpWait()
        {
            // 引数なしの場合は誰でも待つ
            if (!f_skipped)
            {
	            // Mirrors the move wait: f_loopEnded stays raised until the awaited jumps are
	            // over.
	            f_loopEnded = true;

	            if (f_data.paramList.Count == 0)
	            {
		            bool wait= false;
                    for (int i = 0; i < Define.CHARACTER_NUM; i++)
                    {
			            // With no parameter, any character whose IsJumping is true holds the wait;
			            // paused characters are not left out.
			            if (Work.characters[i] != null && Work.characters[i].IsJumping())
			            {
				            wait= true;
				            break;
			            }
                    }
			
		            if (wait == false)
                    {
			            f_loopEnded= false;
			            f_commandRunning= false;
                    }
	            }
	            else
	            {
		            //指定のキャラクターのジャンプが終わるまで待つ
		            Character.Type type= (Character.Type)GetVariableValue(f_data.paramList[0]);
		            Character character= GetCharacter(type);
		            // A missing character and a character that has landed both end the wait.
		            if (character == null)
                    {
			            f_loopEnded= false;
			            f_commandRunning= false;
                    }
		            else if (!character.IsJumping())
                    {
			            f_loopEnded= false;
			            f_commandRunning= false;
                    }
	            }
            }
            else
            {
		        f_loopEnded= false;
		        f_commandRunning= false;
                // While skipping, the wait ends at once and the jumps still under way are ended.
                EndJumpOfCharacter(f_data);
	        }
        }

        //----------------------------------------
        //  キャラクタージャンプ終了
        //----------------------------------------
        void Command_CharacterJumpEnd()
        {
	        f_commandRunning= false;

	        Character.Type type= (Character.Type)GetVariableValue(f_data.paramList[0]);
	        Character character= GetCharacter(type);
	        if (character != null)
	        {
		        // Ends the named character's jump right away; a missing character is ignored.
		        character.EndJump();
	        }
        }


        //----------------------------------------
        //  指定キャラクターがプレイヤーの方を向く
        //----------------------------------------
        void Command_CharacterLookPlayer()
        {
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            Character character = GetCharacter(characterType);
            // Both the character and the player must exist; otherwise the command ends with no
            // change.
            if (character != null && Work.player != null)
            {
                Position characterPosition = character.GetPositionOfMapChip();
                Position playerPosition = Work.player.GetPositionOfMapChip();
                // The character's own map-chip position goes first, so the direction points from
                // the character toward the player.
                character.SetDirection(GetCharacterDirection(characterPosition, playerPosition), false);
            }
        }

        //----------------------------------------
        //  指定キャラクターが指定キャラクターの方を向く
        //----------------------------------------
        void Command_CharacterLookCharacter()
        {
            f_commandRunning = false;

            Character.Type characterType1 = (Character.Type)GetVariableValue(f_data.paramList[0]);
            Character.Type characterType2 = (Character.Type)GetVariableValue(f_data.paramList[1]);
            Character character1 = GetCharacter(characterType1);
            Character character2 = GetCharacter(characterType2);
            if (character1 != null && character2 != null)
            {
                Position characterPosition1 = character1.GetPositionOfMapChip();
                Position characterPosition2 = character2.GetPositionOfMapChip();
                // Only the first character turns, toward the second; the second keeps its facing.
                character1.SetDirection(GetCharacterDirection(characterPosition1, characterPosition2), false);
            }
        }

        //----------------------------------------
        //  指定キャラクターが指定エネミーの方を向く
        //----------------------------------------
        void Command_CharacterLookEnemy()
        {
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            int enemyID = GetVariableValue(f_data.paramList[1]);
            Character character = GetCharacter(characterType);
            // The enemy is looked up by the resolved ID from parameter 1, and both the character
            // and the enemy must exist.
            Enemy enemy = GetEnemy(enemyID);
            if (character != null && enemy != null)
            {
                Position characterPosition1 = character.GetPositionOfMapChip();
                Position characterPosition2 = enemy.GetPositionOfMapChip();
                character.SetDirection(GetCharacterDirection(characterPosition1, characterPosition2), false);
            }
        }

        //----------------------------------------
        //  プレイヤーが指定キャラクターの方を向く
        //----------------------------------------
        void Command_PlayerLookCharacter()
        {
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            Character character = GetCharacter(characterType);
            if (character != null && Work.player != null)
            {
                Position characterPosition = character.GetPositionOfMapChip();
                Position playerPosition = Work.player.GetPositionOfMapChip();
                // The arguments are swapped compared with Command_CharacterLookPlayer, so here the
                // player turns toward the character.
                Work.player.SetDirection(GetCharacterDirection(playerPosition, characterPosition), false);
            }
        }

        //----------------------------------------
        //  向きを求める
        //----------------------------------------
        Direction GetCharacterDirection(Position op, Position sp)
        {
            // Picks the main direction from op toward sp. The vertical axis is set first (a larger
            // op.y gives Up), then the horizontal axis replaces it whenever its distance is at
            // least as large. From (2,5) toward (4,4): the y distance 1 gives Up, then the x
            // distance 2 ≥ 1 gives Right. From (2,5) toward (3,1): the y distance 4 gives Up and
            // the x distance 1 < 4 keeps it. Equal positions give Neutral.
            int dif = 0;
            Direction direction = Direction.Neutral;
            if (op.y > sp.y)
            {
                dif = Mathf.Abs(op.y - sp.y);
                direction = Direction.Up;
            }
            else if (op.y < sp.y)
            {
                dif = Mathf.Abs(op.y - sp.y);
                direction = Direction.Down;
            }

            if (op.x < sp.x)
            {
                // A tie goes to the horizontal direction. With equal y, dif stays 0, so any x
                // difference chooses Left or Right.
                if (dif <= Mathf.Abs(op.x - sp.x))
                {
                    direction = Direction.Right;
                }
            }
            else if (op.x > sp.x)
            {
                if (dif <= Mathf.Abs(op.x - sp.x))
                {
                    direction = Direction.Left;
                }
            }
            return direction;
        }


        //----------------------------------------
        //  キャラクタースクリプトセット
        //----------------------------------------
        void Command_CharacterScriptSet()
        {
	        f_commandRunning= false;

	        Character.Type type= (Character.Type)GetVariableValue(f_data.paramList[0]);
            int scriptID = GetVariableValue(f_data.paramList[1]);

	        Character character= GetCharacter(type);
            if (character != null)
	        {
		        // Gives the character a new script ID; a missing character is ignored.
		        character.SetScriptID(scriptID);
            }
        }


        //----------------------------------------
        //  キャラクター足音 有効
        //----------------------------------------
        void Command_CharacterFootStepSoundEnable()
        {
            f_commandRunning = false;

            Character.Type type = (Character.Type)GetVariableValue(f_data.paramList[0]);
            Character character = GetCharacter(type);
            if (character != null)
            {
                // Sound toggles change only an existing character; a missing one is ignored.
                character.EnableFootStepSound();
            }
        }

        //----------------------------------------
        //  キャラクター足音 無効
        //----------------------------------------
        void Command_CharacterFootStepSoundDisable()
        {
            f_commandRunning = false;

            Character.Type type = (Character.Type)GetVariableValue(f_data.paramList[0]);
            Character character = GetCharacter(type);
            if (character != null)
            {
                character.DisableFootStepSound();
            }
        }



        //----------------------------------------
        //  キャラクター生命力セット
        //----------------------------------------
        void Command_CharacterLifePointSet()
        {
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            // Life-point set and get commands hand the possibly null character and the full
            // parameter list to the shared helpers.
            SetLifePointOfMapObject(GetCharacter(characterType), f_data.paramList);
        }

        //----------------------------------------
        //  キャラクター生命力取得
        //----------------------------------------
        void Command_CharacterLifePointGet()
        {
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            GetLifePointOfMapObject(GetCharacter(characterType), f_data.paramList);
        }

        //----------------------------------------
        //  キャラクター生命力最大値セット
        //----------------------------------------
        void Command_CharacterLifePointMaxSet()
        {
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            SetLifePointMaxOfMapObject(GetCharacter(characterType), f_data.paramList);
        }

        //----------------------------------------
        //  キャラクター生命力最大値取得
        //----------------------------------------
        void Command_CharacterLifePointMaxGet()
        {
            f_commandRunning = false;

            Character.Type characterType = (Character.Type)GetVariableValue(f_data.paramList[0]);
            GetLifePointMaxOfMapObject(GetCharacter(characterType), f_data.paramList);
        }

        //----------------------------------------
        //  キャラクター生命力添加
        //----------------------------------------
        void Command_CharacterLifePointAdd()
        {
	        f_commandRunning= false;

	        Character.Type characterType= (Character.Type)GetVariableValue(f_data.paramList[0]);
	        int lifepoint= GetVariableValue(f_data.paramList[1]);

	        bool lifePointAdded= false;
	        // Life is added only for a positive amount and only when the character is below its
	        // maximum. A zero or negative amount does nothing and reports 0.
	        if (lifepoint > 0)
	        {
		        Character character= GetCharacter(characterType);
                if (character != null)
		        {
			        int p= character.GetLifePoint();
			        int pmax= character.GetLifePointMax();
			        // A character already at or above its maximum is left as it is and reports 0,
			        // even for a positive amount.
			        if (p < pmax)
			        {
				        character.AddLifePoint(lifepoint);
				        lifePointAdded= true;
                    }
		        }
            }

            //実際に生命力が動いたかどうか結果を返す（1で動いた）
            if (f_data.paramList.Count > 2)
            {
	            // The optional third parameter receives 1 if life was added and 0 otherwise, so a
	            // script can test whether a healing item actually had an effect.
	            MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[2], lifePointAdded ? 1 : 0);
            }
        }


        //----------------------------------------
        //  キャラクター毒状態セット
        //----------------------------------------
        void Command_CharacterPoisonedSet()
        {
	        f_commandRunning= false;

	        Character.Type characterType= (Character.Type)GetVariableValue(f_data.paramList[0]);
	        // Parameter 1 is compared with 1 as it stands, without passing through
	        // GetVariableValue, so only a literal 1 means poisoned.
	        bool poisoned= (f_data.paramList[1] == 1);

            //実際に状態が動いたかどうかのフラグ
            bool poisonChanged= false;

	        Character character= GetCharacter(characterType);
	        if (character != null)
            {
				// The state changes and the change is counted only when it differs from the
				// current one; setting the same state again reports 0.
				if (character.IsPoisoned() != poisoned)
				{
					character.SetPoisoned(poisoned);

					poisonChanged= true;
                }
            }

            //実際に状態が動いたかどうか結果を返す（1で動いた）
            if (f_data.paramList.Count > 2)
            {
	            // The optional third parameter receives 1 only when the poison state actually
	            // changed.
	            MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[2], poisonChanged ? 1 : 0);
            }
        }

        //----------------------------------------
        //  キャラクター毒状態チェック
        //----------------------------------------
        void Command_CharacterPoisonedCheck()
        {
	        f_commandRunning= false;

	        Character.Type characterType= (Character.Type)GetVariableValue(f_data.paramList[0]);

	        Character character= GetCharacter(characterType);
            if (character != null)
	        {
		        // Writes 1 or 0 into the variable named by parameter 1; nothing is written if the
		        // character is missing.
		        MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[1], character.IsPoisoned() ? 1 : 0);
            }
        }

        //----------------------------------------
        //  キャラクター味方攻撃
        //----------------------------------------
        void Command_CharacterDamageFrom()
        {
	        f_commandRunning= false;

	        Character.Type type= (Character.Type)GetVariableValue(f_data.paramList[0]);
	        int lifepoint= GetVariableValue(f_data.paramList[1]);
            // The optional third parameter is a difficulty level and defaults to 0.
            int dLevel = f_data.paramList.Count > 2 ? GetVariableValue(f_data.paramList[2]) : 0;

	        Character character= GetCharacter(type);
	        if (character != null)
	        {
                // Level 1 doubles the damage only when the hard-difficulty flag is set, so 15
                // becomes 30; with any other level, or without the flag, the amount stays as
                // given.
                if (dLevel == 1 && Work.playData.IsFlagSet((int)Define.Flag.IsDifficalutyHard))
                {
                    lifepoint *= 2;
                }

		        // The damage is applied on the spot with no source object.
		        character.DamageFrom(null, MapObject.DamageMode.OnSite, lifepoint);
            }
        }


        //----------------------------------------
        //  キャラクター当たり判定 有効
        //----------------------------------------
        void Command_CharacterHitEnable()
        {
	        f_commandRunning= false;

	        Character.Type characterType= (Character.Type)GetVariableValue(f_data.paramList[0]);
	        // The hit toggles pass the possibly null character to the shared enable and disable
	        // helpers.
	        EnableHitOfMapObject(GetCharacter(characterType));
        }

        //----------------------------------------
        //  キャラクター当たり判定 無効
        //----------------------------------------
        void Command_CharacterHitDisable()
        {
	        f_commandRunning= false;

	        Character.Type characterType= (Character.Type)GetVariableValue(f_data.paramList[0]);
	        DisableHitOfMapObject(GetCharacter(characterType));
        }

        //----------------------------------------
        //  キャラクター色調セット
        //----------------------------------------
        void Command_CharacterColorSet()
        {
	        f_commandRunning= false;

	        Character.Type characterType= (Character.Type)GetVariableValue(f_data.paramList[0]);
	        // The color values are read by the helper from the parameters after the first.
	        SetColorOfMapObject(GetCharacter(characterType), f_data.paramList);
        }

        //----------------------------------------
        //  キャラクターマスクレベルセット
        //----------------------------------------
        void Command_CharacterMaskLevelSet()
        {
	        f_commandRunning= false;

	        Character.Type characterType= (Character.Type)GetVariableValue(f_data.paramList[0]);
            int level= GetVariableValue(f_data.paramList[1]);

	        Character character= GetCharacter(characterType);
	        if (character != null)
	        {
		        // The level is a percentage turned into a factor, so 50 gives 0.5f and 100 gives
		        // 1.0f.
		        character.SetMaskLevel(level*0.01f);
            }
        }

        //----------------------------------------
        //  キャラクター無敵時間取得
        //----------------------------------------
        void Command_CharacterNoDamageTimeGet()
        {
	        f_commandRunning= false;

	        Character.Type characterType= (Character.Type)GetVariableValue(f_data.paramList[0]);

	        Character character= GetCharacter(characterType);
	        if (character != null)
	        {
		        // Writes the remaining no-damage time into the variable named by parameter 1;
		        // nothing is written if the character is missing.
		        MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[1], character.GetNoDamageTime());
            }
        }




        //############################################################################
        // 敵コマンド
        //############################################################################

        //----------------------------------------
        //  敵作成
        //----------------------------------------
        void Command_EnemyCreate()
        {
            f_commandRunning = false;


            int enemyUniqueID = GetVariableValue(f_data.paramList[0]);
	        // An enemy with this unique ID that already exists is left alone, so running the same
	        // create twice makes only one enemy.
	        if (GetEnemy(enemyUniqueID) == null)
	        {
		        // Both the event info for the unique ID and the enemy info it points to must
		        // exist; if either is missing, no enemy is created and the command still ends.
		        EnemyEventInfo enemyEventInfo= Data.GetEnemyEventInfo(enemyUniqueID);
		        if (enemyEventInfo != null)
		        {
                    EnemyInfo enemyInfo = Data.GetEnemyInfo(enemyEventInfo.enemyID);
                    if (enemyInfo != null)
                    {
                        // The enemy type comes from the enemy info. The placement chip is found
                        // from the unique ID, and the first action, direction and behavior switch
                        // come from the event info.
                        EntryEnemy(enemyInfo.type, enemyUniqueID, SearchChipNoOfEvent(enemyUniqueID), enemyEventInfo.action, enemyEventInfo.direction, enemyEventInfo.behaviorEnabled);
                    }
		        }
	        }
        }

        //----------------------------------------
        //  敵作成待ち
        //----------------------------------------
        void Command_EnemyCreateWait()
        {
            // Works like the character create wait, but over the ENEMY_NUM enemy slots.
            f_loopEnded = true;

            // 全ての敵が終わるまで待つ
            if (f_data.paramList.Count == 0)
            {
                bool wait = false;
                for (int i = 0; i < Define.ENEMY_NUM; i++)
                {
                    // Pausing enemies are left out of the all-enemies wait; the named-enemy branch
                    // below does not check pausing.
                    if (Work.enemies[i] != null && !Work.enemies[i].IsPausing() && Work.enemies[i].IsBusy())
                    {
                        wait = true;
                        break;
                    }
                }
                if (wait == false)
                {
                    f_loopEnded = false;
                    f_commandRunning = false;
                }
            }
            else
            {
                // 指定の敵が終わるまで待つ
                int enemyUniqueID = GetVariableValue(f_data.paramList[0]);
                Enemy enemy = GetEnemy(enemyUniqueID);
                if (enemy == null)
                {
                    f_loopEnded = false;
                    f_commandRunning = false;
                }
                else if (!enemy.IsBusy())
                {
                    f_loopEnded = false;
                    f_commandRunning = false;
                }
            }
        }

        //----------------------------------------
        //  敵削除
        //----------------------------------------
        void Command_EnemyDelete()
        {
            f_commandRunning = false;


            // Every slot whose enemy has the requested unique ID is cleared, not just the first
            // match.
            int enemyUniqueID = GetVariableValue(f_data.paramList[0]);
            for (int i = 0; i < Define.ENEMY_NUM; i++)
            {
                if (Work.enemies[i] != null && Work.enemies[i].GetUniqueID() == enemyUniqueID)
                {
                    // Same order as character deletion: off the stage list first, then Exit, then
                    // the slot is cleared for reuse.
                    Work.stage.RemoveMapObjectFromList(Work.enemies[i]);

                    Work.enemies[i].Exit();

                    Work.enemies[i] = null;
                }
            }
        }



        //----------------------------------------
        //  敵を指定して位置セット
        //----------------------------------------
        void Command_EnemyPositionSet()
        {
            f_commandRunning = false;

            int enemyUniqueID = GetVariableValue(f_data.paramList[0]);
            // The enemy commands mirror the character ones, but the target is looked up by the
            // resolved unique ID from parameter 0 instead of by type.
            SetPositionOfMapObject(GetEnemy(enemyUniqueID), f_data.paramList);
        }

        //----------------------------------------
        //  敵を指定して位置取得
        //----------------------------------------
        void Command_EnemyPositionGet()
        {
            f_commandRunning = false;

            int enemyUniqueID = GetVariableValue(f_data.paramList[0]);
            GetPositionOfMapObject(GetEnemy(enemyUniqueID), f_data.paramList);
        }

        //----------------------------------------
        //  敵を指定してオフセットセット
        //----------------------------------------
        void Command_EnemyPositionOffsetSet()
        {
            f_commandRunning = false;

            int enemyUniqueID = GetVariableValue(f_data.paramList[0]);
            SetPositionOffsetOfMapObject(GetEnemy(enemyUniqueID), f_data.paramList);
        }

        //----------------------------------------
        //  敵を指定してオフセット取得
        //----------------------------------------
        void Command_EnemyPositionOffsetGet()
        {
            f_commandRunning = false;

            int enemyUniqueID = GetVariableValue(f_data.paramList[0]);
            GetPositionOffsetOfMapObject(GetEnemy(enemyUniqueID), f_data.paramList);
        }

        //----------------------------------------
        //  敵を指定して生位置セット
        //----------------------------------------
        void Command_EnemyPositionRawSet()
        {
            f_commandRunning = false;

            int enemyUniqueID = GetVariableValue(f_data.paramList[0]);
            SetPositionRawOfMapObject(GetEnemy(enemyUniqueID), f_data.paramList);
        }

        //----------------------------------------
        //  敵を指定して生位置取得
        //----------------------------------------
        void Command_EnemyPositionRawGet()
        {
            f_commandRunning = false;

            int enemyUniqueID = GetVariableValue(f_data.paramList[0]);
            GetPositionRawOfMapObject(GetEnemy(enemyUniqueID), f_data.paramList);
        }

        //----------------------------------------
        //  敵を指定して位置移動
        //----------------------------------------
        void Command_EnemyPositionMove()
        {
            f_commandRunning = false;

            int enemyUniqueID = GetVariableValue(f_data.paramList[0]);
            MovePositionOfMapObject(GetEnemy(enemyUniqueID), f_data.paramList);
        }

        //----------------------------------------
        //  敵を指定して方向移動
        //  キャラクターが設置されているか進路上に壁オブジェクトがあるかをチェックする
        //----------------------------------------
        void Command_EnemyPositionMoveByDirection()
        {
            f_commandRunning = false;

            int enemyUniqueID = GetVariableValue(f_data.paramList[0]);
            // As with characters, the stage's map-object list is passed as the set of objects the
            // move is checked against.
            MovePositionOfMapObjectByDirection(GetEnemy(enemyUniqueID), f_data.paramList, Work.stage.GetMapObjectList());
        }

        //----------------------------------------
        //  敵を指定して背面移動
        //----------------------------------------
        void Command_EnemyPositionMoveToBack()
        {
            f_commandRunning = false;

            int enemyUniqueID = GetVariableValue(f_data.paramList[0]);
            MovePositionOfMapObjectToBack(GetEnemy(enemyUniqueID), f_data.paramList);
        }

        //----------------------------------------
        //  敵の位置移動終了待ち
        //----------------------------------------
        void Command_EnemyPositionMoveWait()
        {
            // 引数なしの場合は誰でも待つ
            if (!f_skipped)
            {
                // While not skipping, the wait stays in effect until the enemy movement check
                // below passes.
                f_loopEnded = true;

                if (f_data.paramList.Count == 0)
                {
                    bool wait = false;
                    for (int i = 0; i < Define.ENEMY_NUM; i++)
                    {
                        // With no parameter, any moving enemy holds the wait; paused enemies are
                        // not left out.
                        if (Work.enemies[i] != null && Work.enemies[i].IsPositionMoving())
                        {
                            wait = true;
                            break;
                        }
                    }

                    if (wait == false)
                    {
                        f_loopEnded = false;
                        f_commandRunning = false;
                    }
                }
                else
                {
                    // 指定の敵の移動が終わるまで待つ
                    int enemyUniqueID = GetVariableValue(f_data.paramList[0]);
                    Enemy enemy = GetEnemy(enemyUniqueID);
                    // A missing enemy and an enemy that has stopped both end the wait.
                    if (enemy == null)
                    {
                        f_loopEnded = false;
                        f_commandRunning = false;
                    }
                    else if (!enemy.IsPositionMoving())
                    {
                        f_loopEnded = false;
                        f_commandRunning = false;
                    }
                }
            }
            else
            {
                f_loopEnded = false;
                f_commandRunning = false;
                // While skipping, the wait ends at once through EndMovePositionOfEnemy, which
                // works on the character lists.
                EndMovePositionOfEnemy(f_data);
            }
        }

        //----------------------------------------
        //  敵の位置が移動中かチェック
        //----------------------------------------
        void Command_EnemyPositionMovingCheck()
        {
            f_commandRunning = false;

            int enemyUniqueID = GetVariableValue(f_data.paramList[0]);
            // The enemy, which may be null, and the full parameter list go to the same
            // moving-check helper the character version uses.
            CheckPositionMovingOfMapObject(GetEnemy(enemyUniqueID), f_data.paramList);
        }

        //----------------------------------------
        //  敵を指定して位置移動キャンセル
        //----------------------------------------
        void Command_EnemyPositionMoveCancel()
        {
            f_commandRunning = false;

            int enemyUniqueID = GetVariableValue(f_data.paramList[0]);
            // Passes the enemy, which may be null, straight to the shared cancel helper.
            CancelMovePositionOfMapbject(GetEnemy(enemyUniqueID));
        }

        //----------------------------------------
        //  敵表示
        //----------------------------------------
        void Command_EnemyShow()
        {
            f_commandRunning = false;

            int enemyUniqueID = GetVariableValue(f_data.paramList[0]);
            // Show, hide and shadow for enemies use the same helpers as for characters, with the
            // enemy looked up by unique ID.
            ShowMapObject(GetEnemy(enemyUniqueID));
        }

        //----------------------------------------
        //  敵非表示
        //----------------------------------------
        void Command_EnemyHide()
        {
            f_commandRunning = false;

            int enemyUniqueID = GetVariableValue(f_data.paramList[0]);
            HideMapObject(GetEnemy(enemyUniqueID));
        }

        //----------------------------------------
        //  敵影表示
        //----------------------------------------
        void Command_EnemyShadowShow()
        {
            f_commandRunning = false;

            int enemyUniqueID = GetVariableValue(f_data.paramList[0]);
            ShowMapObjectShadow(GetEnemy(enemyUniqueID));
        }
    }
}
