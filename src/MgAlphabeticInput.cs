using System.Collections.Generic;

namespace Evlelia
{

/// <summary>
/// A letter lock: the player keys in letters, A to Z, in the order they open the lock with and
/// decides. The script reads the order through GetUnlock and tells what it opens; a full entry
/// succeeds, a shorter one fails.
/// </summary>
public class MgAlphabeticInput : MgBase
{
	private const int LETTER_NUM		= 26;
	private const int LETTER_MAX		= 4;
	
	private const int BUTTON_DELETE		= LETTER_NUM;
	private const int BUTTON_ENTER		= LETTER_NUM + 1;
	private const int BUTTON_CANCEL		= LETTER_NUM + 2;
	
	private const int BUTTON_COLUMN_NUM	= 7;
	
	private static string[] ButtonNames;
	
	private List<int>	f_inputLetters	= new List<int>();
	
	public override void OnAwake()
	{
		base.OnAwake();
		SetName( "MgAlphabeticInput" );
		
		// button_letter_a to button_letter_z, then the three controls.
		if( ButtonNames == null ) {
			ButtonNames = new string[LETTER_NUM + 3];
			for( int i = 0; i < LETTER_NUM; i++ ) {
				ButtonNames[i] = "button_letter_" + (char)( 'a' + i );
			}
			ButtonNames[BUTTON_DELETE] = "button_delete";
			ButtonNames[BUTTON_ENTER] = "button_enter";
			ButtonNames[BUTTON_CANCEL] = "button_cancel";
		}
		f_buttonNames = ButtonNames;
		f_buttonColumnNum = BUTTON_COLUMN_NUM;
	}
	
	protected override string GetPrefabName()
	{
		return "MenuPrefabs/Games/mg_alphabetic_input";
	}
	
	public override void Open()
	{
		f_inputLetters.Clear();
		base.Open();
	}
	
	protected override void _Play()
	{
		base._Play();
		
		if( IsCancelKeyDown() ) {
			sound.effect.Play( 22, false, 0f, 0f, 0f, Sound.Effect.Channel.Error );
			Finish( Result.Cancel );
			return;
		}
		
		int button = GetDecidedButton();
		if( button < 0 ) {
			return;
		}
		switch( button ) {
		case BUTTON_DELETE:
			sound.effect.Play( 22, false, 0f, 0f, 0f, Sound.Effect.Channel.Error );
			if( f_inputLetters.Count > 0 ) {
				f_inputLetters.RemoveAt( f_inputLetters.Count - 1 );
			}
			UpdateDisplay();
			break;
		case BUTTON_ENTER:
			sound.effect.Play( 25, false, 0f, 0f, 0f, Sound.Effect.Channel.Error );
			Finish( ( f_inputLetters.Count == LETTER_MAX ) ? Result.Success : Result.Failure );
			break;
		case BUTTON_CANCEL:
			sound.effect.Play( 22, false, 0f, 0f, 0f, Sound.Effect.Channel.Error );
			Finish( Result.Cancel );
			break;
		default:
			sound.effect.Play( 41, false, 0f, 0f, 0f, Sound.Effect.Channel.Error );
			if( f_inputLetters.Count < LETTER_MAX ) {
				f_inputLetters.Add( button );
			}
			UpdateDisplay();
			break;
		}
	}
	
	protected override void UpdateDisplay()
	{
		string text = string.Empty;
		for( int i = 0; i < LETTER_MAX; i++ ) {
			text += ( i < f_inputLetters.Count ) ? (char)( 'A' + f_inputLetters[i] ) : '-';
		}
		f_sprite.SetText( text, "text_letter" );
	}
	
	/// <summary>
	/// The letters keyed in, two decimal places a letter from A = 1 to Z = 26, the first letter
	/// highest: "BAD" gives 20104. 0 when the player backed out.
	/// </summary>
	public int GetUnlock()
	{
		if( f_result == Result.Cancel ) {
			return 0;
		}
		int unlock = 0;
		foreach( int letter in f_inputLetters ) {
			unlock = unlock * 100 + letter + 1;
		}
		return unlock;
	}
}

}
