/// <summary>
/// Picks how effect text is displayed, either the default style or bouncing.
/// </summary>
public enum EffectTextStyle
{
	Default,
	Bounce
}
