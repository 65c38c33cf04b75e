// Stand-in for NGUI's UILabel (no engine/SDK here): a widget holding its text.
public class UILabel : UIWidget {
	public string text = "";
}
