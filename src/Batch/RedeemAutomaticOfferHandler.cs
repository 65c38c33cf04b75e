/*
 * Declares the callback that receives an Offer redeemed automatically.
 */
namespace Batch
{
	public delegate void RedeemAutomaticOfferHandler(Offer offer);
}
