/// <summary>
/// Names the game modes, with Normal as the zero default.
/// </summary>
public enum GameMode
{
	Normal,
	Endless,
	Pointless,
	PrinterJam,
	Car
}
