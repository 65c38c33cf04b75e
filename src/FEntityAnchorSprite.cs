/// <summary>
/// Links an entity's visual to one anchor in a SpriteEngine, identified by anchorId.
/// </summary>
public struct FEntityAnchorSprite
{
	public int anchorId;

	public SpriteEngine engine;
}
