/*
 * Declares the callback for a failed code redemption, carrying the code, the broad FailReason and
 * a CodeErrorInfo.
 */
namespace Batch
{
	public delegate void RedeemCodeFailedHandler(string code, FailReason reason, CodeErrorInfo infos);
}
