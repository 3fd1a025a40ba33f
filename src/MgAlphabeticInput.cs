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
		PlayEntry( f_inputLetters, LETTER_NUM, 0, LETTER_MAX );
	}
	
	protected override bool IsEntryRight()
	{
		return f_inputLetters.Count == LETTER_MAX;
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
