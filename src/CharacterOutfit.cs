/// <summary>
/// Names character outfits with explicit values; DEFAULT is zero and the others are numbered one to
/// five.
/// </summary>
public enum CharacterOutfit
{
	DEFAULT = 0,
	Clerk = 1,
	Butcher = 2,
	Thief = 3,
	MallCop = 4,
	Disco = 5
}
