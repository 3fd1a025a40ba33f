/*
 * Exercises the numeric-entry minigame by touch and by keys, a character's life and condition, and
 * the scroll background's sprites, all through the engine loop. Each test resets the engine, adds
 * SystemConfig and loads Data. It then adds a Task host on a GameObject, and the host creates the
 * object under test as its child task. Frames advance by stepping the loop, and input goes in
 * through UICamera.Tap or Input.SetKey. Results are read from the object itself or from
 * Graphic.Dump, and Dispose resets the engine again.
 */
using UnityEngine;
using Xunit;

namespace Evlelia.Tests
{

public class GameClassTests : System.IDisposable
{
	/// <summary>
	/// Opens the numeric minigame as the script player does, with the answer 3-1-4 set as a
	/// script sets it.
	/// </summary>
	public class NumericInputHost : Task
	{
		public MgNumericInput game;
		
		public override void OnUpdate()
		{
			if (game == null)
			{
				game = AddTask(typeof(MgNumericInput), new object[0]) as MgNumericInput;
				game.SetNumber(3);
				game.SetNumber(1);
				game.SetNumber(4);
				game.Open();
			}
		}
	}
	
	/// <summary>
	/// Makes a character as the script player does.
	/// </summary>
	public class CharacterHost : Task
	{
		public Character character;
		
		public override void OnAwake()
		{
			// The test reads host.character right after AddComponent, before any frame is stepped,
			// so it is made here rather than in OnUpdate.
			character = AddTask(typeof(Character), new object[0]) as Character;
		}
	}
	
	/// <summary>
	/// Leaves no task of these tests running for the next test.
	/// </summary>
	public void Dispose()
	{
		Engine.Reset();
	}
	
