/*
 * Declares the callback that receives the AdMoment for which an ad failed to load.
 */
namespace Batch
{
	public delegate void FailedToLoadAdForMomentHandler(AdMoment moment);
}
