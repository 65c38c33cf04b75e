/// <summary>
/// Lists iOS devices in a different order from Devices, so a name shared by both enums maps to a
/// different integer in each.
/// </summary>
public enum Devices_old
{
	iPad1Gen,
	iPad2Gen,
	iPadUnknown,
	iPhone,
	iPhone3G,
	iPhone3GS,
	iPhone4,
	iPhone4S,
	iPhoneUnknown,
	iPodTouch1Gen,
	iPodTouch2Gen,
	iPodTouch3Gen,
	iPodTouch4Gen,
	iPodTouchUnknown,
	ios_Unknown,
	ios_Desktop,
	ios_Simulator
}
