/// <summary>
/// Names eyewear options; None is zero and DEFAULT is one, so the two are different values.
/// </summary>
public enum EyewearType
{
	None,
	DEFAULT,
	Butcher,
	Disco,
	Star,
	Cop
}
