/// <summary>
/// An event handed to Lantalin.dispatchEvent; listeners are picked by its type.
/// </summary>
public class PEventObject {
	public PEvent type;

	public PEventObject(PEvent _type) {
		type = _type;
	}
}
