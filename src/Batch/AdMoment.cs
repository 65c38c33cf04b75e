/*
 * Names ad moments; Default is the only member, so every value is zero unless cast.
 */
namespace Batch
{
	public enum AdMoment
	{
		Default
	}
}
