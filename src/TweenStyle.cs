/// <summary>
/// Names the easing curves a tween can use, with linear as the zero default.
/// </summary>
public enum TweenStyle
{
	linear,
	in_out_quad,
	in_quad,
	out_quad,
	in_out_cubic,
	out_bounce,
	ease_in_back,
	ease_out_back,
	ease_in_out_back,
	out_elastic
}
