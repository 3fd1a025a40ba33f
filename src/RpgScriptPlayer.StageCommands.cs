/*
 * Runs the script commands that act on map objects, the stage and small minigame tasks, reading
 * each argument through GetVariableValue and writing results back with
 * MathCommand(COMMAND_PARAM_SET, ...). Movement commands either start an animated move or, when
 * f_skipped is set, place the object at once; a skipped move of Work.player then copies its chip
 * number and facing into Work.playData and repositions the party. The minigame commands keep one
 * task per kind in f_mgPartsFit, f_mgNumericInput and f_mgAlphabeticInput: Open creates it, the
 * middle commands drive or poll it, and Close exits it and clears the field. Stage commands build
 * Work.stage, wait for LoadMap, and tear it down; the entry commands scan the stage's event list
 * to spawn characters, enemies, items and gimmicks, so they need a loaded stage first. Commands
 * that finish in one call clear f_commandRunning at once, while waiting commands set f_loopEnded
 * and clear it, together with f_commandRunning, only when their condition holds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Evlelia
{
	public partial class RpgScriptPlayer : Task
	{
		//--------------------------------------------------------------
		// キャラクターまたは敵の移動(現在位置座標からの移動)
		//--------------------------------------------------------------
		private void MovePositionOfMapObject(MapObject mapObject, List<int> paramList)
		{
			// A null target makes the command do nothing; paramList[0] is not read here, so the
			// target coordinates start at index 1.
			if(mapObject != null){
				// x and y are the goal for route search, or, when skipping, the chip coordinates
				// passed straight to SetPositionOfMapChip.
				int x  = this.GetVariableValue(paramList[1]);
				int y  = this.GetVariableValue(paramList[2]);
				// ignoreBlockers == 1 routes ignoring blockers: both object lists are null and the last flag
				// is true. Otherwise the stage's current object list is passed for both. ignoreBlockers
				// defaults to 0 when omitted.
				int ignoreBlockers = ((paramList.Count > 3) ? this.GetVariableValue(paramList[3]) : 0);	// ブロック(敵)無視
				// directionChangeable defaults to 1 when the fifth param is absent; only the value 1 turns the flag
				// on.
				int directionChangeable = ((paramList.Count > 4) ? this.GetVariableValue(paramList[4]) : 1);

				if(mapObject != null){
					// f_skipped picks the branch: an animated route-search move, or an instant
					// jump to the target with no route search, so blockers are not consulted at
					// all.
					if(!f_skipped){
						if(ignoreBlockers == 1)	mapObject.MovePositionByRouteSearch(x, y, directionChangeable == 1, null, null, true);
						else		mapObject.MovePositionByRouteSearch(x, y, directionChangeable == 1, Work.stage.GetMapObjectList(), Work.stage.GetMapObjectList(), false);
					}else{
						// After an instant jump, only the player needs more work:
						// UpdatePartyMemberPositionWhenSkip records the player's chip number and
						// facing in play data and moves the party members to match the new spot.
						mapObject.SetPositionOfMapChip(x, y);

						// スキップ終了
						// プレイヤーの移動ならば
						if(Work.player == mapObject){
							// パーティメンバーの位置を更新する
							UpdatePartyMemberPositionWhenSkip();
						}
					}
				}
			}
		}


		//--------------------------------------------------------------
		// キャラクターまたは敵の移動(指定方向)
		//--------------------------------------------------------------
		private void MovePositionOfMapObjectByDirection(MapObject mapObject, List<int> paramList, List<MapObject> excludeMapObjectListAtMove)
		{
			// Parameters after the target are (direction, steps) pairs: odd indices 1, 3 ... 11
			// hold directions and even indices 2, 4 ... 12 hold step counts, so at most six pairs
			// are read.
			if(mapObject != null){
				//	移動方向＆歩数セットのパラメータの数（移動セットのスクリプト変数の値を足していく）
				int total = 0;
				// The first pass only sums step counts so the direction array can be sized
				// exactly; a pair counts only when its step index exists, e.g. params [obj, Up, 2,
				// Left, 3] give total 5.
				for(int i=0; i<6; i++){
					int index = 2 + (i * 2);
					if(paramList.Count > index){
						total += this.GetVariableValue(paramList[index]);
					}
				}
				
				// 移動方向＆歩数セットのスクリプト変数の値を配列に入れていく
				Direction[] directions = new Direction[total];
				// The second pass expands each pair into repeated entries in order; for the
				// example above directions becomes [Up, Up, Left, Left, Left], and a pair with 0
				// steps adds nothing.
				int count = 0;
				for(int i=0; i<6; i++){
					int index = 2 + (i * 2);	// 偶数が歩数
					if(paramList.Count > index){
						// The direction is the odd index just before the step count and is cast
						// straight from the variable value to Direction.
						Direction dir  = (Direction)this.GetVariableValue(paramList[index-1]);
						int       step = this.GetVariableValue(paramList[index]);
						for(int j=0; j<step; j++){
							directions[count++] = dir;
						}
					}
				}

				// The animated path uses the exclusion list supplied by the caller instead of the
				// stage's object list used by the other movement commands.
				if(!f_skipped){
					mapObject.MovePositionByDirection(directions, true, excludeMapObjectListAtMove);
				}else{
					// When skipping, each step is applied instantly and the object turns to face
					// it, so it ends facing the direction of the last step.
					int total2 = directions.Length;

					for(int i=0; i<total2; i++){
						mapObject.SetPositionByDirection(directions[i]);
						mapObject.SetDirection(directions[i]);
					}

					// スキップ終了
					// プレイヤーならば
					if(Work.player == mapObject){
						// パーティメンバーの位置を更新する
						UpdatePartyMemberPositionWhenSkip();
					}
				}
			}
		}

		//--------------------------------------------------------------
		// キャラクターまたは敵の移動(正面側から後方へ移動)
		//--------------------------------------------------------------
		private void MovePositionOfMapObjectToBack(MapObject mapObject, List<int> paramList)
		{
			if(mapObject != null){
				// dir is the direction of travel; the object is turned to face the opposite way
				// below so that it moves backwards.
				Direction dir  = (Direction)this.GetVariableValue(paramList[1]);
				int       step = this.GetVariableValue(paramList[2]);

				// Every step uses the same direction; e.g. dir Up with step 3 gives [Up, Up, Up].
				Direction[] directions = new Direction[step];

				for(int j=0; j<step; j++){
					directions[j] = dir;
				}

				// frontDir stays Neutral for any dir other than the four cardinal values, since
				// the switch has no default case.
				Direction frontDir = Direction.Neutral;

				switch(dir){
					case Direction.Up:		frontDir = Direction.Down;	break;
					case Direction.Down:	frontDir = Direction.Up;	break;
					case Direction.Left:	frontDir = Direction.Right;	break;
					case Direction.Right:	frontDir = Direction.Left;	break;
				}
				// Facing is set before moving in both branches, e.g. travelling Up leaves the
				// object facing Down.
				mapObject.SetDirection(frontDir);

				// The animated move passes false as its second argument, where the other movement
				// commands pass true, and the stage's object list as the exclusion list.
				if(!f_skipped){
					mapObject.MovePositionByDirection(directions, false, Work.stage.GetMapObjectList());
				}else{
					// Unlike the other skip paths, this loop does not call SetDirection, so the
					// reversed facing set above is kept after the jump.
					int total2 = directions.Length;

					for(int i=0; i<total2; i++){
						mapObject.SetPositionByDirection(directions[i]);
					}

					// スキップ終了
					// プレイヤーならば
					if(Work.player == mapObject){
						// パーティメンバーの位置を更新する
						UpdatePartyMemberPositionWhenSkip();
					}
				}
			}
		}

		//--------------------------------------------------------------
		// キャラクターまたは敵の移動(移動中の位置座標の前の座標に戻る)
		//--------------------------------------------------------------
		private void MoveMapObjectPositionToReturn(MapObject mapObject, List<int> paramList)
		{
			if(mapObject != null){
				// step defaults to 1 when only the target parameter is given.
				int step = ((paramList.Count > 1) ? this.GetVariableValue(paramList[1]) : 1);

				// The move goes opposite to the current facing; e.g. facing Left with step 2 moves
				// Right twice, and a non-cardinal facing such as Neutral is passed through
				// unchanged.
				Direction dir = mapObject.GetDirection();

				switch(dir){
					case Direction.Up:		dir = Direction.Down;	break;
					case Direction.Down:	dir = Direction.Up;		break;
					case Direction.Left:	dir = Direction.Right;	break;
					case Direction.Right:	dir = Direction.Left;	break;
				}

				Direction[] directions = new Direction[step];

				for(int j=0; j<step; j++){
					directions[j] = dir;
				}

				// The animated path passes true and the stage's object list, the same as the
				// direction-list command with its exclusion list.
				if(!f_skipped){
					mapObject.MovePositionByDirection(directions, true, Work.stage.GetMapObjectList());
				}else{
					// The skip path turns the object toward its travel direction, so after a
					// skipped return it faces the reversed direction rather than its original one.
					int total2 = directions.Length;

					for(int i=0; i<total2; i++){
						mapObject.SetPositionByDirection(directions[i]);
						mapObject.SetDirection(directions[i]);
					}

					// スキップ終了
					// プレイヤーならば
					if(Work.player == mapObject){
						// パーティメンバーの位置を更新する
						UpdatePartyMemberPositionWhenSkip();
					}
				}
			}
		}

		//--------------------------------------------------------------
		// パーティメンバーの位置を更新する(スキップ用)
		//--------------------------------------------------------------
		private void UpdatePartyMemberPositionWhenSkip()
		{
			// プレイヤーのマップチップ番号を求める
			Work.playData.currentMapChipNo = Work.player.GetMapChipNoOnPosition(Direction.Neutral);
			
			// プレイヤーの向きを記録する
			Work.playData.playerDirection = Work.player.GetDirection();
			
			// パーティメンバーの位置を更新する
			Work.game.UpdatePartyMemberPosition();
		}
		
		//--------------------------------------------------------------
		//Ｒ．Ｐ．Ｇ．マップオブジェクトの移動中止
		//--------------------------------------------------------------
		private void CancelMovePositionOfMapbject(MapObject mapObject)
		{
			// Like the other single-object wrappers below, a null target is simply ignored and
			// nothing else is touched.
			if(mapObject != null){
				mapObject.CancelMovePosition();
			}
		}

		//--------------------------------------------------------------
		//Ｒ．Ｐ．Ｇ．マップオブジェクトの移動終了
		//--------------------------------------------------------------
		private void EndMovePositionOfMapbject(MapObject mapObject)
		{
			if(mapObject != null){
				mapObject.EndMovePosition();
			}
		}

		//--------------------------------------------------------------
		// Ｒ．Ｐ．Ｇ．マップオブジェクトを表示する
		//--------------------------------------------------------------
		private void ShowMapObject(MapObject mapObject)
		{
			if(mapObject != null){
				mapObject.Show();
			}
		}
		
		//--------------------------------------------------------------
		// Ｒ．Ｐ．Ｇ．マップオブジェクトを消す
		//--------------------------------------------------------------
		private void HideMapObject(MapObject mapObject)
		{
			if(mapObject != null){
				mapObject.Hide();
			}
		}
		
		//--------------------------------------------------------------
		// Ｒ．Ｐ．Ｇ．マップオブジェクトの影部分を表示させる
		//--------------------------------------------------------------
		private void ShowMapObjectShadow(MapObject mapObject)
		{
			if(mapObject != null){
				// Passing Parts.Shadow limits Show to the shadow part, while the plain Show() in
				// ShowMapObject takes no part argument.
				mapObject.Show(MapObject.Parts.Shadow);
			}
		}

		//--------------------------------------------------------------
		// Ｒ．Ｐ．Ｇ．マップオブジェクトの影部分を隠す
		//--------------------------------------------------------------
		private void HideMapObjectShadow(MapObject mapObject)
		{
			if(mapObject != null){
				mapObject.Hide(MapObject.Parts.Shadow);
			}
		}
		
		//--------------------------------------------------------------
		// Ｒ．Ｐ．Ｇ．マップオブジェクトの向きを設定する
		//--------------------------------------------------------------
		private void SetMapObjectDirection(MapObject mapObject, List<int> paramList)
		{
			if(mapObject != null){
				// The direction comes from f_data.paramList, the current command's parameters, not
				// from the paramList argument, and is cast to Direction without a range check.
				Direction direction = (Direction)this.GetVariableValue(f_data.paramList[1]);
				mapObject.SetDirection(direction);
			}
		}
		
		//--------------------------------------------------------------
		// Ｒ．Ｐ．Ｇ．マップオブジェクトの向きを取得する
		//--------------------------------------------------------------
		private void GetMapObjectDirection(MapObject mapObject, List<int> paramList)
		{
			if(mapObject != null){
				// The facing's integer value is written into the script variable named by
				// parameter 1.
				this.MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[1], (int)mapObject.GetDirection());
			}
		}

		//--------------------------------------------------------------
		// キャラ配置情報からマップオブジェクトの初期配置先のマップチップ番号を求める
		//--------------------------------------------------------------
		private int SearchChipNoOfEvent(int eventID)
		{
			// The stage's event list is scanned in order and the first event whose ID matches
			// wins, so later duplicates are never returned; -1 means there is no stage or no such
			// event.
			if(Work.stage != null){
				MapData.Event[] events = Work.stage.GetEvent();
				int total = events.Length;
				for(int i=0; i<total; i++){
					if(events[i].ID == eventID){
						return events[i].chipNo;
					}
				}
			}
			return (-1);
		}
		
		//--------------------------------------------------------------
		// マップオブジェクト位置移動中か確認する
		//--------------------------------------------------------------
		private void CheckPositionMovingOfMapObject(MapObject mapObject, List<int> paramList)
		{
			if(mapObject != null){
				// The script variable named by parameter 1 receives 1 while the object is moving
				// and 0 otherwise.
				this.MathCommand(RpgScript.COMMAND_PARAM_SET, paramList[1], mapObject.IsPositionMoving()? 1 : 0);
			}
		}

		//--------------------------------------------------------------
		// ライフポイントを設定する
		//--------------------------------------------------------------
		private void SetLifePointOfMapObject(MapObject mapObject, List<int> paramList)
		{
			if(mapObject != null){
				// The setter reads its value from f_data.paramList[1], while the matching getter
				// below writes through the paramList argument.
				mapObject.SetLifePoint(this.GetVariableValue(f_data.paramList[1]));
			}
		}
		
		//--------------------------------------------------------------
		// ライフポイントを取得する
		//--------------------------------------------------------------
		private void GetLifePointOfMapObject(MapObject mapObject, List<int> paramList)
		{
			if(mapObject != null){
				// The current life point value is copied into the script variable named by
				// parameter 1.
				this.MathCommand(RpgScript.COMMAND_PARAM_SET, paramList[1], mapObject.GetLifePoint());
			}
		}
		
		//--------------------------------------------------------------
		// 最大ライフポイントを設定する
		//--------------------------------------------------------------
		private void SetLifePointMaxOfMapObject(MapObject mapObject, List<int> paramList)
		{
			if(mapObject != null){
				// As with SetLifePointOfMapObject, the value is read from f_data.paramList[1].
				mapObject.SetLifePointMax(this.GetVariableValue(f_data.paramList[1]));
			}
		}

		//--------------------------------------------------------------
		// 最大ライフポイントを取得する
		//--------------------------------------------------------------
		private void GetLifePointMaxOfMapObject(MapObject mapObject, List<int> paramList)
		{
			if(mapObject != null){
				this.MathCommand(RpgScript.COMMAND_PARAM_SET, paramList[1], mapObject.GetLifePointMax());
			}
		}
		
		//--------------------------------------------------------------
		// 接触判定を有効にする
		//--------------------------------------------------------------
		private void EnableHitOfMapObject(MapObject mapObject)
		{
			if(mapObject != null){
				mapObject.EnableHit();
			}
		}

		//--------------------------------------------------------------
		// 接触判定を無効にする
		//--------------------------------------------------------------
		private void DisableHitOfMapObject(MapObject mapObject)
		{
			if(mapObject != null){
				mapObject.DisableHit();
			}
		}
		
		//--------------------------------------------------------------
		// 存在判定を有効にする
		//--------------------------------------------------------------
		private void EnableExistsOfMapObject(MapObject mapObject)
		{
			if(mapObject != null){
				mapObject.EnableExists();
			}
		}
		
		//--------------------------------------------------------------
		// 存在判定を無効にする
		//--------------------------------------------------------------
		private void DisableExistsOfMapObject(MapObject mapObject)
		{
			if(mapObject != null){
				mapObject.DisableExists();
			}
		}

		//--------------------------------------------------------------
		// マップオブジェクトの色を設定する
		//--------------------------------------------------------------
		private void SetColorOfMapObject(MapObject mapObject, List<int> paramList)
		{
			if(mapObject != null){
				// The script's colour number is turned into a Color by ColorNoToColor, and only
				// the Body part is tinted.
				Color color = this.ColorNoToColor(this.GetVariableValue(f_data.paramList[1]));

				mapObject.SetColor(color, MapObject.Parts.Body);
			}
		}

		//--------------------------------------------------------------
		// パーツあてはめミニゲーム
		//--------------------------------------------------------------
		private void Command_MgPartsFitOpen()
		{
			// Open spans several calls: with f_commandTime at 0 it creates and opens the task, and
			// on later calls it waits until IsOpened; f_loopEnded stays true until then.
			f_loopEnded = true;

			if(f_commandTime == 0)
			{
				// Any earlier parts-fit task is exited first, so only one instance is ever held in
				// f_mgPartsFit.
				if(f_mgPartsFit != null){
					f_mgPartsFit.Exit();
					f_mgPartsFit = null;
				}

				f_mgPartsFit = this.AddTask(typeof(MgPartsFit)) as MgPartsFit;

				// A missing parameter becomes -1, and all four values are still passed to
				// SetParts; e.g. with two parameters, SetParts receives the two given types and
				// then -1 twice.
				int param0 = (f_data.paramList.Count > 0) ? this.GetVariableValue(f_data.paramList[0]) : (-1);
				int param1 = (f_data.paramList.Count > 1) ? this.GetVariableValue(f_data.paramList[1]) : (-1);
				int param2 = (f_data.paramList.Count > 2) ? this.GetVariableValue(f_data.paramList[2]) : (-1);
				int param3 = (f_data.paramList.Count > 3) ? this.GetVariableValue(f_data.paramList[3]) : (-1);

				f_mgPartsFit.SetParts((MgPartsFit.PartsType)param0);
				f_mgPartsFit.SetParts((MgPartsFit.PartsType)param1);
				f_mgPartsFit.SetParts((MgPartsFit.PartsType)param2);
				f_mgPartsFit.SetParts((MgPartsFit.PartsType)param3);

				f_mgPartsFit.Open();
			}
			else
			{
				// The command ends only once the minigame reports it is open; f_loopEnded is
				// cleared again at the same moment.
				if(f_mgPartsFit.IsOpened()){
					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
		}
		
		//--------------------------------------------------------------
		// パーツあてはめミニゲーム
		//--------------------------------------------------------------
		private void Command_MgPartsFitClose()
		{
			// With no open minigame the close command finishes at once instead of waiting.
			if(f_mgPartsFit == null){
				f_commandRunning = false;
				return;
			}

			f_loopEnded = true;

			if(f_commandTime == 0)
			{
				// Close is started on the first call only; later calls poll IsClosed.
				f_mgPartsFit.Close();
			}
			else
			{
				if(f_mgPartsFit.IsClosed()){
					// The task is exited and the field cleared after it has closed, so a later
					// Open starts a fresh instance and the other parts-fit commands become no-ops.
					f_mgPartsFit.Exit();
					f_mgPartsFit = null;

					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
		}

		//--------------------------------------------------------------
		// パーツあてはめミニゲーム
		//--------------------------------------------------------------
		private void Command_MgPartsFitPartsSet()
		{
			// Set, reset and fit each finish in the same call, and do nothing when no parts-fit
			// minigame is open.
			f_commandRunning = false;

			if(f_mgPartsFit != null){
				MgPartsFit.PartsType param0 = (MgPartsFit.PartsType)this.GetVariableValue(f_data.paramList[0]);

				f_mgPartsFit.SetParts(param0);
			}
		}

		//--------------------------------------------------------------
		// パーツあてはめミニゲーム
		//--------------------------------------------------------------
		private void Command_MgPartsFitPartsReset()
		{
			f_commandRunning = false;
			
			if(f_mgPartsFit != null){
				MgPartsFit.PartsType param0 = (MgPartsFit.PartsType)this.GetVariableValue(f_data.paramList[0]);

				f_mgPartsFit.ResetParts(param0);
			}
		}

		//--------------------------------------------------------------
		// パーツあてはめミニゲーム
		//--------------------------------------------------------------
		private void Command_MgPartsFitPartsFit()
		{
			f_commandRunning = false;

			if(f_mgPartsFit != null){
				MgPartsFit.PartsType param0 = (MgPartsFit.PartsType)this.GetVariableValue(f_data.paramList[0]);

				f_mgPartsFit.FitParts(param0);
			}
		}

		//--------------------------------------------------------------
		// パーツあてはめミニゲーム
		//--------------------------------------------------------------
		private void Command_MgPartsFitPartsFitWait()
		{
			// Without a minigame the wait ends at once; otherwise it blocks on every call until
			// IsPartsFit reports true, with no time limit.
			if(f_mgPartsFit == null){
				f_commandRunning = false;
				return;
			}

			f_loopEnded = true;

			if(f_mgPartsFit.IsPartsFit()){
				f_loopEnded = false;
				f_commandRunning = false;
			}
		}
		
		//--------------------------------------------------------------
		// 数値入力
		//--------------------------------------------------------------
		private void Command_MgNumericInputOpen()
		{
			f_loopEnded = true;

			if(f_commandTime == 0)
			{
				if(f_mgNumericInput != null){
					f_mgNumericInput.Exit();
					f_mgNumericInput = null;
				}

				f_mgNumericInput = this.AddTask(typeof(MgNumericInput)) as MgNumericInput;

				// Each parameter of the open command is evaluated and passed to SetNumber in
				// order; an empty list opens the input with no numbers set.
				for(int i=0; i<f_data.paramList.Count; i++){
					int param0 = this.GetVariableValue(f_data.paramList[i]);

					f_mgNumericInput.SetNumber(param0);
				}
				
				f_mgNumericInput.Open();
			}
			else
			{
				// As with the parts-fit open, the command completes only after IsOpened reports
				// true.
				if(f_mgNumericInput.IsOpened()){
					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
		}
		
		//--------------------------------------------------------------
		// 数値入力
		//--------------------------------------------------------------
		private void Command_MgNumericInputClose()
		{
			// Closing follows the same sequence as the parts-fit close: Close, wait for IsClosed,
			// then Exit and clear the field.
			if(f_mgNumericInput == null){
				f_commandRunning = false;
				return;
			}

			f_loopEnded = true;

			if(f_commandTime == 0)
			{
				f_mgNumericInput.Close();
			}
			else
			{
				if(f_mgNumericInput.IsClosed()){
					f_mgNumericInput.Exit();
					f_mgNumericInput = null;

					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
		}

		//--------------------------------------------------------------
		// 数値入力
		//--------------------------------------------------------------
		private void Command_MgNumericInputWait()
		{
			if(f_mgNumericInput != null){
				f_loopEnded = true;

				// The wait polls until the result is no longer None, then stores the result's
				// integer value in the variable named by parameter 0.
				if(f_mgNumericInput.GetResult() != MgBase.Result.None){

					this.MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], (int)f_mgNumericInput.GetResult());

					f_loopEnded = false;
					f_commandRunning = false;
				}
			}else{
				// Without a numeric input task the wait ends at once and leaves the variable
				// untouched.
				f_commandRunning = false;
			}
		}
		
		//--------------------------------------------------------------
		// 数値入力
		//--------------------------------------------------------------
		private void Command_MgNumericInputNumberSet()
		{
			// These number commands finish in one call and are skipped when no numeric input task
			// exists.
			f_commandRunning = false;

			if(f_mgNumericInput != null){
				int param0 = this.GetVariableValue(f_data.paramList[0]);
				f_mgNumericInput.SetNumber(param0);
			}
		}
		
		//--------------------------------------------------------------
		// 数値入力
		//--------------------------------------------------------------
		private void Command_MgNumericInputNumberReset()
		{
			f_commandRunning = false;

			if(f_mgNumericInput != null){
				int param0 = this.GetVariableValue(f_data.paramList[0]);
				f_mgNumericInput.ResetNumber(param0);
			}
		}
		
		//--------------------------------------------------------------
		// 英数入力
		//--------------------------------------------------------------
		private void Command_MgAlphabeticInputOpen()
		{
			f_loopEnded = true;

			// Unlike the numeric input, the alphabetic input is opened without any parameters.
			if(f_commandTime == 0)
			{
				if(f_mgAlphabeticInput != null){
					f_mgAlphabeticInput.Exit();
					f_mgAlphabeticInput = null;
				}
				
				f_mgAlphabeticInput = this.AddTask(typeof(MgAlphabeticInput)) as MgAlphabeticInput;

				f_mgAlphabeticInput.Open();
			}
			else
			{
				if(f_mgAlphabeticInput.IsOpened()){
					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
		}
		
		//--------------------------------------------------------------
		// 英数入力
		//--------------------------------------------------------------
		private void Command_MgAlphabeticInputClose()
		{
			// Same close sequence as the other minigames: Close, wait for IsClosed, then Exit and
			// clear the field.
			if(f_mgAlphabeticInput == null){
				f_commandRunning = false;
				return;
			}

			f_loopEnded = true;

			if(f_commandTime == 0){
				f_mgAlphabeticInput.Close();
			}
			else{
				if(f_mgAlphabeticInput.IsClosed()){
					f_mgAlphabeticInput.Exit();
					f_mgAlphabeticInput = null;

					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
		}

		//--------------------------------------------------------------
		// 英数入力
		//--------------------------------------------------------------
		private void Command_MgAlphabeticInputWait()
		{
			if(f_mgAlphabeticInput != null){
				f_loopEnded = true;

				// Completion is detected through GetResult, but the value stored in the variable
				// named by parameter 0 is GetUnlock's integer value.
				if(f_mgAlphabeticInput.GetResult() != MgBase.Result.None){

					this.MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], (int)f_mgAlphabeticInput.GetUnlock());

					f_loopEnded = false;
					f_commandRunning = false;
				}
			}else{
				f_commandRunning = false;
			}
		}
		
		//--------------------------------------------------------------
		// ステージの作成
		//--------------------------------------------------------------
		private void Command_StageCreate()
		{
			// The command finishes at once; Command_StageCreateWait is the step that waits for the
			// map load.
			f_commandRunning = false;

			int mapID = this.GetVariableValue(f_data.paramList[0]);

			// An existing stage is reused, and only a newly created stage gets EnableEventMark and
			// its starting position.
			if(Work.stage == null){

				Work.stage = this.AddTask(typeof(Stage)) as Stage;
				Work.stage.EnableEventMark();
				Work.stage.SetPosition((float)(-128), (float)(190), Define.Z_STAGE);

			}

			// currentMapID is recorded before loading; Command_StageDelete later copies it into
			// lastMapID.
			Work.playData.currentMapID = mapID;
			Work.stage.LoadMap(mapID);
		}
		
		//--------------------------------------------------------------
		// ステージの作成待ち
		//--------------------------------------------------------------
		private void Command_StageCreateWait()
		{
			// Work.stage is used without a null check, so this wait must follow
			// Command_StageCreate.
			f_loopEnded = true;

			// The command blocks until IsMapLoading turns false.
			if(!Work.stage.IsMapLoading()){
				f_loopEnded = false;
				f_commandRunning = false;
			}
		}
		
		//--------------------------------------------------------------
		// ステージの削除
		//--------------------------------------------------------------
		private void Command_StageDelete()
		{
			f_commandRunning = false;

			if(Work.stage != null){

				// Character and enemy parameters are saved before the objects are destroyed, so
				// EntryCharacter and MakeEnemy can read them back when the next map is entered.
				Work.playData.SaveCharacterParam();
				Work.playData.SaveEnemyParam();

				// キャラクター全削除
				this.DeleteCharacterAll();

				// 敵全削除
				this.DeleteEnemyAll();
				
				// アイテム全削除
				this.DeleteItemAll();
				
				// ギミック全削除
				this.DeleteGimmickAll();
				
				// ステージを削除する
				Work.stage.Exit();
				// The Delete helpers above call Work.stage.RemoveMapObjectFromList, so they must
				// run before the stage is exited and this field is cleared.
				Work.stage = null;
				
				// マップオブジェクト経路探索除外リストを空にする
				Work.excludeMapObjectListAtRS.Clear();

				// 移動するマップオブジェクト除外リストを空にする
				Work.excludeMapObjectListAtMove.Clear();

				// 直前のマップのＩＤを記録する
				Work.playData.lastMapID = Work.playData.currentMapID;
			}
		}

		//--------------------------------------------------------------
		// キャラクター全削除
		//--------------------------------------------------------------
		private void DeleteCharacterAll()
		{
			// Each filled slot is removed from the stage's object list, exited and cleared; empty
			// slots are skipped, and Work.stage must still be set when this runs.
			for(int i=0; i<Define.CHARACTER_NUM; i++){
				if(Work.characters[i] != null){
					Work.stage.RemoveMapObjectFromList(Work.characters[i]);
					Work.characters[i].Exit();
					Work.characters[i] = null;
				}
			}
		}

		//--------------------------------------------------------------
		// 敵全削除
		//--------------------------------------------------------------
		private void DeleteEnemyAll()
		{
			// Enemy slots are cleared in the same way, up to Define.ENEMY_NUM.
			for(int i=0; i<Define.ENEMY_NUM; i++){
				if(Work.enemies[i] != null){
					Work.stage.RemoveMapObjectFromList(Work.enemies[i]);
					Work.enemies[i].Exit();
					Work.enemies[i] = null;
				}
			}
		}
		
		//--------------------------------------------------------------
		// アイテム全削除
		//--------------------------------------------------------------
		private void DeleteItemAll()
		{
			// Item slots are cleared in the same way, up to Define.ITEM_NUM.
			for(int i=0; i<Define.ITEM_NUM; i++){
				if(Work.items[i] != null){
					Work.stage.RemoveMapObjectFromList(Work.items[i]);
					Work.items[i].Exit();
					Work.items[i] = null;
				}
			}
		}
		
		//--------------------------------------------------------------
		// ギミック全削除
		//--------------------------------------------------------------
		private void DeleteGimmickAll()
		{
			// Gimmick slots are cleared in the same way, up to Define.GIMMICK_NUM.
			for(int i=0; i<Define.GIMMICK_NUM; i++){
				if(Work.gimmicks[i] != null){
					Work.stage.RemoveMapObjectFromList(Work.gimmicks[i]);
					Work.gimmicks[i].Exit();
					Work.gimmicks[i] = null;
				}
			}
		}

		//--------------------------------------------------------------
		// ステージの設定
		//--------------------------------------------------------------
		private void Command_StagePositionSet()
		{
			f_commandRunning = false;

			if(Work.stage != null){
				int x = this.GetVariableValue(f_data.paramList[0]);
				int y = this.GetVariableValue(f_data.paramList[1]);
				// z defaults to 3900 when only x and y are given; all three are integer script
				// values converted to float.
				int z = (f_data.paramList.Count > 2) ? this.GetVariableValue(f_data.paramList[2]) : 3900;

				Work.stage.SetPosition((float)x, (float)y, (float)z);
			}
		}

		//--------------------------------------------------------------
		// ステージの設定（位置座標取得）
		//--------------------------------------------------------------
		private void Command_StagePositionGet()
		{
			f_commandRunning = false;
			
			if(Work.stage != null){
				Vector3 pos = Work.stage.GetPosition();

				// Each coordinate is truncated to int before being stored in the script variables.
				this.MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], (int)pos.x);
				this.MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[1], (int)pos.y);

				// z is written only when a third variable is supplied.
				if(f_data.paramList.Count >= 3)	this.MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[2], (int)pos.z);
			}
		}

		//--------------------------------------------------------------
		// ステージの設定（表示位置座標）
		//--------------------------------------------------------------
		private void Command_StageViewPositionSet()
		{
			f_commandRunning = false;
			
			if(Work.stage != null){
				int x = this.GetVariableValue(f_data.paramList[0]);
				int y = this.GetVariableValue(f_data.paramList[1]);
				
				Work.stage.SetViewPosition(x, y);
			}
		}
		
		//--------------------------------------------------------------
		// ステージの設定（現在の表示位置座標を求める）
		//--------------------------------------------------------------
		private void Command_StageViewPositionGet()
		{
			f_commandRunning = false;

			if(Work.stage != null){
				// The view position is cast to Vector3, and only x and y are returned, truncated
				// to int.
				Vector3 viewPos = (Vector3)Work.stage.GetViewPosition();

				this.MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], (int)viewPos.x);
				this.MathCommand(RpgScript.COMMAND_PARAM_SET, f_data.paramList[1], (int)viewPos.y);
			}
		}
		
		//--------------------------------------------------------------
		// ステージの設定（前後左右の振り向き開始）
		//--------------------------------------------------------------
		private void Command_StageSwingStart()
		{
			f_commandRunning = false;

			if(Work.stage != null){
				Stage.SwingType swingType = (Stage.SwingType)GetVariableValue(f_data.paramList[0]);
				// swingTime defaults to 0 when the second parameter is absent.
				int swingTime = (f_data.paramList.Count > 1) ? this.GetVariableValue(f_data.paramList[1]) : 0;

				Work.stage.StartSwing(swingType, swingTime);
			}
		}

		//--------------------------------------------------------------
		// ステージの設定（前後左右の振り向き終了）
		//--------------------------------------------------------------
		private void Command_StageSwingEnd()
		{
			f_commandRunning = false;

			if(Work.stage != null){
				Work.stage.EndSwing();
			}
		}
		
		//--------------------------------------------------------------
		// ステージの設定（マップオブジェクトの色を設定）
		//--------------------------------------------------------------
		private void Command_StageMapObjectColorSet()
		{
			f_commandRunning = false;

			if(Work.stage != null){
				int colorNo = this.GetVariableValue(f_data.paramList[0]);

				// The colour number is converted the same way as in SetColorOfMapObject, but here
				// it is passed to the stage as a whole.
				Work.stage.SetColorOfMapObject(this.ColorNoToColor(colorNo));
			}
		}
		
		//--------------------------------------------------------------
		// キャラクターの登場
		//--------------------------------------------------------------
		private void Command_CharacterEntryOnStage()
		{
			f_commandRunning = false;

			// Work.stage is used without a null check, as in the other entry commands, so a stage
			// must already be loaded.
			MapData.Event[] events = Work.stage.GetEvent();
			int total = events.Length;

			for(int i=0; i<total; i++){
				if(events[i].type == MapData.Event.Type.Character){

					CharacterEventInfo	characterEventInfo;
					CharacterInfo		characterInfo;
					Character       	character;

					// An event is skipped when its event info is missing, when CanEventPlay
					// rejects it for CharacterCreate, when its character info is missing, or when
					// a character of that type already exists, so there is at most one character
					// per type.
					characterEventInfo = Data.GetCharacterEventInfo(events[i].ID);
					if(characterEventInfo != null){
						if(Work.game.CanEventPlay(characterEventInfo, Game.EventPlayOption.CharacterCreate)){

							characterInfo = Data.GetCharacterInfo(characterEventInfo.characterID);
							if(characterInfo != null){

								character = this.GetCharacter(characterInfo.type);

								if(character == null){
									character = this.CreateCharacter();

									character.SetType(characterInfo.type);
				                    character.SetPosition(0.0f, 0.0f, Define.Z_CHARACTER);
									// The object is placed at z first and then moved onto the
									// event's map chip.
									character.SetPositionByMapChipNo(events[i].chipNo);
									character.SetMoveSpeed(2.0f);
									character.SetAction(characterEventInfo.action);

									character.SetUniqueID(characterEventInfo.ID);
									character.SetScriptID(characterEventInfo.scriptID);

									// プレイヤーとして設定されているキャラはスクリプトを停止させる
									if(characterEventInfo.playerID > 0){
										if((Work.player == null) || (Work.player.GetType() != Data.GetCharacterInfo(characterEventInfo.playerID).type)){
											character.SetScriptID(0);
										}
									}

									character.SetDirection(characterEventInfo.direction);

									character.Show();
								}
							}
						}
					}
				}
			}
		}

		//--------------------------------------------------------------
		// 自動登場の敵の登場
		//--------------------------------------------------------------
		private void Command_EnemyEntryOnStage()
		{
			f_commandRunning = false;
			
			MapData.Event[] events = Work.stage.GetEvent();
			int total = events.Length;
			
			for(int i=0; i<total; i++){
				if(events[i].type == MapData.Event.Type.Enemy){

					EnemyEventInfo	enemyEventInfo;
					EnemyInfo		enemyInfo;
					
					enemyEventInfo = Data.GetEnemyEventInfo(events[i].ID);
					if(enemyEventInfo != null){
						// Enemy events are checked with EventPlayOption.None instead of
						// CharacterCreate.
						if(Work.game.CanEventPlay(enemyEventInfo, Game.EventPlayOption.None)){
							
							enemyInfo = Data.GetEnemyInfo(enemyEventInfo.enemyID);
							if(enemyInfo != null){

								// Enemies are deduplicated by event ID through GetEnemy, so
								// entering the same stage twice does not spawn the same group
								// again.
								if(GetEnemy(events[i].ID) == null){
									this.EntryEnemy(enemyInfo.type, events[i].ID, events[i].chipNo, enemyEventInfo.action, enemyEventInfo.direction, enemyEventInfo.behaviorEnabled);
								}
							}
						}
					}
				}
			}
		}

		//--------------------------------------------------------------
		// 敵の登場
		//--------------------------------------------------------------
		private void EntryEnemy(Enemy.Type type, int uniqueID, int chipNo, MapObject.Action action, Direction direction, bool behaviorEnabled)
		{
			// Yawn1_1 and Yawn2_1 spawn seven enemies whose types and unique IDs both count up
			// from the given values; e.g. uniqueID 100 gives IDs 100 to 106. This relies on the
			// following enum values being consecutive.
			switch(type){
				case Enemy.Type.Yawn1_1:	// 敵の登場
				case Enemy.Type.Yawn2_1:	// 敵の登場
					for(int i=0; i<7; i++){
						this.MakeEnemy((Enemy.Type)((int)type + i), (uniqueID + i), chipNo, action, direction, behaviorEnabled);
					}
					break;
				case Enemy.Type.Plant42_1:	// 敵の登場
					// Plant42_1 spawns five consecutive types, all sharing the single uniqueID and
					// the same chip.
					for(int i=0; i<5; i++){
						this.MakeEnemy((Enemy.Type)((int)type + i), uniqueID, chipNo, action, direction, behaviorEnabled);
					}
					break;
				default:
					this.MakeEnemy(type, uniqueID, chipNo, action, direction, behaviorEnabled);
					break;
			}
		}

		//--------------------------------------------------------------
		// 敵の生成
		//--------------------------------------------------------------
		private void MakeEnemy(Enemy.Type type, int uniqueID, int chipNo, MapObject.Action action, Direction direction, bool behaviorEnabled)
		{
			// If CreateEnemy returns null, nothing else is done for that enemy.
			Enemy enemy = this.CreateEnemy(type);

			if(enemy != null){
				// 敵のユニークＩＤを設定する
				enemy.SetUniqueID(uniqueID);

				// 敵の行動を設定する
				enemy.SetAction(action);

				// 敵の向きを設定する
				enemy.SetDirection(direction);
				
				// 敵を表示する
				enemy.SetPosition(0.0f, 0.0f, Define.Z_ENEMY);
				// The enemy is placed at z and then moved onto the chip before it is shown.
				enemy.SetPositionByMapChipNo(chipNo);

				enemy.Show();
				
				if(behaviorEnabled){
					// 敵の行動シーケンスの処理を有効にする
					enemy.EnableBehavior();
				}else{
					// 敵の行動シーケンスの処理を無効にする
					enemy.DisableBehavior();
				}

				// マップ移動による復帰のための記録を読み出す
				int[] saveParam = Work.playData.ReadEnemySaveParam(uniqueID);
				// Parameters saved by Command_StageDelete for this unique ID are applied last,
				// after the defaults set above.
				if(saveParam != null){
					enemy.SetSaveParam(saveParam);
				}
			}
		}
		
		//--------------------------------------------------------------
		// パーティメンバーの登場
		//--------------------------------------------------------------
		private void Command_PartyMemberEntryOnStage()
		{
			f_commandRunning = false;
			
			// プレイヤーキャラクターを登場させる
			if(Work.playData.playerCharacterType == Character.Type.Null)	Work.playData.playerCharacterType = Character.Type.Bakabon;
			// The player type falls back to Bakabon when play data holds Null; the saved facing
			// comes from play data, which UpdatePartyMemberPositionWhenSkip also writes.
			Work.player = EntryCharacter(Work.playData.playerCharacterType);
			Work.player.SetDirection(Work.playData.playerDirection);
			Work.player.EnableHit();
			
			// パーティメンバーキャラクターを登場させる
			for(int i=0; i<Define.PARTY_MEMBER_NUM; i++){
				
				// Slots holding Null are skipped; the members that are created have contact checks
				// enabled, then the party is sorted by priority and refreshed.
				if(Work.playData.partyMemberTypes[i] != Character.Type.Null ){
					Character member = EntryCharacter(Work.playData.partyMemberTypes[i]);
					if(member != null){
						member.EnableHit();
					}
				}
			}
			
			// パーティメンバーの優先順位順に並べる
			Work.game.SortPartyMemberByPriority();
			
			// パーティメンバーの更新
			Work.game.UpdatePartyMember();
		}
		
		//--------------------------------------------------------------
		// キャラクターを登場させる
		//--------------------------------------------------------------
		private Character EntryCharacter(Character.Type type)
		{
			// An existing character of this type is reused; a new one is shown at z only and given
			// no map chip position here, unlike stage characters.
			Character character = GetCharacter(type);

			// 未登場ならば新規に登場させる
			if(character == null)
			{
				character = this.CreateCharacter();
				character.SetType(type);
				character.SetPosition(0.0f, 0.0f, Define.Z_CHARACTER);
				character.SetMoveSpeed(2.0f);
				character.Show();
			}
			
			// マップ移動による復帰のための記録を読み出す
			int[] saveParam = Work.playData.ReadCharacterSaveParam(type);
			// Saved parameters for this type are applied whether the character was new or reused.
			if(saveParam != null){
				character.SetSaveParam(saveParam);
			}

			return character;
		}
		
		//--------------------------------------------------------------
		// アイテムの登場
		//--------------------------------------------------------------
		private void Command_ItemEntryOnStage()
		{
			f_commandRunning = false;

			MapData.Event[] events = Work.stage.GetEvent();
			int total = events.Length;

			for(int i=0; i<total; i++){
				if(events[i].type == MapData.Event.Type.Item){

					ItemEventInfo   itemEventInfo;
					ItemInfo        itemInfo;
					Item			item;
					
					itemEventInfo = Data.GetItemEventInfo(events[i].ID);
					if(itemEventInfo != null){
						// An item whose flag is already set in play data is never spawned again.
						if(!Work.playData.IsFlagSet(itemEventInfo.flagNo)){
							if(Work.game.CanEventPlay(itemEventInfo, Game.EventPlayOption.None)){

								itemInfo = Data.GetItemInfo(itemEventInfo.itemID);
								if(itemInfo != null){

									// Items are deduplicated by event ID, not by item type.
									item = this.GetItem(itemEventInfo.ID);

									if(item == null){
										item = CreateItem();

										item.SetType(itemInfo.serialNo);
				                        item.SetPosition(0.0f, 0.0f, Define.Z_ITEM);
										item.SetPositionByMapChipNo(events[i].chipNo);

										item.SetUniqueID(itemEventInfo.ID);
										// The event's X/Y offset shifts only the Body part, with z
										// offset 0.
										item.SetPositionOffset(itemEventInfo.offsetPositionX, itemEventInfo.offsetPositionY, 0.0f, MapObject.Parts.Body);

										// Glitter turns on the glitter effect and then shows the
										// item; a display type outside the three cases leaves the
										// item neither shown nor hidden.
										switch(itemEventInfo.displayType){
											case ItemEventInfo.DisplayType.Show:
												item.Show();
												break;
											case ItemEventInfo.DisplayType.Hide:
												item.Hide();
												break;
											case ItemEventInfo.DisplayType.Glitter:
												item.EnableGlitter();
												item.Show();
												break;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		//--------------------------------------------------------------
		// ギミックの登場
		//--------------------------------------------------------------
		private void Command_GimmickEntryOnStage()
		{
			f_commandRunning = false;

			MapData.Event[] events = Work.stage.GetEvent();
			int total = events.Length;

			for(int i=0; i<total; i++){
				if(events[i].type == MapData.Event.Type.Gimmick){

					GimmickEventInfo   gimmickEventInfo;
					GimmickInfo        gimmickInfo;
					Gimmick				gimmick;
					
					gimmickEventInfo = Data.GetGimmickEventInfo(events[i].ID);
					if(gimmickEventInfo != null){
						// Gimmick events with gimmickID 0 are ignored before CanEventPlay is
						// checked.
						if(gimmickEventInfo.gimmickID != 0){

							if(Work.game.CanEventPlay(gimmickEventInfo, Game.EventPlayOption.None)){

								gimmickInfo = Data.GetGimmickInfo(gimmickEventInfo.gimmickID);
								if(gimmickInfo != null){

									gimmick = this.GetGimmick(gimmickEventInfo.ID);

									if(gimmick == null){
										gimmick = this.CreateGimmick();
										
										gimmick.SetType(gimmickInfo.serialNo);
				                        gimmick.SetPosition(0.0f, 0.0f, Define.Z_GIMMICK);
										gimmick.SetPositionByMapChipNo(events[i].chipNo);
				                        gimmick.SetMoveSpeed(2.0f);
										gimmick.SetAction(gimmickEventInfo.action);
										
										gimmick.SetUniqueID(gimmickEventInfo.ID);
										// The script ID is the event ID itself, and no Show call
										// is made here.
										gimmick.SetScriptID(gimmickEventInfo.ID);
									}
								}
							}
						}
					}
				}
			}
		}
		
		//--------------------------------------------------------------
		// ドアを開く
		//--------------------------------------------------------------
		private void Command_DoorOpen()
		{
			f_commandRunning = false;

			if(Work.stage != null){
				int x = this.GetVariableValue(f_data.paramList[0]);
				int y = this.GetVariableValue(f_data.paramList[1]);

				// OpenDoor is called before the floor-and-wall chip's closed flag is cleared; the
				// chip returned by GetMapChip is used without a null check.
				Work.stage.OpenDoor(x, y, true);

				// ドアを開いたフラグをセットする
				MapChip chip = Work.stage.GetMapChip(x, y, Stage.Layer.FloorAndWall);
				chip.closed = false;
			}
		}
		
		//--------------------------------------------------------------
		// ドアを閉じる
		//--------------------------------------------------------------
		private void Command_DoorClose()
		{
			f_commandRunning = false;
			
			if(Work.stage != null){
				int x = this.GetVariableValue(f_data.paramList[0]);
				int y = this.GetVariableValue(f_data.paramList[1]);
				
				// CloseDoor is called before the floor-and-wall chip's closed flag is set, as with
				// Command_DoorOpen.
				Work.stage.CloseDoor(x, y, true);

				// ドアを閉じたフラグをセットする
				MapChip chip = Work.stage.GetMapChip(x, y, Stage.Layer.FloorAndWall);
				chip.closed = true;
			}
		}
		
		//--------------------------------------------------------------
		// マップチップの設定
		//--------------------------------------------------------------
		private void Command_MapChipSet()
		{
			f_commandRunning = false;

			if(Work.stage != null){
				// The layer is the script value cast directly to Stage.Layer, and chip X/Y and the
				// image number are passed on unchanged.
				Stage.Layer	layer   = (Stage.Layer)this.GetVariableValue(f_data.paramList[0]);
				int			chipPosX  = this.GetVariableValue(f_data.paramList[1]);
				int			chipPosY  = this.GetVariableValue(f_data.paramList[2]);
				int			imageNo = this.GetVariableValue(f_data.paramList[3]);

				// Only the tile image changes; imageNo is passed straight through to the chosen
				// layer.
				TiledMap tiledMap = Work.stage.GetTiledMap(layer);
				tiledMap.SetMapChipImage(chipPosX, chipPosY, imageNo);
			}
		}

	}
}
