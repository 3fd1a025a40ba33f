using UnityEngine;
using System;
using System.Collections.Generic;

namespace Evlelia
{
	public partial class RpgScriptPlayer
	{
		/// <summary>
		/// One parenthesis level of a formula for Calc: its text, with "#" where each child
		/// stands, and its children in the order they appear.
		/// </summary>
		private class Node
		{
			public string		formula	= string.Empty;
			public Node			parent;
			public List<Node>	childs	= new List<Node>();

			public void Add(Node child)
			{
				child.parent = this;
				childs.Add(child);
			}
		}

		/// <summary>
		/// What a script tells the game through SignalSet; numbered as the scripts' SIGNAL_
		/// defines.
		/// </summary>
		public enum Signal
		{
			None					= 0,
			ItemChange				= 1,
			BakabonDiedOfPoison		= 2,
			BakabonDiedOfPlant		= 3,
			BakabonDiedOfHouseBlast	= 4,
		}

		/// <summary>
		/// The update count at which the finger mark reaches the end of its move; -1 while the
		/// move loops and never ends.
		/// </summary>
		private int f_fingerMoveEndTime = 0;

		#region コマンド函数

		#region チュートリアルターゲット・手マーク

		// チュートリアルターゲットの座標を移動するのを待つ。
		private void Command_TutorialTargetPositionMoveWait()
		{
			// The target is placed, never moved, so there is nothing to wait for.
			f_commandRunning = false;
		}

		// チュートリアルターゲットを表示する。
		private void Command_TutorialTargetShow()
		{
			f_commandRunning = false;

			if(Work.tutorialWindow != null)
			{
				Work.tutorialWindow.ShowTarget();
			}
		}

		// チュートリアルターゲットを非表示にする。
		private void Command_TutorialTargetHide()
		{
			f_commandRunning = false;

			if(Work.tutorialWindow != null)
			{
				Work.tutorialWindow.HideTarget();
			}
		}

		// 手マークの座標を設定する。
		private void Command_FingerPositionSet()
		{
			f_commandRunning = false;

			if(Work.tutorialWindow != null)
			{
				int x = GetVariableValue(f_data.paramList[0]);
				int y = GetVariableValue(f_data.paramList[1]);
				int z = f_data.paramList.Count > 2 ? GetVariableValue(f_data.paramList[2]) : 0;
				Work.tutorialWindow.SetFingerPosition(x, y, z);
			}
		}

		// 手マークの座標をキャラクターに設定する。
		private void Command_FingerPositionSetToCharacter()
		{
			f_commandRunning = false;

			Character.Type type = (Character.Type)GetVariableValue(f_data.paramList[0]);
			SetFingerPositionToMapObject(GetCharacter(type), f_data.paramList);
		}

		// 手マークの座標を敵に設定する。
		private void Command_FingerPositionSetToEnemy()
		{
			f_commandRunning = false;

			int no = GetVariableValue(f_data.paramList[0]);
			SetFingerPositionToMapObject(GetEnemy(no), f_data.paramList);
		}

		// 手マークの座標をアイテムに設定する。
		private void Command_FingerPositionSetToItem()
		{
			f_commandRunning = false;

			int no = GetVariableValue(f_data.paramList[0]);
			SetFingerPositionToMapObject(GetItem(no), f_data.paramList);
		}

		// 手マークの座標をギミックに設定する。
		private void Command_FingerPositionSetToGimmick()
		{
			f_commandRunning = false;

			int no = GetVariableValue(f_data.paramList[0]);
			SetFingerPositionToMapObject(GetGimmick(no), f_data.paramList);
		}

		// マップに配置されるオブジェクトに手マークの座標を設定する。
		private void SetFingerPositionToMapObject(MapObject mapObject, List<int> paramList)
		{
			if(mapObject != null && Work.tutorialWindow != null)
			{
				// Finger offset is 12 plus the optional second param, as for the target.
				int offset = paramList.Count > 1 ? GetVariableValue(paramList[1]) : 0;

				Work.tutorialWindow.SetFingerPosition(mapObject, 12 + offset);
			}
		}

