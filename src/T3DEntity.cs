/// <summary>
/// Requires every 3D entity to provide a destroy call.
/// </summary>
public interface T3DEntity
{
	void destroy();
}
