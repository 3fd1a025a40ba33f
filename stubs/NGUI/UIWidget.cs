// Stand-in for NGUI's UIWidget: keeps its colour; draws nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}