		// 手マークの座標を移動する。
		private void Command_FingerPositionMove()
		{
			f_commandRunning = false;

			if(Work.tutorialWindow != null)
			{
				int x = GetVariableValue(f_data.paramList[0]);
				int y = GetVariableValue(f_data.paramList[1]);
				int z = GetVariableValue(f_data.paramList[2]);
				int time = GetVariableValue(f_data.paramList[3]);
				// The optional fifth param (TRUE) repeats the move from the start until the next
				// finger command.
				bool looped = f_data.paramList.Count > 4 && GetVariableValue(f_data.paramList[4]) == RpgScript.DEFINE_TRUE;

				if(!f_skipped)
				{
					Work.tutorialWindow.MoveFingerPosition(x, y, z, time, looped);
					f_fingerMoveEndTime = looped ? -1 : GetAliveTime() + time;
				}
				else
				{
					Work.tutorialWindow.SetFingerPosition(x, y, z);
					f_fingerMoveEndTime = 0;
				}
			}
		}

		// 手マークの座標を移動するのを待つ。
		private void Command_FingerPositionMoveWait()
		{
			// A looping move is not waited for.
			if(f_fingerMoveEndTime != -1 && GetAliveTime() < f_fingerMoveEndTime && !f_skipped)
			{
				f_loopEnded = true;
			}
			else
			{
				f_loopEnded = false;
				f_commandRunning = false;
			}
		}

		// 手マークの向き（Z軸の回転角）を設定する。
		private void Command_FingerRotationSet()
		{
			f_commandRunning = false;

			if(Work.tutorialWindow != null)
			{
				int rz = GetVariableValue(f_data.paramList[0]);
				Work.tutorialWindow.SetFingerRotation(rz);
			}
		}

		// 手マークを表示する。
		private void Command_FingerShow()
		{
			f_commandRunning = false;

			if(Work.tutorialWindow != null)
			{
				Work.tutorialWindow.ShowFinger();
			}
		}

		// 手マークを非表示にする。
		private void Command_FingerHide()
		{
			f_commandRunning = false;

			if(Work.tutorialWindow != null)
			{
				Work.tutorialWindow.HideFinger();
			}
		}

		#endregion

		#region スクロール背景コマンド

		// スクロール背景を作成する。
		private void Command_ScrollBgCreate()
		{
			f_commandRunning = false;

			// Only one scroll background exists; a previous one is ended first.
			if(f_scrollBg != null)
			{
				f_scrollBg.Exit();
				f_scrollBg = null;
			}

			f_scrollBg = AddTask(typeof(ScrollBg)) as ScrollBg;
		}

		// スクロール背景を作成するのを待つ。
		private void Command_ScrollBgCreateWait()
		{
			if(f_scrollBg != null)
			{
				f_loopEnded = true;
				if(!f_scrollBg.IsLoading())
				{
					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
			else
			{
				f_commandRunning = false;
			}
		}

		// スクロール背景を削除する。
		private void Command_ScrollBgDelete()
		{
			f_commandRunning = false;

			if(f_scrollBg != null)
			{
				f_scrollBg.Exit();
				f_scrollBg = null;
			}
		}

		// スクロール背景の座標を設定する。
		private void Command_ScrollBgPositionSet()
		{
			f_commandRunning = false;

			if(f_scrollBg != null)
			{
				int x = GetVariableValue(f_data.paramList[0]);
				int y = GetVariableValue(f_data.paramList[1]);
				f_scrollBg.SetPosition(x, y, 0f);
			}
		}

		// スクロール背景のスクロール速度を設定する。
		private void Command_ScrollBgScrollSpeedSet()
		{
			f_commandRunning = false;

			if(f_scrollBg != null)
			{
				int speed = GetVariableValue(f_data.paramList[0]);
				f_scrollBg.SetScrollSpeed(speed);
			}
		}

		#endregion

		#endregion
	}
}
