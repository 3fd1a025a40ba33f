using System.Collections.Generic;

namespace Evlelia
{

/// <summary>
/// A number lock: the script sets the digits of the answer (1 to 9), the player keys in as many
/// digits and decides. The same digits in the same order succeed; anything else fails.
/// </summary>
public class MgNumericInput : MgBase
{
	private const int NUMBER_MAX		= 9;
	
	private const int BUTTON_DELETE		= 9;
	
	/// <summary>
	/// Button i below BUTTON_DELETE keys in the digit i + 1; the pad walks them three a row.
	/// </summary>
	private static readonly string[] ButtonNames = {
		"button_number_1",
		"button_number_2",
		"button_number_3",
		"button_number_4",
		"button_number_5",
		"button_number_6",
		"button_number_7",
		"button_number_8",
		"button_number_9",
		"button_delete",
		"button_enter",
		"button_cancel",
	};
	
	private List<int>	f_numbers		= new List<int>();
	private List<int>	f_inputNumbers	= new List<int>();
	
	public override void OnAwake()
	{
		base.OnAwake();
		SetName( "MgNumericInput" );
		f_buttonNames = ButtonNames;
		f_buttonColumnNum = 3;
	}
	
	protected override string GetPrefabName()
	{
		return "MenuPrefabs/Games/mg_numeric_input";
	}
	
	public override void Open()
	{
		f_inputNumbers.Clear();
		base.Open();
	}
	
	protected override void _Play()
	{
		base._Play();
		// Digits past the length of the answer are not taken.
		PlayEntry( f_inputNumbers, BUTTON_DELETE, 1, GetInputLength() );
	}
	
	private int GetInputLength()
	{
		return ( f_numbers.Count > 0 ) ? f_numbers.Count : NUMBER_MAX;
	}
	
	protected override bool IsEntryRight()
	{
		if( f_inputNumbers.Count != f_numbers.Count ) {
			return false;
		}
		for( int i = 0; i < f_numbers.Count; i++ ) {
			if( f_inputNumbers[i] != f_numbers[i] ) {
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// The keyed digits, then a dash for each digit still to key.
	/// </summary>
	protected override void UpdateDisplay()
	{
		string text = string.Empty;
		for( int i = 0; i < f_inputNumbers.Count; i++ ) {
			text += f_inputNumbers[i];
		}
		for( int i = f_inputNumbers.Count; i < f_numbers.Count; i++ ) {
			text += "-";
		}
		f_sprite.SetText( text, "text_number" );
	}
	
	/// <summary>
	/// Adds a digit (1 to 9) to the end of the answer; other values are not taken.
	/// </summary>
	public void SetNumber( int number )
	{
		if( number >= 1 && number <= 9 && f_numbers.Count < NUMBER_MAX ) {
			f_numbers.Add( number );
			UpdateDisplay();
		}
	}
	/// <summary>
	/// Takes the digit out of the answer again.
	/// </summary>
	public void ResetNumber( int number )
	{
		if( f_numbers.Remove( number ) ) {
			UpdateDisplay();
		}
	}
}

}
