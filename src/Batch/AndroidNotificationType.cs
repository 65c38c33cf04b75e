/*
 * Holds Android notification features as bit flags; Sound, Vibrate, Lights and Alert are distinct
 * powers of two, so they combine with bitwise OR, and None is zero.
 */
namespace Batch
{
	public enum AndroidNotificationType
	{
		None = 0,
		Sound = 1,
		Vibrate = 2,
		Lights = 4,
		Alert = 8
	}
}
