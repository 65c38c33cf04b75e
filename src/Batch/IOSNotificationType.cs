/*
 * Holds iOS notification features as bit flags; Badge, Sound and Alert are 1, 2 and 4, so they
 * combine with bitwise OR, and None is zero.
 */
namespace Batch
{
	public enum IOSNotificationType
	{
		None = 0,
		Badge = 1,
		Sound = 2,
		Alert = 4
	}
}
