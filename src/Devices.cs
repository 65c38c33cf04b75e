/// <summary>
/// Identifies iOS models and three Android tiers; the unknown iOS cases come first, and ios_Unknown
/// is the zero default.
/// </summary>
public enum Devices
{
	ios_Unknown,
	iPadUnknown,
	iPhoneUnknown,
	iPodTouchUnknown,
	iPad1Gen,
	iPad2Gen,
	iPad4Gen,
	iPhone,
	iPhone3G,
	iPhone3GS,
	iPhone4,
	iPhone4S,
	iPodTouch1Gen,
	iPodTouch2Gen,
	iPodTouch3Gen,
	iPodTouch4Gen,
	android_high,
	android_mid,
	android_low
}
