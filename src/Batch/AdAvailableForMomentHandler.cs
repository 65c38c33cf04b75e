/*
 * Declares the callback signature that receives the AdMoment for which an ad became available.
 */
namespace Batch
{
	public delegate void AdAvailableForMomentHandler(AdMoment moment);
}
