/// <summary>
/// Requires every 2D entity to provide a destroy call.
/// </summary>
public interface T2DEntity
{
	void destroy();
}
