// Stand-in for NGUI's UISprite (no engine/SDK here): a widget; only its colour is used.
public class UISprite : UIWidget {
}
