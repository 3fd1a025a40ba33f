/*
 * Runs the script player's command handlers for message and tutorial windows, event pictures,
 * choice and confirmation dialogs, document and map views, the limit timer, the shop and the
 * credits. Each handler reads its arguments from f_data.paramList through GetVariableValue, except
 * result addresses, which are stored raw in f_selectMenuAddress. Handlers report progress through
 * shared flags: clearing f_commandRunning ends the command, while setting f_loopEnded and leaving
 * f_commandRunning set keeps it waiting over later calls. A handler's first call has f_commandTime
 * equal to zero, so multi-step handlers start an action then and poll for its end on later calls.
 * Open and Wait handlers work in pairs, sharing state through Work fields, f_eventPicture and
 * f_credit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Evlelia
{
	public partial class RpgScriptPlayer
	{
		#region コマンド函数

		#region 共通コマンド

		// メッセージを閉じる。
		private void Command_MessageClose()
		{
			// In normal play the close spans several calls: the first call (f_commandTime 0)
			// starts closing both windows, and later calls wait until both report closed.
			if(!f_skipped)
			{
				f_loopEnded = true;

				// If either window is not open on the first call, no close is started, so the
				// command finishes at once instead of waiting for a close that never comes.
				if(f_commandTime == 0)
				{
					if(Work.messageWindow.IsOpened() && Work.faceWindow.IsOpened())
					{
						Work.messageWindow.ResetSpeakerName();
						Work.messageWindow.ResetMessage();
						Work.messageWindow.Close();
						Work.faceWindow.Close();
					}
					else
					{
						f_loopEnded = false;
						f_commandRunning = false;
					}
				}
				else if(Work.messageWindow.IsClosed() && Work.faceWindow.IsClosed())
				{
					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
			else
			{
				// Under skip both windows are reset and closed in this call, but the command does
				// not wait for the close to finish.
				f_loopEnded = false;
				f_commandRunning = false;

				Work.messageWindow.ResetSpeakerName();
				Work.messageWindow.ResetMessage();
				Work.messageWindow.Close();
				Work.faceWindow.Close();
			}
		}

		// メッセージを再生する。
		private void PlayMessage(RpgScript.Text text)
		{
			// Restarts the hold counter used by Command_TutorialMessagePlay, so each new message
			// needs its own full hold before a held touch advances it.
			f_touchWaitTime = 0;

			// Replaces placeholders {0} to {3} using the string numbers in
			// f_messageReplaceStringNos; an entry of -1 leaves its placeholder as written.
			// Example: if entry 1 holds 7, every "{1}" becomes f_strings[f_scriptNo][7].
			for(int i=0; i<4; i++)
			{
				if(f_messageReplaceStringNos[i] != -1)
				{
					text.message = text.message.Replace("{" + i + "}", f_strings[f_scriptNo][f_messageReplaceStringNos[i]]);
				}
			}

			Work.messageWindow.SetMessage(text.message);
			// A speaker name equal to this literal is shown as an empty name label instead of as
			// text.
			if(text.speakerName == "なし")
			{
				Work.messageWindow.SetSpeakerName(string.Empty);
			}
			else
			{
				Work.messageWindow.SetSpeakerName(text.speakerName);
			}
			Work.messageWindow.OutputMessage();

			// The face window's type, feeling and position all come from the same Text entry as
			// the message.
			Work.faceWindow.SetType(text.faceType);
			Work.faceWindow.SetFeeling(text.feeling);
			SetFaceWindowPosition(text.faceWindowPosition);
		}

		// チュートリアルメッセージを再生する。
		private void PlayTutorialMessage(RpgScript.Text text)
		{
			// Uses the same substitution and speaker handling as PlayMessage, but writes to the
			// tutorial window and leaves the face window alone.
			f_touchWaitTime = 0;

			for(int i=0; i<4; i++)
			{
				if(f_messageReplaceStringNos[i] != -1)
				{
					text.message = text.message.Replace("{" + i + "}", f_strings[f_scriptNo][f_messageReplaceStringNos[i]]);
				}
			}

			Work.tutorialWindow.SetMessage(text.message);
			if(text.speakerName == "なし")
			{
				Work.tutorialWindow.SetSpeakerName(string.Empty);
			}
			else
			{
				Work.tutorialWindow.SetSpeakerName(text.speakerName);
			}
			Work.tutorialWindow.OutputMessage();
		}

		// 顔ウインドウの座標を設定する。
		private void SetFaceWindowPosition(RpgScript.FaceWindowPosition faceWindowPosition)
		{
			// -1024 stays only when the position is none of Left, Right or Center. Example: Left
			// gives x = -58, so the face window is placed at (-58, -47, -1001).
			float x = -1024f;
			switch(faceWindowPosition)
			{
			case RpgScript.FaceWindowPosition.Left:
				x = -58f;
				break;
			case RpgScript.FaceWindowPosition.Right:
				x = 58f;
				break;
			case RpgScript.FaceWindowPosition.Center:
				x = 0f;
				break;
			}
			Work.faceWindow.SetPosition(x, -47f, -1001f);
		}

		#endregion

		#region イベントコマンド

		// イベント絵を作成する。
		private void Command_EventPictureCreate()
		{
			// The command finishes in this one call; waiting for the picture to load is done by
			// Command_EventPictureCreateWait.
			f_commandRunning = false;

			if(!f_skipped)
			{
				// Only one event picture is kept; any earlier one is exited before the new one is
				// created.
				if(f_eventPicture != null)
				{
					f_eventPicture.Exit();
					f_eventPicture = null;
				}

				int sceneNo = GetVariableValue(f_data.paramList[0]);
				// The scene's flag is set in both branches, so skipping still sets it even though
				// no picture is created.
				SetFlagBySceneNo(sceneNo);

				f_eventPicture = AddTask(typeof(EventPicture)) as EventPicture;
				f_eventPicture.SetScene((EventPicture.Scene)sceneNo);
				f_eventPicture.SetPosition(0f, 20f, Define.Z_EVENT_PICTURE);
				// The stage light stays hidden while the picture is up; Command_EventPictureDelete
				// shows it again.
				Work.stageLight.Hide();
			}
			else
			{
				int sceneNo = GetVariableValue(f_data.paramList[0]);
				SetFlagBySceneNo(sceneNo);
			}
		}

		// イベント絵を作成するのを待つ。
		private void Command_EventPictureCreateWait()
		{
			// The first call sets f_loopEnded without checking, so the command always waits at
			// least one more call and then finishes once resourceLoader is no longer loading.
			if(!f_skipped)
			{
				f_loopEnded = true;
				if(f_commandTime > 0)
				{
					if(!resourceLoader.IsLoading())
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
			}
		}

		// イベント絵を削除する。
		private void Command_EventPictureDelete()
		{
			// Finishes at once; the stage light is shown again even when no picture exists.
			f_commandRunning = false;

			if(f_eventPicture != null)
			{
				f_eventPicture.Exit();
				f_eventPicture = null;
			}
			Work.stageLight.Show();
		}

		// イベント絵のシーンを設定する。
		private void Command_EventPictureSceneSet()
		{
			f_commandRunning = false;

			if(f_eventPicture != null)
			{
				// Both the flag and the scene need an existing picture; the flag is set even under
				// skip, but the scene is changed only in normal play.
				int sceneNo = GetVariableValue(f_data.paramList[0]);
				SetFlagBySceneNo(sceneNo);

				if(!f_skipped)
				{
					f_eventPicture.SetScene((EventPicture.Scene)sceneNo);
				}
			}
		}

		// イベント絵の座標を設定する。
		private void Command_EventPicturePositionSet()
		{
			f_commandRunning = false;

			if(f_eventPicture != null)
			{
				int x = GetVariableValue(f_data.paramList[0]);
				int y = GetVariableValue(f_data.paramList[1]);
				f_eventPicture.SetPosition(x, y, Define.Z_EVENT_PICTURE);
			}
		}

		// イベント絵の座標を移動する。
		private void Command_EventPicturePositionMove()
		{
			f_commandRunning = false;

			if(f_eventPicture != null)
			{
				int x = GetVariableValue(f_data.paramList[0]);
				int y = GetVariableValue(f_data.paramList[1]);
				int time = GetVariableValue(f_data.paramList[2]);
				// Under skip the picture jumps straight to the target instead of moving over the
				// given time.
				if(!f_skipped)
				{
					f_eventPicture.MovePosition(x, y, Define.Z_EVENT_PICTURE, time, Mathf.InterpolationMode.Linear);
				}
				else
				{
					f_eventPicture.SetPosition(x, y, Define.Z_EVENT_PICTURE);
				}
			}
		}

		// シーン番号をもとに、各種フラグをオンにする。
		private void SetFlagBySceneNo(int sceneNo)
		{
			// Goes from scene number to EventPictureInfo, then to FlagInfo by that info's ID; a
			// null at either step leaves every flag as it was.
			EventPictureInfo eventPictureInfo = Data.GetEventPictureInfoBySerialNo(sceneNo);
			if(eventPictureInfo != null)
			{
				FlagInfo flagInfo = Data.GetFlagInfoByDefine(eventPictureInfo.ID);
				if(flagInfo != null)
				{
					Work.playData.SetFlag(flagInfo.no);
				}
			}
		}

		#endregion

		#region 選択肢コマンド

		// 選択肢ウインドウを開く。
		private void Command_SelectWindowOpen()
		{
			// The command finishes in this call, and Command_SelectWindowWait does the waiting.
			// paramList[0] and [1] are resolved to text numbers, while paramList[2] is kept raw as
			// the address the choice is written to.
			f_commandRunning = false;
			CancelSkip();

			RpgScript.Text text_A = f_scripts[f_scriptNo].GetText(GetVariableValue(f_data.paramList[0]), 0);
			RpgScript.Text text_B = f_scripts[f_scriptNo].GetText(GetVariableValue(f_data.paramList[1]), 0);
			f_selectMenuAddress = f_data.paramList[2];

			// The window is created only when none exists and is otherwise reused;
			// Command_SelectWindowWait exits it and clears the field once it has closed.
			if(Work.selectWindow == null)
			{
				Work.selectWindow = AddTask(typeof(SelectWindow)) as SelectWindow;
			}

			Work.selectWindow.SetMenuLabel(Dialog.Menu.A, text_A.message);
			Work.selectWindow.SetMenuLabel(Dialog.Menu.B, text_B.message);
			// LAYER_UI is passed to the window as its render layer.
			Work.selectWindow.Open(Define.LAYER_UI);
			Work.messageWindow.HideCursor();
		}

		// 選択肢ウインドウの終了を待つ。
		private void Command_SelectWindowWait()
		{
			// With no window there is nothing to wait for, so the command ends without writing a
			// result.
			if(Work.selectWindow == null)
			{
				f_commandRunning = false;
				return;
			}

			// Two-stage wait: once a menu is decided, the result is written and the close starts;
			// a later call sees the window closed, exits its task and finishes.
			f_loopEnded = true;
			if(Work.selectWindow.IsClosed())
			{
				Work.selectWindow.Exit();
				Work.selectWindow = null;
				f_loopEnded = false;
				f_commandRunning = false;
			}
			else if(Work.selectWindow.IsMenuDecided() && !Work.selectWindow.IsClosing())
			{
				// The selection is read before ResetSelectedMenu and Close run, and the check on
				// IsClosing limits this branch to calls made before the close has started.
				Dialog.Menu menu = Work.selectWindow.GetSelectedMenu();
				Work.selectWindow.ResetSelectedMenu();
				Work.selectWindow.Close();
				// The selected menu, cast to int, is passed to MathCommand with the address saved
				// when the window opened; 100010000 is passed as written.
				MathCommand(100010000, f_selectMenuAddress, (int)menu);
			}
		}

		#endregion

		#region アイテム確認ダイアログコマンド

		// アイテム確認ダイアログを開く。
		private void Command_ItemConfirmDialogOpen()
		{
			f_commandRunning = false;
			CancelSkip();

			// paramList[0] is resolved to the item type, while paramList[1] is kept raw as the
			// result address used by Command_ItemConfirmDialogWait.
			int itemType = GetVariableValue(f_data.paramList[0]);
			f_selectMenuAddress = f_data.paramList[1];

			if(Work.itemConfirmDialog == null)
			{
				Work.itemConfirmDialog = AddTask(typeof(ItemConfirmDialog)) as ItemConfirmDialog;
			}

			Work.itemConfirmDialog.SetItemType(itemType);
			Work.itemConfirmDialog.Open(Define.LAYER_UI);
		}

		// アイテム確認ダイアログの終了を待つ。
		private void Command_ItemConfirmDialogWait()
		{
			if(Work.itemConfirmDialog == null)
			{
				f_commandRunning = false;
				return;
			}

			// Same two-stage wait as the select window: the decided menu is written through
			// MathCommand and the close starts, then a later call exits the dialog and finishes.
			f_loopEnded = true;
			if(Work.itemConfirmDialog.IsClosed())
			{
				Work.itemConfirmDialog.Exit();
				Work.itemConfirmDialog = null;
				f_loopEnded = false;
				f_commandRunning = false;
			}
			else if(Work.itemConfirmDialog.IsMenuDecided() && !Work.itemConfirmDialog.IsClosing())
			{
				Dialog.Menu menu = Work.itemConfirmDialog.GetSelectedMenu();
				Work.itemConfirmDialog.ResetSelectedMenu();
				Work.itemConfirmDialog.Close();
				MathCommand(100010000, f_selectMenuAddress, (int)menu);
			}
		}
		#endregion

		#region アイテム獲得ダイアログコマンド

		// アイテム獲得ダイアログを開く。
		private void Command_ItemGetDialogOpen()
		{
			f_commandRunning = false;
			CancelSkip();

			// This dialog takes only an item type; it stores no result address.
			int itemType = GetVariableValue(f_data.paramList[0]);
			
			if(Work.itemGetDialog == null)
			{
				Work.itemGetDialog = AddTask(typeof(ItemGetDialog)) as ItemGetDialog;
			}

			Work.itemGetDialog.SetItemType(itemType);
			Work.itemGetDialog.Open(Define.LAYER_UI);
		}

		// アイテム獲得ダイアログの終了を待つ。
		private void Command_ItemGetDialogWait()
		{
			if(Work.itemGetDialog == null)
			{
				f_commandRunning = false;
				return;
			}

			f_loopEnded = true;
			if(Work.itemGetDialog.IsClosed())
			{
				Work.itemGetDialog.Exit();
				Work.itemGetDialog = null;
				f_loopEnded = false;
				f_commandRunning = false;
			}
			else if(Work.itemGetDialog.IsMenuDecided() && !Work.itemGetDialog.IsClosing())
			{
				// Unlike the other dialogs, no selection is read or written here; a decision only
				// starts the close, and a later call finishes once it has closed.
				Work.itemGetDialog.Close();
			}
		}
		#endregion

        #region はいいいえダイアログコマンド

        // はいいえダイアログを開く。
        private void Command_YesNoDialogOpen()
        {
            f_commandRunning = false;
            CancelSkip();

            // paramList[0] gives the text number, and paramList[1] is kept raw as the result
            // address.
            RpgScript.Text text = f_scripts[f_scriptNo].GetText(GetVariableValue(f_data.paramList[0]), 0);
            f_selectMenuAddress = f_data.paramList[1];

            // Parameters from index 2 onward give string numbers for {0} to {3}, each resolved and
            // then used as an index into f_strings[f_scriptNo]. The loop stops at the first
            // missing parameter. Example: with four parameters, {0} and {1} are replaced and {2}
            // and {3} stay.
            for (int i = 0; i < 4; i++)
            {
                if (f_data.paramList.Count > i + 2)
                {
                    text.message = text.message.Replace("{" + i + "}", f_strings[f_scriptNo][GetVariableValue(f_data.paramList[i + 2])]);
                }
                else
                {
                    break;
                }
            }

            // The dialog is created once and reused until Command_YesNoDialogWait exits it and
            // clears Work.yesNoDialog.
            if (Work.yesNoDialog == null)
            {
                Work.yesNoDialog = AddTask(typeof(YesNoDialog)) as YesNoDialog;
            }

            Work.yesNoDialog.SetMessage(text.message);
            Work.yesNoDialog.Open(Define.LAYER_UI);
        }

        // はいいえダイアログの終了を待つ。
        private void Command_YesNoDialogWait()
        {
            if (Work.yesNoDialog == null)
            {
                f_commandRunning = false;
                return;
            }

            // The decided menu is written to f_selectMenuAddress through MathCommand, and the
            // command finishes on a later call once the dialog has closed.
            f_loopEnded = true;
            if (Work.yesNoDialog.IsClosed())
            {
                Work.yesNoDialog.Exit();
                Work.yesNoDialog = null;
                f_loopEnded = false;
                f_commandRunning = false;
            }
            else if (Work.yesNoDialog.IsMenuDecided() && !Work.yesNoDialog.IsClosing())
            {
                Dialog.Menu menu = Work.yesNoDialog.GetSelectedMenu();
                Work.yesNoDialog.ResetSelectedMenu();
                Work.yesNoDialog.Close();
                MathCommand(100010000, f_selectMenuAddress, (int)menu);
            }
        }
        #endregion

        #region OKダイアログコマンド

        // OKダイアログを開く。
        private void Command_OKDialogOpen()
        {
            f_commandRunning = false;
            CancelSkip();

            // The OK dialog also stores a raw result address, and its wait writes the decided menu
            // there like the other dialogs.
            RpgScript.Text text = f_scripts[f_scriptNo].GetText(GetVariableValue(f_data.paramList[0]), 0);
            f_selectMenuAddress = f_data.paramList[1];

            if (Work.okDialog == null)
            {
                Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
            }

            Work.okDialog.SetMessage(text.message);
            Work.okDialog.Open(Define.LAYER_UI);
        }

        // OKダイアログの終了を待つ。
        private void Command_OKDialogWait()
        {
            if (Work.okDialog == null)
            {
                f_commandRunning = false;
                return;
            }

            f_loopEnded = true;
            if (Work.okDialog.IsClosed())
            {
                Work.okDialog.Exit();
                Work.okDialog = null;
                f_loopEnded = false;
                f_commandRunning = false;
            }
            else if (Work.okDialog.IsMenuDecided() && !Work.okDialog.IsClosing())
            {
                Dialog.Menu menu = Work.okDialog.GetSelectedMenu();
                Work.okDialog.ResetSelectedMenu();
                Work.okDialog.Close();
                MathCommand(100010000, f_selectMenuAddress, (int)menu);
            }
        }
        #endregion

        #region ショップOKダイアログコマンド

        // ショップOKダイアログを開く。
        private void Command_ShopDialogOpen()
        {
            f_commandRunning = false;
            CancelSkip();

            // Opens Work.okDialog with the text from paramList[0]; paramList[2] is kept raw as the
            // result address.
            RpgScript.Text text = f_scripts[f_scriptNo].GetText(GetVariableValue(f_data.paramList[0]), 0);
            RpgScript.Text addText = f_scripts[f_scriptNo].GetText(GetVariableValue(f_data.paramList[1]), 0);
            f_selectMenuAddress = f_data.paramList[2];

            if (Work.okDialog == null)
            {
                Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
            }

            Work.okDialog.SetMessage(text.message);
            Work.okDialog.Open(Define.LAYER_UI);

        }

        // ショップOKダイアログの終了を待つ。
        private void Command_ShopDialogWait()
        {
            // Both this command and Command_OKDialogOpen use Work.okDialog, so the OK dialog's
            // wait handles closing and writing the result.
            Command_OKDialogWait();

        }
        #endregion

        #region アイテム図鑑コマンド

        // アイテム図鑑を開く。
        private void Command_DocumentViewOpen()
		{
			// Two phases: the first call closes the game menu, hides the direction key and starts
			// a fade-out with 5 passed as its argument; later calls wait for the transition to
			// stop before creating the view.
			f_loopEnded = true;
			if(f_commandTime == 0)
            {
                Work.gameMenu.Close();
                Work.directionKey.Hide();
			    Work.transition.FadeOut(5);
			}
			else if(!Work.transition.IsPlaying())
			{
				Work.stageLight.Hide();
				int itemType = GetVariableValue(f_data.paramList[0]);
				// The view task is kept in Work.documentViewSub, which Command_DocumentViewWait
				// polls.
				Work.documentViewSub = AddTask(typeof(DocumentViewSub)) as DocumentViewSub;
				Work.documentViewSub.SetItemType(itemType);
				f_loopEnded = false;
				f_commandRunning = false;
			}
		}

		// アイテム図鑑の終了を待つ。
		private void Command_DocumentViewWait()
		{
			// While the view is alive and not exited, the command keeps waiting. When it exits,
			// the field is cleared, the stage light is shown and a fade-in starts, and the command
			// finishes only once that fade-in has stopped.
			f_loopEnded = true;
			if(Work.documentViewSub != null)
			{
				if(Work.documentViewSub.IsExited())
				{
					Work.documentViewSub = null;
					Work.stageLight.Show();
					Work.transition.FadeIn(5);
				}
			}
			else if(!Work.transition.IsPlaying())
			{
				f_loopEnded = false;
				f_commandRunning = false;
			}
		}
        #endregion

        #region マップ閲覧コマンド

        // マップ閲覧を開く。
        private void Command_MapViewOpen()
        {
            // Same two-phase open as the document view: fade out first, then create the map view
            // and pass it the resolved map type.
            f_loopEnded = true;
            if (f_commandTime == 0)
            {
                Work.gameMenu.Close();
                Work.directionKey.Hide();
                Work.transition.FadeOut(5);
            }
            else if (!Work.transition.IsPlaying())
            {
                Work.stageLight.Hide();
                int mapType = GetVariableValue(f_data.paramList[0]);
                Work.mapView = AddTask(typeof(MapView)) as MapView;
                Work.mapView.SetItemType(mapType);
                f_loopEnded = false;
                f_commandRunning = false;
            }
        }

        // マップ閲覧の終了を待つ。
        private void Command_MapViewWait()
        {
            // Same as the document view's wait: clear the field on exit, show the light, fade in,
            // and finish once the transition has stopped.
            f_loopEnded = true;
            if (Work.mapView != null)
            {
                if (Work.mapView.IsExited())
                {
                    Work.mapView = null;
                    Work.stageLight.Show();
                    Work.transition.FadeIn(5);
                }
            }
            else if (!Work.transition.IsPlaying())
            {
                f_loopEnded = false;
                f_commandRunning = false;
            }
        }
        #endregion

        #region 制限時間タイマーコマンド

        // 制限時間タイマーを表示する。
        private void Command_LimitTimerShow()
		{
			// Visibility changes only when Work.limitTimer exists; otherwise the command finishes
			// with no effect.
			f_commandRunning = false;

			if(Work.limitTimer != null)
			{
				Work.limitTimer.Show();
			}
		}

		// 制限時間タイマーを非表示にする。
		private void Command_LimitTimerHide()
		{
			f_commandRunning = false;

			if(Work.limitTimer != null)
			{
				Work.limitTimer.Hide();
			}
		}
		#endregion

		#region ショップコマンド

		// ショップを開く。
		private void Command_ShopOpen()
		{
			f_commandRunning = false;

			// A shop is created only when none exists; if one is already open, the item-type
			// parameter is not read.
			if(Work.shop == null)
			{
				int shopItemType = GetVariableValue(f_data.paramList[0]);
				Work.shop = AddTask(typeof(Shop)) as Shop;
				Work.shop.SetShopItemType(shopItemType);
			}
		}

		// ショップの終了を待つ。
		private void Command_ShopWait()
		{
			// The call that sees the shop exited clears the field but keeps waiting; the next call
			// takes the else branch and finishes, so the command ends one call after the exit.
			f_loopEnded = true;
			if(Work.shop != null)
			{
				if(Work.shop.IsExited())
				{
					Work.shop = null;
				}
			}
			else
			{
				f_loopEnded = false;
				f_commandRunning = false;
			}
		}
		#endregion

		#region クレジットコマンド

		// クレジットを作成する。
		private void Command_CreditCreate()
		{
			f_commandRunning = false;

			// Only one credit is kept; any earlier one is exited before a new one is created.
			if(f_credit != null)
			{
				f_credit.Exit();
				f_credit = null;
			}

			f_credit = AddTask(typeof(Credit)) as Credit;
		}

		// クレジットを作成するのを待つ。
		private void Command_CreditCreateWait()
		{
			// With no credit the command finishes without setting f_loopEnded; otherwise it waits
			// until the credit reports that it has loaded.
			if(f_credit != null)
			{
				f_loopEnded = true;
				if(f_credit.IsLoaded())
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

		// クレジットを削除する。
		private void Command_CreditDelete()
		{
			f_commandRunning = false;

			if(f_credit != null)
			{
				f_credit.Exit();
				f_credit = null;
			}
		}

		// クレジットのテキストを設定する。
		private void Command_CreditTextSet()
		{
			f_commandRunning = false;

			if(f_credit != null)
			{
				RpgScript.Text text = f_scripts[f_scriptNo].GetText(GetVariableValue(f_data.paramList[0]), 0);
				f_credit.SetText(text.message);
			}
		}

		// クレジットのテキストの座標を設定する。
		private void Command_CreditTextPositionSet()
		{
			f_commandRunning = false;

			if(f_credit != null)
			{
				int x = GetVariableValue(f_data.paramList[0]);
				int y = GetVariableValue(f_data.paramList[1]);
				// Every credit text position command uses z -2, and every picture position command
				// uses z -1.
				f_credit.SetPositionOfText(x, y, -2f);
			}
		}

		// クレジットのテキストの座標を移動する。
		private void Command_CreditTextPositionMove()
		{
			f_commandRunning = false;

			if(f_credit != null)
			{
				int x = GetVariableValue(f_data.paramList[0]);
				int y = GetVariableValue(f_data.paramList[1]);
				int time = GetVariableValue(f_data.paramList[2]);
				// The text moves linearly over the resolved time, with InterpolationLoopType.None.
				f_credit.MovePositionOfText(x, y, -2f, time, Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType.None, 0);
			}
		}

		// クレジットのテキストの座標を移動するのを待つ。
		private void Command_CreditTextPositionMoveWait()
		{
			// Waits until the text stops moving; with no credit it finishes at once.
			if(f_credit != null)
			{
				f_loopEnded = true;
				if(!f_credit.IsPositionMovingOfText())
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

		// クレジットのテキストの透明度を設定する。
		private void Command_CreditTextAlphaSet()
		{
			f_commandRunning = false;

			if(f_credit != null)
			{
				int alpha = GetVariableValue(f_data.paramList[0]);
				// The parameter is a percentage, and dividing by 100f gives a float fraction.
				// Example: 50 becomes 0.5f.
				f_credit.SetAlphaOfText(alpha / 100f);
			}
		}

		// クレジットのテキストの透明度を移動する。
		private void Command_CreditTextAlphaMove()
		{
			f_commandRunning = false;

			if(f_credit != null)
			{
				int alpha = GetVariableValue(f_data.paramList[0]);
				int time = GetVariableValue(f_data.paramList[1]);
				// Uses the same percentage conversion as the instant set, spread over the resolved
				// time.
				f_credit.MoveAlphaOfText(alpha / 100f, time, Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType.None, 0);
			}
		}

		// クレジットのテキストの透明度を移動するのを待つ。
		private void Command_CreditTextAlphaMoveWait()
		{
			// Waits until the text's alpha stops changing; with no credit it finishes at once.
			if(f_credit != null)
			{
				f_loopEnded = true;
				if(!f_credit.IsAlphaMovingOfText())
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

		// クレジットのテキストを表示する。
		private void Command_CreditTextShow()
		{
			f_commandRunning = false;

			if(f_credit != null)
			{
				f_credit.ShowText();
			}
		}

		// クレジットのテキストを非表示にする。
		private void Command_CreditTextHide()
		{
			f_commandRunning = false;

			if(f_credit != null)
			{
				f_credit.HideText();
			}
		}

		// クレジットの画像を設定する。
		private void Command_CreditPictureSet()
		{
			f_commandRunning = false;

			if(f_credit != null)
			{
				int pictureNo = GetVariableValue(f_data.paramList[0]);
				// The picture number is passed to SetPicture as resolved.
				f_credit.SetPicture(pictureNo);
			}
		}

		// クレジットの画像の座標を設定する。
		private void Command_CreditPicturePositionSet()
		{
			f_commandRunning = false;

			if(f_credit != null)
			{
				int x = GetVariableValue(f_data.paramList[0]);
				int y = GetVariableValue(f_data.paramList[1]);
				f_credit.SetPositionOfPicture(x, y, -1f);
			}
		}

		// クレジットの画像の座標を移動する。
		private void Command_CreditPicturePositionMove()
		{
			f_commandRunning = false;

			if(f_credit != null)
			{
				int x = GetVariableValue(f_data.paramList[0]);
				int y = GetVariableValue(f_data.paramList[1]);
				int time = GetVariableValue(f_data.paramList[2]);
				// The picture moves like the text, but at z -1.
				f_credit.MovePositionOfPicture(x, y, -1f, time, Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType.None, 0);
			}
		}

		// クレジットの画像の座標を移動するのを待つ。
		private void Command_CreditPicturePositionMoveWait()
		{
			if(f_credit != null)
			{
				f_loopEnded = true;
				if(!f_credit.IsPositionMovingOfPicture())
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

		// クレジットの画像の透明度を設定する。
		private void Command_CreditPictureAlphaSet()
		{
			f_commandRunning = false;

			if(f_credit != null)
			{
				int alpha = GetVariableValue(f_data.paramList[0]);
				// Percentage as with the text. Example: 100 becomes 1f.
				f_credit.SetAlphaOfPicture(alpha / 100f);
			}
		}

		// クレジットの画像の透明度を移動する。
		private void Command_CreditPictureAlphaMove()
		{
			f_commandRunning = false;

			if(f_credit != null)
			{
				int alpha = GetVariableValue(f_data.paramList[0]);
				int time = GetVariableValue(f_data.paramList[1]);
				f_credit.MoveAlphaOfPicture(alpha / 100f, time, Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType.None, 0);
			}
		}

		// クレジットの画像の透明度を移動するのを待つ。
		private void Command_CreditPictureAlphaMoveWait()
		{
			// Waits until the picture's alpha stops changing; with no credit it finishes at once.
			if(f_credit != null)
			{
				f_loopEnded = true;
				if(!f_credit.IsAlphaMovingOfPicture())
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

		// クレジットの画像を表示する。
		private void Command_CreditPictureShow()
		{
			f_commandRunning = false;

			if(f_credit != null)
			{
				f_credit.ShowPicture();
			}
		}

		// クレジットの画像を非表示にする。
		private void Command_CreditPictureHide()
		{
			f_commandRunning = false;

			if(f_credit != null)
			{
				f_credit.HidePicture();
			}
		}

		#endregion

		#region チュートリアルメッセージ

		// チュートリアルメッセージを出力する。
		private void Command_TutorialMessageOpen()
		{
			// In normal play the first call plays the exclamation sound, clears the message and
			// opens the window, and later calls finish once the window reports opened. Under skip
			// the window is never opened.
			if(!f_skipped)
			{
				f_loopEnded = true;

				if(f_commandTime == 0)
				{
					sound.effect.PlayOneShot(Define.SE_EXCLAMATION, 1f);
					Work.tutorialWindow.ResetMessage();
					Work.tutorialWindow.Open();
					// Returning here keeps the first call from testing IsOpened on a window whose
					// opening has only just started.
					return;
				}

				if(Work.tutorialWindow.IsOpened())
				{
					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
			else
			{
				f_loopEnded = false;
				f_commandRunning = false;
			}
		}

		// チュートリアルメッセージを再生する。
		private void Command_TutorialMessagePlay()
		{
			if(!f_skipped)
			{
				f_loopEnded = true;

				if(f_commandTime == 0)
				{
					// paramList[0] gives the message number, and paramList[1] to [4] give
					// replacement string numbers; missing ones become -1. PlayTutorialMessage
					// reads these for every part of the message.
					f_messageNo = GetVariableValue(f_data.paramList[0]);
					f_messageIndex = 0;

					for(int i=0; i<4; i++)
					{
						f_messageReplaceStringNos[i] = (f_data.paramList.Count > i + 1) ? GetVariableValue(f_data.paramList[i + 1]) : -1;
					}

					// The post-increment fetches part 0 and leaves f_messageIndex at 1 for the
					// next advance.
					RpgScript.Text scriptText = f_scripts[f_scriptNo].GetText(f_messageNo, f_messageIndex++);
					if(scriptText != null)
					{
						PlayTutorialMessage(scriptText);
					}
					return;
				}

				// Input is checked only after the current part has been fully output.
				if(Work.tutorialWindow.IsMessageOutputCompleted())
				{
					TouchPanel.TouchStatus touchStatus = input.touchPanel.GetTouchStatus(0);
					bool isDecide = false;
					// Releasing a touch, pressing A or pressing any button advances at once.
					if(touchStatus == TouchPanel.TouchStatus.Ended || input.joypad.IsButtonDown(Joypad.Button.A) || input.joypad.IsAnyButtonDown())
					{
						isDecide = true;
					}
					else if(touchStatus == TouchPanel.TouchStatus.Moved || touchStatus == TouchPanel.TouchStatus.Stationary)
					{
						// Holding a touch advances too; the count is compared before it is
						// increased, so it advances on the held call that follows TOUCH_WAIT_TIME
						// earlier held calls since PlayTutorialMessage reset the counter.
						if(f_touchWaitTime++ >= TOUCH_WAIT_TIME)
						{
							isDecide = true;
						}
					}

					if(isDecide)
					{
						// Fetches the next part of the same message number; the command ends at
						// the first index that returns no text.
						RpgScript.Text scriptText = f_scripts[f_scriptNo].GetText(f_messageNo, f_messageIndex++);
						if(scriptText != null)
						{
							PlayTutorialMessage(scriptText);
						}
						else
						{
							f_loopEnded = false;
							f_commandRunning = false;
                        }
					}
				}
			}
			else
			{
				f_loopEnded = false;
				f_commandRunning = false;
			}
		}

		// チュートリアルメッセージを閉じる。
		private void Command_TutorialMessageClose()
		{
			// Works like Command_MessageClose, but closes only the tutorial window.
			if(!f_skipped)
			{
				f_loopEnded = true;

				if(f_commandTime == 0)
				{
					if(Work.tutorialWindow.IsOpened())
					{
						Work.tutorialWindow.ResetSpeakerName();
						Work.tutorialWindow.ResetMessage();
						Work.tutorialWindow.Close();
					}
					else
					{
						f_loopEnded = false;
						f_commandRunning = false;
					}
				}
				else if(Work.tutorialWindow.IsClosed())
				{
					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
			else
			{
				f_loopEnded = false;
				f_commandRunning = false;

				Work.tutorialWindow.ResetSpeakerName();
				Work.tutorialWindow.ResetMessage();
				Work.tutorialWindow.Close();
			}
		}

		// チュートリアルメッセージの座標を設定する。
		private void Command_TutorialMessagePositionSet()
		{
			f_commandRunning = false;

			if(Work.tutorialWindow != null)
			{
				int x = GetVariableValue(f_data.paramList[0]);
				int y = GetVariableValue(f_data.paramList[1]);
				// z is optional and defaults to 0 when paramList has only two entries.
				int z = f_data.paramList.Count > 2 ? GetVariableValue(f_data.paramList[2]) : 0;
				Work.tutorialWindow.SetPosition(x, y, z);
			}
		}

		// チュートリアル矢印の座標を設定する。
		private void Command_TutorialArrowPositionSet()
		{
			f_commandRunning = false;

			if(Work.tutorialWindow != null)
			{
				int x = GetVariableValue(f_data.paramList[0]);
				int y = GetVariableValue(f_data.paramList[1]);
				int z = f_data.paramList.Count > 2 ? GetVariableValue(f_data.paramList[2]) : 0;
				Work.tutorialWindow.SetArrowPosition(x, y, z);
			}
		}

		// チュートリアル矢印の座標をキャラクターに設定する。
		private void Command_TutorialArrowPositionSetToCharacter()
		{
			f_commandRunning = false;

			// paramList[0] is cast to Character.Type to find the character, and the helper reads
			// an optional offset from paramList[1].
			Character.Type type = (Character.Type)GetVariableValue(f_data.paramList[0]);
			SetTutorialArrowPositionToMapObject(GetCharacter(type), f_data.paramList);
		}

		// チュートリアル矢印の座標を敵に設定する。
		private void Command_TutorialArrowPositionSetToEnemy()
		{
			f_commandRunning = false;

			int no = GetVariableValue(f_data.paramList[0]);
			SetTutorialArrowPositionToMapObject(GetEnemy(no), f_data.paramList);
		}

		// チュートリアル矢印の座標をアイテムに設定する。
		private void Command_TutorialArrowPositionSetToItem()
		{
			f_commandRunning = false;

			int no = GetVariableValue(f_data.paramList[0]);
			SetTutorialArrowPositionToMapObject(GetItem(no), f_data.paramList);
		}

		// チュートリアル矢印の座標をギミックに設定する。
		private void Command_TutorialArrowPositionSetToGimmick()
		{
			f_commandRunning = false;

			int no = GetVariableValue(f_data.paramList[0]);
			SetTutorialArrowPositionToMapObject(GetGimmick(no), f_data.paramList);
		}

		// マップに配置されるオブジェクトにチュートリアル矢印の座標を設定する。
		private void SetTutorialArrowPositionToMapObject(MapObject mapObject, List<int> paramList)
		{
            // If no object is found, nothing is changed and the command still finishes.
            if (mapObject != null)
			{
				// The optional offset is added to a base of 24. Example: an offset of 8 gives 32.
				int offset = paramList.Count > 1 ? GetVariableValue(paramList[1]) : 0;

				Work.tutorialWindow.SetArrowPosition(mapObject, 24 + offset);
			}
		}

		// チュートリアル矢印の座標を移動する。
		private void Command_TutorialArrowPositionMove()
		{
			f_commandRunning = false;
		}

		// チュートリアル矢印の座標を移動するのを待つ。
		private void Command_TutorialArrowPositionMoveWait()
		{
			f_commandRunning = false;
		}

		// チュートリアル矢印の向き（Z軸の回転角）を設定する。
		private void Command_TutorialArrowRotationSet()
		{
			f_commandRunning = false;

			if(Work.tutorialWindow != null)
			{
				// The resolved value is passed as the arrow's Z-axis rotation.
				int rz = GetVariableValue(f_data.paramList[0]);
				Work.tutorialWindow.SetArrowRotation(rz);
			}
		}

		// チュートリアル矢印を表示する。
		private void Command_TutorialArrowShow()
		{
			f_commandRunning = false;

			if(Work.tutorialWindow != null)
			{
				Work.tutorialWindow.ShowArrow();
			}
		}

		// チュートリアル矢印を非表示にする。
		private void Command_TutorialArrowHide()
		{
			f_commandRunning = false;

			if(Work.tutorialWindow != null)
			{
				Work.tutorialWindow.HideArrow();
			}
		}

		// チュートリアルターゲットの座標を設定する。
		private void Command_TutorialTargetPositionSet()
		{
			f_commandRunning = false;

			if(Work.tutorialWindow != null)
			{
				int x = GetVariableValue(f_data.paramList[0]);
				int y = GetVariableValue(f_data.paramList[1]);
				// z is optional and defaults to 0, as for the window and arrow positions.
				int z = f_data.paramList.Count > 2 ? GetVariableValue(f_data.paramList[2]) : 0;
				Work.tutorialWindow.SetTargetPosition(x, y, z);
			}
		}

		// チュートリアルターゲットの座標をキャラクターに設定する。
		private void Command_TutorialTargetPositionSetToCharacter()
		{
			f_commandRunning = false;

			// As with the arrow, paramList[0] picks the character and paramList[1] is an optional
			// offset.
			Character.Type type = (Character.Type)GetVariableValue(f_data.paramList[0]);
			SetTutorialTargetPositionToMapObject(GetCharacter(type), f_data.paramList);
		}

		// チュートリアルターゲットの座標を敵に設定する。
		private void Command_TutorialTargetPositionSetToEnemy()
		{
			f_commandRunning = false;

			int no = GetVariableValue(f_data.paramList[0]);
			SetTutorialTargetPositionToMapObject(GetEnemy(no), f_data.paramList);
		}

		// チュートリアルターゲットの座標をアイテムに設定する。
		private void Command_TutorialTargetPositionSetToItem()
		{
			f_commandRunning = false;

			int no = GetVariableValue(f_data.paramList[0]);
			SetTutorialTargetPositionToMapObject(GetItem(no), f_data.paramList);
		}

		// チュートリアルターゲットの座標をギミックに設定する。
		private void Command_TutorialTargetPositionSetToGimmick()
		{
			f_commandRunning = false;

			int no = GetVariableValue(f_data.paramList[0]);
			SetTutorialTargetPositionToMapObject(GetGimmick(no), f_data.paramList);
		}

		// マップに配置されるオブジェクトにチュートリアルターゲットの座標を設定する。
		private void SetTutorialTargetPositionToMapObject(MapObject mapObject, List<int> paramList)
		{
            if (mapObject != null)
			{
				// The offset is added to a base of 12, half the arrow's base. Example: an offset
				// of -4 gives 8.
				int offset = paramList.Count > 1 ? GetVariableValue(paramList[1]) : 0;
                
				Work.tutorialWindow.SetTargetPosition(mapObject, 12 + offset);
			}
		}

		// チュートリアルターゲットの座標を移動する。
		private void Command_TutorialTargetPositionMove()
		{
			f_commandRunning = false;
		}

		#endregion
        #endregion
    }
}
