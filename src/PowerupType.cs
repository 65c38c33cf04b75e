/// <summary>
/// Names the six powerup kinds, with Size as the zero default.
/// </summary>
public enum PowerupType
{
	Size,
	Disco,
	Speed,
	Freeze,
	Magnet,
	ExtraTime
}
