/// <summary>
/// Holds four unsigned 32-bit words, A through D, as an internal value type that is copied on
/// assignment.
/// </summary>
internal struct ABCDStruct
{
	public uint A;
	public uint B;
	public uint C;
	public uint D;
}
