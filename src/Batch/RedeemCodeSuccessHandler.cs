/*
 * Declares the callback for a successful code redemption, carrying the code and the Offer it
 * produced.
 */
namespace Batch
{
	public delegate void RedeemCodeSuccessHandler(string code, Offer offer);
}
