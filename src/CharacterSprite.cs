/// <summary>
/// Holds a sprite's integer source rectangle, its x and y draw offsets, and a horizontal advance
/// value.
/// </summary>
public struct CharacterSprite
{
	public int x;

	public int y;

	public int width;

	public int height;

	public int offsetX;

	public int offsetY;

	public int xAdvance;
}
