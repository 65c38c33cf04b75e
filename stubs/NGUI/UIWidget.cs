// Stand-in for NGUI's UIWidget (no engine/SDK here): a coloured rectangle of width x height centred on its transform.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public enum Pivot {
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight
	}

	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
}
