/*
 * Declares the callback that receives a code found through a URL.
 */
namespace Batch
{
	public delegate void RedeemURLCodeFoundHandler(string code);
}
