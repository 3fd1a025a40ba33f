/*
 * Drives a yes/no dialog through the engine loop and checks what the screen dump shows. DialogHost
 * is a Task. On its first update it opens the dialog. Once a menu is decided, it closes the
 * dialog, waits on later updates until the dialog reports closed, records the selected menu and
 * exits it. StartHost resets the engine, adds SystemConfig, loads Data and adds the host, and the
 * tests then step frames and tap buttons by name.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Evlelia.Tests
{

public class DialogTests
{
	/// <summary>
	/// Opens a yes/no dialog the way Main opens its dialogs, and keeps the menu it closed with.
	/// </summary>
	public class DialogHost : Task
	{
		public const string MESSAGE = "Overwrite the save?";
		
		public YesNoDialog	dialog;
		public Dialog.Menu	closedMenu	= Dialog.Menu.None;
		/// <summary>
		/// Set once the dialog has exited; every later update returns at once, so no second dialog
		/// is ever opened.
		/// </summary>
		public bool			closed;
		
		public override void OnUpdate()
		{
			if (closed)
			{
				return;
			}
			if (dialog == null)
			{
				dialog = AddTask(typeof(YesNoDialog)) as YesNoDialog;
				dialog.SetMessage(MESSAGE);
				dialog.Open();
			}
			else if (dialog.IsMenuDecided())
			{
				// Closing and reading the menu happen on separate updates: the selected menu is
				// taken only once IsClosed turns true on a later frame.
				if (dialog.IsOpened())
				{
					dialog.Close();
				}
				else if (dialog.IsClosed())
				{
					closedMenu = dialog.GetSelectedMenu();
					dialog.Exit();
					closed = true;
				}
			}
		}
	}
	
	private static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			EngineLoop.Step();
		}
	}
	
	private static DialogHost StartHost()
	{
		Engine.Reset();
		new GameObject("SystemConfig").AddComponent<SystemConfig>();
		Data.CreateInstance().Load();
		for (int i = 0; i < 600 && Data.IsLoading(); i++)
		{
			EngineLoop.Step();
		}
		return new GameObject("Host").AddComponent<DialogHost>();
	}
	
	[Fact]
	public void OpenDialogShowsItsMessageAndButtons()
	{
		StartHost();
		Run(5);
		
		List<string> screen = Graphic.Dump();
		Assert.Contains(DialogHost.MESSAGE, screen);
		Assert.Contains("button_yes", screen);
		Assert.Contains("button_no", screen);
	}
	
	[Fact]
	public void TapOnButtonClosesDialogWithItsMenu()
	{
		DialogHost host = StartHost();
		Run(5);
		
		Assert.True(UICamera.Tap("button_no"));
		Run(10);
		
		Assert.True(host.closed);
		Assert.Equal(Dialog.Menu.No, host.closedMenu);
		Run(3);
		Assert.DoesNotContain(DialogHost.MESSAGE, Graphic.Dump());
		Assert.DoesNotContain("button_no", Graphic.Dump());
	}
}

}
