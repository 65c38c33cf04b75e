/*
 * Declares the callback for a failed URL redemption, with the same code, reason and info
 * parameters as a failed code redemption.
 */
namespace Batch
{
	public delegate void RedeemURLFailedHandler(string code, FailReason reason, CodeErrorInfo infos);
}
