// Stand-in for NGUI's UILabel: keeps its text and style; draws nothing.
public class UILabel : UIWidget
{
	public string text = string.Empty;
	public int fontSize = 16;
	public NGUIText.Alignment alignment;
}

public static class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Right, Justified }
}
