/// <summary>
/// Distinguishes video zone kinds, with None as the zero default value.
/// </summary>
public enum ADCVideoZoneType
{
	None,
	Interstitial,
	V4VC
}
