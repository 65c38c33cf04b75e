/// <summary>
/// An event object that carries one integer with its type; Lantalin's BoughtItem handler charges
/// this value in coins.
/// </summary>
public class IntPEventObject : PEventObject {
	public int value;

	public IntPEventObject(PEvent _type, int _value) : base(_type) {
		value = _value;
	}
}