	private static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			EngineLoop.Step();
		}
	}
	
	private static void StartEngine()
	{
		Engine.Reset();
		new GameObject("SystemConfig").AddComponent<SystemConfig>();
		Data.CreateInstance().Load();
		// 600 steps is only a cap; the loop ends as soon as loading is done.
		for (int i = 0; i < 600 && Data.IsLoading(); i++)
		{
			EngineLoop.Step();
		}
	}
	
	private static MgNumericInput OpenNumericInput()
	{
		StartEngine();
		NumericInputHost host = new GameObject("Host").AddComponent<NumericInputHost>();
		// Five frames let the host's first update create and open the minigame; the open check
		// stops the test early if it has not opened.
		Run(5);
		Assert.True(host.game.IsOpened());
		return host.game;
	}
	
	/// <summary>
	/// Taps the buttons one a frame, as a finger would.
	/// </summary>
	private static void Tap(params string[] buttonNames)
	{
		foreach (string buttonName in buttonNames)
		{
			// Tap returns false when no shown button has that name, which fails the test with the
			// button named in the message.
			Assert.True(UICamera.Tap(buttonName), "no shown button " + buttonName);
			Run(1);
		}
	}
	
	[Fact]
	public void NumericInputFailsForAWrongNumberAndSucceedsForTheRightOne()
	{
		MgNumericInput game = OpenNumericInput();
		Assert.Equal(MgBase.Result.None, game.GetResult());
		// The display reads 341, which is not the answer 314, so enter gives Failure.
		Tap("button_number_3", "button_number_4", "button_number_1");
		Assert.Contains("341", Graphic.Dump());
		Tap("button_enter");
		Assert.Equal(MgBase.Result.Failure, game.GetResult());
		
		game = OpenNumericInput();
		// 9 is entered and then deleted, leaving 3, 1, 4, so enter succeeds; this checks that
		// delete removes the last digit.
		Tap("button_number_3", "button_number_9", "button_delete", "button_number_1", "button_number_4", "button_enter");
		Assert.Equal(MgBase.Result.Success, game.GetResult());
		
		// Closing takes frames: IsClosed is checked only after three more steps, and by then the
		// keypad's buttons are gone from the dump.
		game.Close();
		Run(3);
		Assert.True(game.IsClosed());
		Assert.DoesNotContain("button_enter", Graphic.Dump());
	}
	
	/// <summary>
	/// Presses and lets go of the keys one at a time, as on a keyboard or a pad.
	/// </summary>
	private static void Press(params KeyCode[] keys)
	{
		foreach (KeyCode key in keys)
		{
			UnityEngine.Input.SetKey(key, true);
			// Two frames held and two released, so the game sees the press and the release on
			// separate frames.
			Run(2);
			UnityEngine.Input.SetKey(key, false);
			Run(2);
		}
	}
	
	[Fact]
	public void NumericInputIsPlayedWithThePadToo()
	{
		MgNumericInput game = OpenNumericInput();
		// The cursor starts on 1, in a keypad three keys a row, then delete, enter and cancel.
		Press(KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.Z);
		Press(KeyCode.LeftArrow, KeyCode.LeftArrow, KeyCode.Z);
		Press(KeyCode.DownArrow, KeyCode.Z);
		Assert.Contains("314", Graphic.Dump());
		// From 4: down to 7, down to delete, right to enter, and Z submits 314 for Success.
		Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.RightArrow, KeyCode.Z);
		Assert.Equal(MgBase.Result.Success, game.GetResult());
		
		game = OpenNumericInput();
		// X cancels the minigame with no digit entered and gives the Cancel result.
		Press(KeyCode.X);
		Assert.Equal(MgBase.Result.Cancel, game.GetResult());
	}
	
	[Fact]
	public void CharacterTakesItsLifeFromItsRowAndReportsItsCondition()
	{
		StartEngine();
		CharacterHost host = new GameObject("Host").AddComponent<CharacterHost>();
		Character character = host.character;
		// SetType leaves the character busy until its setup has run for a few frames, so its
		// values are read only after IsBusy turns false.
		character.SetType(Character.Type.Ahona);
		Assert.True(character.IsBusy());
		Run(5);
		Assert.False(character.IsBusy());
		
		CharacterInfo characterInfo = Data.GetCharacterInfoBySerialNo((int)Character.Type.Ahona);
		Assert.Equal(Character.Type.Ahona, character.GetType());
		Assert.Equal(characterInfo.lifePoint, character.GetLifePointMax());
		Assert.Equal(characterInfo.lifePoint, character.GetLifePoint());
		Assert.Equal(Character.Condition.Fine, character.GetCondition());
		
		// Life bands by share of max: 60% gives Normal, 40% Caution and 10% Danger, and poison
		// overrides the band; with a max of 30 the integer steps set 18, 12 and 3.
		int max = character.GetLifePointMax();
		character.SetLifePoint(max * 6 / 10);
		Assert.Equal(Character.Condition.Normal, character.GetCondition());
		character.SetLifePoint(max * 4 / 10);
		Assert.Equal(Character.Condition.Caution, character.GetCondition());
		character.SetLifePoint(max / 10);
		Assert.Equal(Character.Condition.Danger, character.GetCondition());
		character.SetPoisoned(true);
		Assert.Equal(Character.Condition.Poison, character.GetCondition());
		character.SetPoisoned(false);
	}
	
	[Fact]
	public void TheScrollBackgroundTakesItsTwoSpritesAwayWhenDeleted()
	{
		StartEngine();
		CharacterHost host = new GameObject("Host").AddComponent<CharacterHost>();
		Run(5);
		// The count is taken after the host's five frames, so only what ScrollBg adds is measured:
		// two sprites, and none of them remain two frames after Exit.
		int before = Graphic.GetInstance().GetSprites().Count;
		ScrollBg scrollBg = host.AddTask(typeof(ScrollBg)) as ScrollBg;
		Run(5);
		Assert.Equal(before + 2, Graphic.GetInstance().GetSprites().Count);
		scrollBg.Exit();
		Run(2);
		Assert.Equal(before, Graphic.GetInstance().GetSprites().Count);
	}
}

}
