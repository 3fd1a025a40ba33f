/*
 * Script commands for enemies, items and gimmicks, plus the slot helpers they share. Each command
 * reads its arguments from f_data.paramList, resolves them with GetVariableValue, finds its object
 * by unique ID in the fixed-size Work.enemies, Work.items or Work.gimmicks arrays, and hands it to
 * a shared MapObject helper. Immediate commands clear f_commandRunning first. Wait commands set
 * f_loopEnded and clear both flags only once their condition holds. Creation fills the first free
 * array slot and registers the object with Work.stage. Deletion unregisters it, calls Exit and
 * nulls the slot. Get commands write results back with MathCommand and COMMAND_PARAM_SET into the
 * variables named by later parameters.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Evlelia
{
	public partial class RpgScriptPlayer : Task
	{
		#region User

		/// <summary>
		/// paramList[0] is resolved to the enemy's unique ID. If no enemy has that ID, GetEnemy
		/// returns null and that null is passed straight to the helper, like the other enemy
		/// commands that forward to a MapObject helper.
		/// </summary>
		void Command_EnemyShadowHide ()
		{
			f_commandRunning = false;
			int enemyID = GetVariableValue (f_data.paramList [0]);
			HideMapObjectShadow (GetEnemy (enemyID));
		}

		/// <summary>
		/// The whole paramList is forwarded because the helper reads the direction from the
		/// parameters after the ID at index 0.
		/// </summary>
		void Command_EnemyDirectionSet ()
		{
			f_commandRunning = false;
			int enemyID = GetVariableValue (f_data.paramList [0]);
			SetMapObjectDirection (GetEnemy (enemyID), f_data.paramList);
		}

		/// <summary>
		/// The helper stores the direction into the variable named by a later parameter, so that
		/// parameter must name a variable, not hold a value.
		/// </summary>
		void Command_EnemyDirectionGet ()
		{
			f_commandRunning = false;
			int enemyID = GetVariableValue (f_data.paramList [0]);
			GetMapObjectDirection (GetEnemy (enemyID), f_data.paramList);
		}

		void Command_EnemyActionSet ()
		{
			f_commandRunning = false;
			int								enemyID		= GetVariableValue (f_data.paramList [0]);
			// The resolved integer is cast straight to MapObject.Action. No range check happens
			// here.
			MapObject.Action	action		= (MapObject.Action)GetVariableValue (f_data.paramList [1]);

			Enemy enemy = GetEnemy (enemyID);

			if (enemy != null) {
				enemy.SetAction (action, false);
			}
		}

		void Command_EnemyActionGet ()
		{
			f_commandRunning = false;
			int					enemyID	= GetVariableValue (f_data.paramList [0]);

			Enemy enemy = GetEnemy (enemyID);

			if (enemy != null) {
				// paramList[1] is passed unresolved because MathCommand treats it as the target
				// variable. When the enemy is missing, the variable keeps its old value.
				MathCommand (RpgScript.COMMAND_PARAM_SET, f_data.paramList [1], (int)enemy.GetAction ());
			}
		}

		void Command_EnemyMoveSpeedSet ()
		{
			f_commandRunning = false;
			int	enemyID		= GetVariableValue (f_data.paramList [0]);
			float		speed		= 0.0f;

			// Maps the script's speed constant to the engine speed. A value matching none of the
			// five cases leaves speed at 0.0f, and that zero is still applied to the enemy.
			switch (GetVariableValue (f_data.paramList [1])) {
			case RpgScript.DEFINE_MOVE_SPEED_SLOW:	//遅い
				speed = Define.CHARACTER_MOVE_SPEED_SLOW;
				break;

			case RpgScript.DEFINE_MOVE_SPEED_NORMAL:	//普通
				speed = Define.CHARACTER_MOVE_SPEED_NORMAL;
				break;

			case RpgScript.DEFINE_MOVE_SPEED_FAST:	//速い
				speed = Define.CHARACTER_MOVE_SPEED_FAST;
				break;

			case RpgScript.DEFINE_MOVE_SPEED_SLOWER:	//遅すぎ
				speed = Define.CHARACTER_MOVE_SPEED_SLOWER;
				break;

			case RpgScript.DEFINE_MOVE_SPEED_FASTER:	//速すぎ
				speed = Define.CHARACTER_MOVE_SPEED_FASTER;
				break;
			}

			Enemy enemy = GetEnemy (enemyID);
			if (enemy != null) {
				enemy.SetMoveSpeed (speed);
			}
		}

		void Command_EnemyJumpStart ()
		{
			f_commandRunning = false;
			int							enemyID		= GetVariableValue (f_data.paramList [0]);
			MapObject.JumpKind	kind		= (MapObject.JumpKind)GetVariableValue (f_data.paramList [1]);
			// The jump count parameter is optional; when the script leaves it out, 0 is passed.
			int							jumpCount		= (f_data.paramList.Count > 2) ? GetVariableValue (f_data.paramList [2]) : 0;

			Enemy enemy = GetEnemy (enemyID);

			if (enemy != null) {
				enemy.StartJump (kind, jumpCount);
			}
		}

		/// <summary>
		/// With no parameters this waits until no enemy is jumping. With an ID it waits for that
		/// enemy only.
		/// </summary>
		void Command_EnemyJumpWait ()
		{
			// The flag is raised first and cleared only when the wait is over, so the command
			// stays running across calls until then.
			f_loopEnded = true;

			if (f_data.paramList.Count == 0) {
				bool isJumping = false;

				for (int i = 0; i < Define.ENEMY_NUM; i++) {
					if (Work.enemies [i] != null) {
						if (Work.enemies [i].IsJumping ()) {
							isJumping = true;
							break;
						}
					}
				}

				// Both flags are cleared together to finish the wait. If any enemy is still
				// jumping they stay set and the check repeats next time.
				if (isJumping == false) {
					f_loopEnded = false;
					f_commandRunning = false;
				}
			} else {
				int	enemyID		= GetVariableValue (f_data.paramList [0]);
				Enemy enemy;
				
				enemy = GetEnemy (enemyID);
				// A missing enemy counts as finished, so a deleted or never-created enemy cannot
				// hold the script in this wait.
				if (enemy == null) {
					f_loopEnded = false;
					f_commandRunning = false;
				} else if (enemy.IsJumping () == false) {
					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
		}

		/// <summary>
		/// Forces the enemy's jump to end. A missing ID is ignored.
		/// </summary>
		void Command_EnemyJumpEnd ()
		{
			f_commandRunning = false;
			int	enemyID	= GetVariableValue (f_data.paramList [0]);

			Enemy enemy = GetEnemy (enemyID);

			if (enemy != null) {
				enemy.EndJump ();
			}
		}

		/// <summary>
		/// The life value is read by the helper from the parameters after the ID.
		/// </summary>
		void Command_EnemyLifePointSet ()
		{
			f_commandRunning = false;
			int	enemyID	= GetVariableValue (f_data.paramList [0]);

			SetLifePointOfMapObject (GetEnemy (enemyID), f_data.paramList);
		}

		/// <summary>
		/// Writes the enemy's life into the variable named in paramList, if the enemy exists.
		/// </summary>
		void Command_EnemyLifePointGet ()
		{
			f_commandRunning = false;
			int	enemyID		= GetVariableValue (f_data.paramList [0]);

			GetLifePointOfMapObject (GetEnemy (enemyID), f_data.paramList);
		}

		void Command_EnemyLifePointMaxSet ()
		{
			f_commandRunning = false;
			int	enemyID	= GetVariableValue (f_data.paramList [0]);

			SetLifePointMaxOfMapObject (GetEnemy (enemyID), f_data.paramList);
		}

		void Command_EnemyLifePointMaxGet ()
		{
			f_commandRunning = false;
			int	enemyID		= GetVariableValue (f_data.paramList [0]);

			GetLifePointMaxOfMapObject (GetEnemy (enemyID), f_data.paramList);
		}

		/// <summary>
		/// Behavior is toggled only on the first enemy whose unique ID matches, because GetEnemy
		/// stops at the first hit.
		/// </summary>
		void Command_EnemyBehaviorEnable ()
		{
			f_commandRunning = false;
			int	enemyID	= GetVariableValue (f_data.paramList [0]);

			Enemy enemy = GetEnemy (enemyID);

			if (enemy != null) {
				enemy.EnableBehavior ();
			}
		}

		void Command_EnemyBehaviorDisable ()
		{
			f_commandRunning = false;
			int	enemyID	= GetVariableValue (f_data.paramList [0]);

			Enemy enemy = GetEnemy (enemyID);

			if (enemy != null) {
				enemy.DisableBehavior ();
			}
		}

		/// <summary>
		/// Unlike the other enemy commands, this scans every slot instead of calling GetEnemy, so
		/// every enemy sharing the ID gets the new pause group.
		/// </summary>
		void Command_EnemyPause ()
		{
			f_commandRunning = false;
			int		enemyID	= GetVariableValue (f_data.paramList [0]);
			// Only the exact value 1 enables. For example, 2 or -1 select PauseGroup.Base just
			// like 0.
			bool	enable	= GetVariableValue (f_data.paramList [1]) == 1;

			for (int i = 0; i < Define.ENEMY_NUM; i++) {
				if (Work.enemies [i] != null) {
					if (Work.enemies [i].GetUniqueID () == enemyID) {
						Work.enemies [i].SetPauseGroup ((enable ? Task.PauseGroup.Exception1 : Task.PauseGroup.Base), false);
					}
				}
			}
		}

		/// <summary>
		/// Hit and exists toggling are delegated to helpers that also receive null for unknown IDs.
		/// </summary>
		void Command_EnemyHitEnable ()
		{
			f_commandRunning = false;
			int	enemyID	= GetVariableValue (f_data.paramList [0]);

			EnableHitOfMapObject (GetEnemy (enemyID));
		}

		void Command_EnemyHitDisable ()
		{
			f_commandRunning = false;
			int	enemyID	= GetVariableValue (f_data.paramList [0]);

			DisableHitOfMapObject (GetEnemy (enemyID));
		}

		void Command_EnemyExistsEnable ()
		{
			f_commandRunning = false;
			int	enemyID	= GetVariableValue (f_data.paramList [0]);

			EnableExistsOfMapObject (GetEnemy (enemyID));
		}

		void Command_EnemyExistsDisable ()
		{
			f_commandRunning = false;
			int	enemyID = GetVariableValue (f_data.paramList [0]);

			DisableExistsOfMapObject (GetEnemy (enemyID));
		}

		/// <summary>
		/// The color components come from the parameters after the ID and are read by the helper.
		/// </summary>
		void Command_EnemyColorSet ()
		{
			f_commandRunning = false;
			int enemyID = GetVariableValue (f_data.paramList [0]);

			SetColorOfMapObject (GetEnemy (enemyID), f_data.paramList);
		}

		#endregion

		#region アイテム関連

		/// <summary>
		/// Creates an item only when none with this event ID exists yet, so a repeated create does
		/// nothing. The event info supplies the item ID, and the item info supplies the serial
		/// number used as its type.
		/// </summary>
		void Command_ItemCreate ()
		{
			f_commandRunning = false;
			int eventID = GetVariableValue (f_data.paramList [0]);

			if (GetItem (eventID) == null) {
				ItemEventInfo	itemEventInfo	= Data.GetItemEventInfo (eventID);

				if (itemEventInfo != null) {
					ItemInfo itemInfo = Data.GetItemInfo (itemEventInfo.itemID);

					if (itemInfo != null) {
						Item item = CreateItem ();
						item.SetType (itemInfo.serialNo, true);
						// The Z depth is set here with zero X and Y, and the map chip of the event
						// then places it on the map.
						item.SetPosition (0.0f, 0.0f, Define.Z_ITEM);
						item.SetPositionByMapChipNo (SearchChipNoOfEvent (eventID));
						// The event ID becomes the unique ID, which is the key GetItem and the
						// other item commands search by.
						item.SetUniqueID (eventID);
						item.SetPositionOffset (itemEventInfo.offsetPositionX, itemEventInfo.offsetPositionY, 0.0f, MapObject.Parts.Body);
					}
				}
			}
		}

		/// <summary>
		/// With no parameters, waits until no unpaused item is busy. Paused items are skipped, so a
		/// paused busy item cannot block the wait.
		/// </summary>
		void Command_ItemCreateWait ()
		{
			f_loopEnded = true;

			if (f_data.paramList.Count == 0) {
				bool	isBusy				= false;

				for (int i = 0; i < Define.ITEM_NUM; i++) {
					if (Work.items [i] != null) {
						if (Work.items [i].IsPausing () == false) {
							if (Work.items [i].IsBusy () == true) {
								isBusy = true;
								break;
							}
						}
					}
				}

				if (isBusy == false) {
					f_loopEnded = false;
					f_commandRunning = false;
				}

			} else {
				// With an ID, the pause state is not checked. A missing item ends the wait at
				// once.
				int eventID = GetVariableValue (f_data.paramList [0]);
				Item item;

				item = GetItem (eventID);
				if (item == null) {
					f_loopEnded = false;
					f_commandRunning = false;
				} else if (item.IsBusy () == false) {
					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
		}

		/// <summary>
		/// Removes every item whose unique ID matches, not just the first. Each one is taken off
		/// the stage list, exited, then its slot is nulled so CreateItem can reuse it.
		/// </summary>
		void Command_ItemDelete ()
		{
			f_commandRunning = false;
			int eventID = GetVariableValue (f_data.paramList [0]);

			for (int i = 0; i < Define.ITEM_NUM; i++) {
				if (Work.items[i] != null) {
					if (Work.items[i].GetUniqueID () == eventID) {
						Work.stage.RemoveMapObjectFromList (Work.items [i]);
						Work.items[i].Exit ();
						Work.items[i] = null;
					}
				}
			}
		}

		/// <summary>
		/// Sets the position in map chip coordinates from parameters 1 and 2.
		/// </summary>
		void Command_ItemPositionSet ()
		{
			f_commandRunning = false;
			int					itemEventID	= GetVariableValue (f_data.paramList [0]);

			SetPositionOfMapObject (GetItem (itemEventID), f_data.paramList);
		}

		void Command_ItemPositionGet ()
		{
			f_commandRunning = false;
			int					itemEventID	= GetVariableValue (f_data.paramList [0]);

			GetPositionOfMapObject (GetItem (itemEventID), f_data.paramList);
		}

		/// <summary>
		/// The offset applies to the Body part. X, Y and Z come from parameters 1 to 3.
		/// </summary>
		void Command_ItemPositionOffsetSet ()
		{
			f_commandRunning = false;
			int					itemEventID	= GetVariableValue (f_data.paramList [0]);

			SetPositionOffsetOfMapObject (GetItem (itemEventID), f_data.paramList);
		}

		void Command_ItemPositionOffsetGet ()
		{
			f_commandRunning = false;
			int					itemEventID	= GetVariableValue (f_data.paramList [0]);

			GetPositionOffsetOfMapObject (GetItem (itemEventID), f_data.paramList);
		}

		/// <summary>
		/// Raw positions are given in hundredths of a unit. SetPositionRawOfMapObject divides them
		/// by 100.
		/// </summary>
		void Command_ItemPositionRawSet ()
		{
			f_commandRunning = false;
			int					itemEventID	= GetVariableValue (f_data.paramList [0]);

			SetPositionRawOfMapObject (GetItem (itemEventID), f_data.paramList);
		}

		void Command_ItemPositionRawGet ()
		{
			f_commandRunning = false;
			int					itemEventID	= GetVariableValue (f_data.paramList [0]);

			GetPositionRawOfMapObject (GetItem (itemEventID), f_data.paramList);
		}
		
		void Command_ItemPositionMove ()
		{
			f_commandRunning = false;
			int					itemEventID	= GetVariableValue (f_data.paramList [0]);

			MovePositionOfMapObject (GetItem (itemEventID), f_data.paramList);
		}

		/// <summary>
		/// Items test movement against the stage's full map object list. The gimmick version passes
		/// Work.excludeMapObjectListAtMove instead.
		/// </summary>
		void Command_ItemPositionMoveByDirection ()
		{
			f_commandRunning = false;
			int					itemEventID	= GetVariableValue (f_data.paramList [0]);

			MovePositionOfMapObjectByDirection (GetItem (itemEventID), f_data.paramList, Work.stage.GetMapObjectList ());
		}

		/// <summary>
		/// The helper reads its movement parameters after the item ID.
		/// </summary>
		void Command_ItemPositionMoveToBack ()
		{
			f_commandRunning = false;
			int									itemEventID	= GetVariableValue (f_data.paramList [0]);
			
			MovePositionOfMapObjectToBack (GetItem (itemEventID), f_data.paramList);
		}

		/// <summary>
		/// Waits for position movement, either of any item when there are no parameters, or of the
		/// one given item. Pause state is not considered here.
		/// </summary>
		void Command_ItemPositionMoveWait ()
		{
			f_loopEnded = true;
			
			if (f_data.paramList.Count == 0) {
				bool isPositionMoving = false;
				
				for (int i = 0; i < Define.ITEM_NUM; i++) {
					if (Work.items [i] != null) {
						if (Work.items [i].IsPositionMoving () == true) {
							isPositionMoving = true;
							break;
						}
					}
				}
				
				if (isPositionMoving == false) {
					f_loopEnded = false;
					f_commandRunning = false;
				}
			} else {
				int	itemID	= GetVariableValue (f_data.paramList [0]);
				Item	item;
				
				item = GetItem (itemID);
				// An unknown item ID ends the wait immediately instead of blocking.
				if (item == null) {
					f_loopEnded = false;
					f_commandRunning = false;
				} else if (item.IsPositionMoving () == false) {
					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
		}

		/// <summary>
		/// Writes whether the item is still moving into the variable named by the helper's
		/// parameter.
		/// </summary>
		void Command_ItemPositionMovingCheck ()
		{
			f_commandRunning = false;
			int					itemID	= GetVariableValue (f_data.paramList [0]);
			
			CheckPositionMovingOfMapObject (GetItem (itemID), f_data.paramList);
		}
		
		/// <summary>
		/// Cancels any movement in progress. A null item is passed through to the helper.
		/// </summary>
		void Command_ItemPositionMoveCancel ()
		{
			f_commandRunning = false;
			int					itemEventID	= GetVariableValue (f_data.paramList [0]);
			
			CancelMovePositionOfMapbject (GetItem (itemEventID));
		}

		/// <summary>
		/// Show, hide and their shadow variants all share MapObject helpers with enemies and
		/// gimmicks.
		/// </summary>
		void Command_ItemShow ()
		{
			f_commandRunning = false;
			int					itemEventID	= GetVariableValue (f_data.paramList [0]);
			
			ShowMapObject (GetItem (itemEventID));
		}

		void Command_ItemHide ()
		{
			f_commandRunning = false;
			int					itemEventID	= GetVariableValue (f_data.paramList [0]);
			
			HideMapObject (GetItem (itemEventID));
		}

		void Command_ItemShadowShow ()
		{
			f_commandRunning = false;
			int					itemEventID	= GetVariableValue (f_data.paramList [0]);
			
			ShowMapObjectShadow (GetItem (itemEventID));
		}

		void Command_ItemShadowHide ()
		{
			f_commandRunning = false;
			int					itemEventID	= GetVariableValue (f_data.paramList [0]);
			
			HideMapObjectShadow (GetItem (itemEventID));
		}

		/// <summary>
		/// Glitter is item-only, so it is called on the Item directly after a null check.
		/// </summary>
		void Command_ItemGlitterEnable ()
		{
			f_commandRunning = false;
			int	itemEventID	= GetVariableValue (f_data.paramList [0]);

			Item item = GetItem (itemEventID);

			if (item != null) {
				item.EnableGlitter ();
			}
		}
		
		void Command_ItemGlitterDisable ()
		{
			f_commandRunning = false;
			int	itemEventID	= GetVariableValue (f_data.paramList [0]);
			
			Item item = GetItem (itemEventID);
			
			if (item != null) {
				item.DisableGlitter ();
			}
		}

		void Command_ItemColorSet ()
		{
			f_commandRunning = false;
			int itemEventID = GetVariableValue (f_data.paramList [0]);

			SetColorOfMapObject (GetItem (itemEventID), f_data.paramList);
		}

		/// <summary>
		/// Same argument layout as the enemy jump. A missing third parameter gives a jump count of
		/// 0.
		/// </summary>
		void Command_ItemJumpStart ()
		{
			f_commandRunning = false;
			int							itemEventID	= GetVariableValue (f_data.paramList [0]);
			MapObject.JumpKind	kind		= (MapObject.JumpKind)GetVariableValue (f_data.paramList [1]);
			int							jumpCount		= (f_data.paramList.Count > 2) ? GetVariableValue (f_data.paramList [2]) : 0;
			
			Item item = GetItem (itemEventID);
			
			if (item != null) {
				item.StartJump (kind, jumpCount);
			}
		}
		
		/// <summary>
		/// Mirrors the enemy jump wait over Work.items. All slots are scanned when there is no ID,
		/// and a missing item ends the wait.
		/// </summary>
		void Command_ItemJumpWait ()
		{
			f_loopEnded = true;
			
			if (f_data.paramList.Count == 0) {
				bool isJumping = false;
				
				for (int i = 0; i < Define.ITEM_NUM; i++) {
					if (Work.items [i] != null) {
						if (Work.items [i].IsJumping ()) {
							isJumping = true;
							break;
						}
					}
				}
				
				if (isJumping == false) {
					f_loopEnded = false;
					f_commandRunning = false;
				}
			} else {
				int	itemEventID	= GetVariableValue (f_data.paramList [0]);
				Item item;
				
				item = GetItem (itemEventID);
				if (item == null) {
					f_loopEnded = false;
					f_commandRunning = false;
				} else if (item.IsJumping () == false) {
					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
		}
		
		void Command_ItemJumpEnd ()
		{
			f_commandRunning = false;
			int	itemEventID	= GetVariableValue (f_data.paramList [0]);
			
			Item item = GetItem (itemEventID);
			
			if (item != null) {
				item.EndJump ();
			}	
		}

		/// <summary>
		/// Same speed mapping as for enemies. An unrecognized value applies 0.0f.
		/// </summary>
		void Command_ItemMoveSpeedSet ()
		{
			f_commandRunning = false;
			int	itemEventID	= GetVariableValue (f_data.paramList [0]);
			float		speed		= 0.0f;
			
			switch (GetVariableValue (f_data.paramList [1])) {
			case RpgScript.DEFINE_MOVE_SPEED_SLOW:	//遅い
				speed = Define.CHARACTER_MOVE_SPEED_SLOW;
				break;
				
			case RpgScript.DEFINE_MOVE_SPEED_NORMAL:	//普通
				speed = Define.CHARACTER_MOVE_SPEED_NORMAL;
				break;
				
			case RpgScript.DEFINE_MOVE_SPEED_FAST:	//速い
				speed = Define.CHARACTER_MOVE_SPEED_FAST;
				break;
				
			case RpgScript.DEFINE_MOVE_SPEED_SLOWER:	//遅すぎ
				speed = Define.CHARACTER_MOVE_SPEED_SLOWER;
				break;
				
			case RpgScript.DEFINE_MOVE_SPEED_FASTER:	//速すぎ
				speed = Define.CHARACTER_MOVE_SPEED_FASTER;
				break;
			}
			
			Item item = GetItem (itemEventID);
			if (item != null) {
				item.SetMoveSpeed (speed);
			}
		}

		#endregion

		#region ギミック関連

		/// <summary>
		/// Creates a gimmick once per event ID, looked up through the gimmick event info and then
		/// the gimmick info. The move speed is fixed at 2.0f, and the initial action and script ID
		/// come from the event info.
		/// </summary>
		void Command_GimmickCreate ()
		{
			f_commandRunning = false;
			int eventID = GetVariableValue (f_data.paramList [0]);

			if (GetGimmick (eventID) == null) {
				GimmickEventInfo	gimmickEventInfo	= Data.GetGimmickEventInfo (eventID);

				if (gimmickEventInfo != null) {
					GimmickInfo gimmickInfo = Data.GetGimmickInfo (gimmickEventInfo.gimmickID);

					if (gimmickInfo != null) {
						Gimmick gimmick = CreateGimmick ();
						gimmick.SetType(gimmickInfo.serialNo);
						gimmick.SetMoveSpeed (2.0f);
						gimmick.SetPosition (0.0f, 0.0f, Define.Z_GIMMICK);
						gimmick.SetAction (gimmickEventInfo.action, false);
						gimmick.SetUniqueID (eventID);
						// The map chip position is applied after the unique ID is set, with Z
						// already fixed to Z_GIMMICK.
						gimmick.SetPositionByMapChipNo (SearchChipNoOfEvent (eventID));
						gimmick.SetScriptID (gimmickEventInfo.scriptID);
					}
				}
			}
		}

		/// <summary>
		/// Same wait rule as item creation. In the no-parameter case, only unpaused gimmicks can
		/// keep the wait going.
		/// </summary>
		void Command_GimmickCreateWait ()
		{
			f_loopEnded = true;

			if (f_data.paramList.Count == 0) {
				bool	isBusy				= false;
				
				for (int i = 0; i < Define.GIMMICK_NUM; i++) {
					if (Work.gimmicks [i] != null) {
						if (Work.gimmicks [i].IsPausing () == false) {
							if (Work.gimmicks [i].IsBusy () == true) {
								isBusy = true;
								break;
							}
						}
					}
				}

				if (isBusy == false) {
					f_loopEnded = false;
					f_commandRunning = false;
				}
			} else {
				int eventID = GetVariableValue (f_data.paramList [0]);
				Gimmick gimmick;

				gimmick = GetGimmick (eventID);
				if (gimmick == null) {
					f_loopEnded = false;
					f_commandRunning = false;
				} else if (gimmick.IsBusy () == false) {
					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
		}

		/// <summary>
		/// Deletes every gimmick with the ID. The order is stage list removal, then Exit, then
		/// nulling the slot, so the stage holds no reference to an exited task.
		/// </summary>
		void Command_GimmickDelete ()
		{
			f_commandRunning = false;
			int eventID = GetVariableValue (f_data.paramList [0]);

			for (int i = 0; i < Define.GIMMICK_NUM; i++) {
				if (Work.gimmicks[i] != null) {
					if (Work.gimmicks[i].GetUniqueID () == eventID) {
						Work.stage.RemoveMapObjectFromList (Work.gimmicks [i]);
						Work.gimmicks[i].Exit ();
						Work.gimmicks[i] = null;
					}
				}
			}
		}
		
		/// <summary>
		/// The gimmick position commands reuse the same chip, offset and raw helpers as the item
		/// commands.
		/// </summary>
		void Command_GimmickPositionSet ()
		{
			f_commandRunning = false;
			int					gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			
			SetPositionOfMapObject (GetGimmick (gimmickEventID), f_data.paramList);
		}
		
		void Command_GimmickPositionGet ()
		{
			f_commandRunning = false;
			int					gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			
			GetPositionOfMapObject (GetGimmick (gimmickEventID), f_data.paramList);
		}
		
		void Command_GimmickPositionOffsetSet ()
		{
			f_commandRunning = false;
			int					gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			
			SetPositionOffsetOfMapObject (GetGimmick (gimmickEventID), f_data.paramList);
		}
		
		void Command_GimmickPositionOffsetGet ()
		{
			f_commandRunning = false;
			int					gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			
			GetPositionOffsetOfMapObject (GetGimmick (gimmickEventID), f_data.paramList);
		}
		
		void Command_GimmickPositionRawSet ()
		{
			f_commandRunning = false;
			int					gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			
			SetPositionRawOfMapObject (GetGimmick (gimmickEventID), f_data.paramList);
		}
		
		void Command_GimmickPositionRawGet ()
		{
			f_commandRunning = false;
			int					gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			
			GetPositionRawOfMapObject (GetGimmick (gimmickEventID), f_data.paramList);
		}
		
		void Command_GimmickPositionMove ()
		{
			f_commandRunning = false;
			int					gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			
			MovePositionOfMapObject (GetGimmick (gimmickEventID), f_data.paramList);
		}

		/// <summary>
		/// Direction movement for gimmicks tests against Work.excludeMapObjectListAtMove rather
		/// than the whole stage list.
		/// </summary>
		void Command_GimmickPositionMoveByDirection ()
		{
			f_commandRunning = false;
			int					gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			
			MovePositionOfMapObjectByDirection (GetGimmick (gimmickEventID), f_data.paramList, Work.excludeMapObjectListAtMove);
		}

		void Command_GimmickPositionMoveToBack ()
		{
			f_commandRunning = false;
			int									gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			
			MovePositionOfMapObjectToBack (GetGimmick (gimmickEventID), f_data.paramList);
		}
		
		/// <summary>
		/// Waits for gimmick position movement. It finishes at once if the given gimmick does not
		/// exist.
		/// </summary>
		void Command_GimmickPositionMoveWait ()
		{
			f_loopEnded = true;
			
			if (f_data.paramList.Count == 0) {
				bool isPositionMoving = false;
				
				for (int i = 0; i < Define.GIMMICK_NUM; i++) {
					if (Work.gimmicks [i] != null) {
						if (Work.gimmicks [i].IsPositionMoving () == true) {
							isPositionMoving = true;
							break;
						}
					}
				}
				
				if (isPositionMoving == false) {
					f_loopEnded = false;
					f_commandRunning = false;
				}
			} else {
				int	gimmickEventID	= GetVariableValue (f_data.paramList [0]);
				Gimmick	gimmick;
				
				gimmick = GetGimmick (gimmickEventID);
				if (gimmick == null) {
					f_loopEnded = false;
					f_commandRunning = false;
				} else if (gimmick.IsPositionMoving () == false) {
					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
		}
		
		void Command_GimmickPositionMovingCheck ()
		{
			f_commandRunning = false;
			int					gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			
			CheckPositionMovingOfMapObject (GetGimmick (gimmickEventID), f_data.paramList);
		}
		
		void Command_GimmickPositionMoveCancel ()
		{
			f_commandRunning = false;
			int					gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			
			CancelMovePositionOfMapbject (GetGimmick (gimmickEventID));
		}

		/// <summary>
		/// Calls the end-move helper, which is separate from the cancel helper used by the command
		/// above.
		/// </summary>
		void Command_GimmickPositionMoveEnd ()
		{
			f_commandRunning = false;
			int					gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			
			EndMovePositionOfMapbject (GetGimmick (gimmickEventID));
		}

		/// <summary>
		/// The angle is passed to SetRotation as the resolved integer, unchanged.
		/// </summary>
		void Command_GimmickRotationSet ()
		{
			f_commandRunning = false;
			int							gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			int							angle			= GetVariableValue (f_data.paramList [1]);

			Gimmick gimmick = GetGimmick (gimmickEventID);
			if (gimmick != null) {
				gimmick.SetRotation (angle);
			}
		}

		/// <summary>
		/// Parameter 1 is the speed and parameter 2 the target angle, in that order for
		/// MoveRotation.
		/// </summary>
		void Command_GimmickRotationMove ()
		{
			f_commandRunning = false;
			int							gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			int							speed			= GetVariableValue (f_data.paramList [1]);
			int							angle			= GetVariableValue (f_data.paramList [2]);
			
			Gimmick gimmick = GetGimmick (gimmickEventID);
			if (gimmick != null) {
				gimmick.MoveRotation (speed, angle);
			}	
		}

		/// <summary>
		/// Waits until no gimmick, or the given gimmick, reports IsRotationMoving. A missing
		/// gimmick ends the wait.
		/// </summary>
		void Command_GimmickRotationMoveWait ()
		{
			f_loopEnded = true;
			
			if (f_data.paramList.Count == 0) {
				bool isRotationMoving = false;
				
				for (int i = 0; i < Define.GIMMICK_NUM; i++) {
					if (Work.gimmicks [i] != null) {
						if (Work.gimmicks [i].IsRotationMoving () == true) {
							isRotationMoving = true;
							break;
						}
					}
				}
				
				if (isRotationMoving == false) {
					f_loopEnded = false;
					f_commandRunning = false;
				}
			} else {
				int	gimmickEventID	= GetVariableValue (f_data.paramList [0]);
				Gimmick	gimmick;
				
				gimmick = GetGimmick (gimmickEventID);
				if (gimmick == null) {
					f_loopEnded = false;
					f_commandRunning = false;
				} else if (gimmick.IsRotationMoving () == false) {
					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
		}

		void Command_GimmickShow ()
		{
			f_commandRunning = false;
			int					gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			
			ShowMapObject (GetGimmick (gimmickEventID));
		}

		void Command_GimmickHide ()
		{
			f_commandRunning = false;
			int					gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			
			HideMapObject (GetGimmick (gimmickEventID));
		}

		void Command_GimmickShadowShow ()
		{
			f_commandRunning = false;
			int					gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			
			ShowMapObjectShadow (GetGimmick (gimmickEventID));
		}

		void Command_GimmickShadowHide ()
		{
			f_commandRunning = false;
			int					gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			
			HideMapObjectShadow (GetGimmick (gimmickEventID));
		}

		void Command_GimmickActionSet ()
		{
			f_commandRunning = false;
			int								gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			// The integer is cast to MapObject.Action with no range check here.
			MapObject.Action	action			= (MapObject.Action)GetVariableValue (f_data.paramList [1]);
			
			Gimmick gimmick = GetGimmick (gimmickEventID);
			if (gimmick != null) {
				gimmick.SetAction (action, false);
			}
		}

		void Command_GimmickActionGet ()
		{
			f_commandRunning = false;
			int					gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			
			Gimmick gimmick = GetGimmick (gimmickEventID);
			
			if (gimmick != null) {
				// Like the enemy version, paramList[1] names the variable that receives the action
				// as an int.
				MathCommand (RpgScript.COMMAND_PARAM_SET, f_data.paramList [1], (int)gimmick.GetAction ());
			}
		}

		/// <summary>
		/// Same five-way speed mapping. Any other value sets speed 0.0f.
		/// </summary>
		void Command_GimmickMoveSpeedSet ()
		{
			f_commandRunning = false;
			int	gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			float		speed		= 0.0f;
			
			switch (GetVariableValue (f_data.paramList [1])) {
			case RpgScript.DEFINE_MOVE_SPEED_SLOW:	//遅い
				speed = Define.CHARACTER_MOVE_SPEED_SLOW;
				break;
				
			case RpgScript.DEFINE_MOVE_SPEED_NORMAL:	//普通
				speed = Define.CHARACTER_MOVE_SPEED_NORMAL;
				break;
				
			case RpgScript.DEFINE_MOVE_SPEED_FAST:	//速い
				speed = Define.CHARACTER_MOVE_SPEED_FAST;
				break;
				
			case RpgScript.DEFINE_MOVE_SPEED_SLOWER:	//遅すぎ
				speed = Define.CHARACTER_MOVE_SPEED_SLOWER;
				break;
				
			case RpgScript.DEFINE_MOVE_SPEED_FASTER:	//速すぎ
				speed = Define.CHARACTER_MOVE_SPEED_FASTER;
				break;
			}
			
			Gimmick gimmick = GetGimmick (gimmickEventID);
			if (gimmick != null) {
				gimmick.SetMoveSpeed (speed);
			}
		}

		/// <summary>
		/// A value of exactly 1 calls DisableExists. Any other value calls EnableExists.
		/// </summary>
		void Command_GimmickExcludeMoveSet ()
		{
			f_commandRunning = false;
			int		gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			bool	disable			= GetVariableValue (f_data.paramList [1]) == 1;

			Gimmick gimmick = GetGimmick (gimmickEventID);
			if (gimmick != null) {
				if (disable == true) {
					gimmick.DisableExists ();
				} else {
					gimmick.EnableExists ();
				}
			}
		}

		/// <summary>
		/// Writes width, height and depth into the variables named by parameters 1, 2 and 3.
		/// Nothing is written if the gimmick is missing.
		/// </summary>
		void Command_GimmickSizeGet ()
		{
			f_commandRunning = false;
			int		gimmickEventID	= GetVariableValue (f_data.paramList [0]);
			
			Gimmick gimmick = GetGimmick (gimmickEventID);
			if (gimmick != null) {
				Size size = gimmick.GetSize ();
				MathCommand (RpgScript.COMMAND_PARAM_SET, f_data.paramList [1], size.w);
				MathCommand (RpgScript.COMMAND_PARAM_SET, f_data.paramList [2], size.h);
				MathCommand (RpgScript.COMMAND_PARAM_SET, f_data.paramList [3], size.d);
			}
		}

		void Command_GimmickColorSet ()
		{
			f_commandRunning = false;
			int gimmickEventID = GetVariableValue (f_data.paramList [0]);

			SetColorOfMapObject (GetGimmick (gimmickEventID), f_data.paramList);
		}

		#endregion

		/// <summary>
		/// Returns the first character in Work.characters whose type matches, or null when none
		/// does.
		/// </summary>
		Character GetCharacter (Character.Type type)
		{
			for (int i = 0; i < Define.CHARACTER_NUM; i++) {
				if (Work.characters [i] != null) {
					if (Work.characters [i].GetType () == type) {
						return Work.characters [i];
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Takes the first empty character slot, creates the task and registers it with the stage.
		/// Returns null when all CHARACTER_NUM slots are used.
		/// </summary>
		Character CreateCharacter ()
		{
			for (int i = 0; i < Define.CHARACTER_NUM; i++) {
				if (Work.characters [i] == null) {
					Work.characters [i] = AddTask (typeof (Character), new object[0]) as Character;
					Work.stage.AddMapObjectToList (Work.characters [i]);
					return Work.characters [i];
				}
			}

			return null;
		}

		Enemy GetEnemy (int enemyID)
		{
			for (int i = 0; i < Define.ENEMY_NUM; i++) {
				if (Work.enemies [i] != null) {
					if (Work.enemies [i].GetUniqueID () == enemyID) {
						return Work.enemies [i];
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Only the first empty slot is tried. If Work.game.AddEnemy returns null, that slot stays
		/// empty and null is returned without trying later slots.
		/// </summary>
		Enemy CreateEnemy (Enemy.Type type)
		{
			for (int i = 0; i < Define.ENEMY_NUM; i++) {
				if (Work.enemies [i] == null) {
					Enemy enemy = Work.game.AddEnemy (type);

					if (enemy != null) {
						Work.enemies [i] = enemy;
						Work.stage.AddMapObjectToList (enemy);
					}

					return Work.enemies [i];
				}
			}

			return null;
		}

		/// <summary>
		/// Linear search over ITEM_NUM slots. With duplicate IDs only the lowest-index item is
		/// returned.
		/// </summary>
		Item GetItem (int itemEventID)
		{
			for (int i = 0; i < Define.ITEM_NUM; i++) {
				if (Work.items [i] != null) {
					if (Work.items [i].GetUniqueID () == itemEventID) {
						return Work.items [i];
					}
				}
			}

			return null;
		}

		/// <summary>
		/// First free slot wins. The new Item is added to the stage list before it is returned, so
		/// callers configure an already registered object.
		/// </summary>
		Item CreateItem ()
		{
			for (int i = 0; i < Define.ITEM_NUM; i++) {
				if (Work.items [i] == null) {
					Work.items [i] = AddTask (typeof (Item), new object[0]) as Item;
					Work.stage.AddMapObjectToList (Work.items [i]);
					return Work.items [i];
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the first gimmick whose unique ID matches, or null.
		/// </summary>
		Gimmick GetGimmick (int gimmickEventID)
		{
			for (int i = 0; i < Define.GIMMICK_NUM; i++) {
				if (Work.gimmicks [i] != null) {
					if (Work.gimmicks [i].GetUniqueID () == gimmickEventID) {
						return Work.gimmicks [i];
					}
				}
			}

			return null;
		}

		Gimmick CreateGimmick ()
		{
			for (int i = 0; i < Define.GIMMICK_NUM; i++) {
				if (Work.gimmicks [i] == null) {
					Work.gimmicks [i] = AddTask (typeof (Gimmick), new object[0]) as Gimmick;
					Work.stage.AddMapObjectToList (Work.gimmicks [i]);
					return Work.gimmicks [i];
				}
			}

			return null;
		}

		/// <summary>
		/// Reads chip X and Y from parameters 1 and 2. Parameter 0 holds the object ID and is
		/// resolved by the caller.
		/// </summary>
		void SetPositionOfMapObject (MapObject mapObject, List<int> paramList)
		{
			if (mapObject != null) {
				int x = GetVariableValue (paramList [1]);
				int y = GetVariableValue (paramList [2]);

				mapObject.SetPositionOfMapChip (x, y);
			}
		}

		/// <summary>
		/// paramList[1] and [2] are variable targets for the chip X and Y, not values.
		/// </summary>
		void GetPositionOfMapObject (MapObject mapObject, List<int> paramList)
		{
			if (mapObject != null) {
				Position pos = mapObject.GetPositionOfMapChip ();

				MathCommand (RpgScript.COMMAND_PARAM_SET, paramList [1], pos.x);
				MathCommand (RpgScript.COMMAND_PARAM_SET, paramList [2], pos.y);
			}
		}

		void SetPositionOffsetOfMapObject (MapObject mapObject, List<int> paramList)
		{
			if (mapObject != null) {
				int x = GetVariableValue (paramList [1]);
				int y = GetVariableValue (paramList [2]);
				int z = GetVariableValue (paramList [3]);

				// The offset is always applied to the Body part, whatever kind of object is
				// passed.
				mapObject.SetPositionOffset (x, y, z, MapObject.Parts.Body);
			}
		}

		/// <summary>
		/// Offsets are cast to int, which truncates toward zero. For example, 2.7 becomes 2 and
		/// -2.7 becomes -2.
		/// </summary>
		void GetPositionOffsetOfMapObject (MapObject mapObject, List<int> paramList)
		{
			if (mapObject != null) {
				Vector3 offset = mapObject.GetPositionOffset (MapObject.Parts.Body);

				MathCommand (RpgScript.COMMAND_PARAM_SET, paramList [1], (int)offset.x);
				MathCommand (RpgScript.COMMAND_PARAM_SET, paramList [2], (int)offset.y);
				MathCommand (RpgScript.COMMAND_PARAM_SET, paramList [3], (int)offset.z);
			}
		}

		/// <summary>
		/// Script integers are hundredths. For example, 150 becomes 1.5f and -25 becomes -0.25f.
		/// </summary>
		void SetPositionRawOfMapObject (MapObject mapObject, List<int> paramList)
		{
			if (mapObject != null) {
				float x = GetVariableValue (paramList [1]) / 100.0f;
				float y = GetVariableValue (paramList [2]) / 100.0f;
				float z = GetVariableValue (paramList [3]) / 100.0f;

				mapObject.SetPosition (x, y, z);
			}
		}

		/// <summary>
		/// The inverse of the raw setter: multiply by 100, then truncate. For example, 1.5 gives
		/// 150, and 1.234 gives 123, so anything finer than a hundredth is lost.
		/// </summary>
		void GetPositionRawOfMapObject (MapObject mapObject, List<int> paramList)
		{
			if (mapObject != null) {
				Vector3 pos = mapObject.GetPosition ();

				MathCommand (RpgScript.COMMAND_PARAM_SET, paramList [1], (int)(pos.x * 100.0f));
				MathCommand (RpgScript.COMMAND_PARAM_SET, paramList [2], (int)(pos.y * 100.0f));
				MathCommand (RpgScript.COMMAND_PARAM_SET, paramList [3], (int)(pos.z * 100.0f));
			}
		}
	}
}
