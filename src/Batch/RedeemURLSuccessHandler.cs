/*
 * Declares the callback for a successful URL redemption, carrying the code and its Offer.
 */
namespace Batch
{
	public delegate void RedeemURLSuccessHandler(string code, Offer offer);
}
