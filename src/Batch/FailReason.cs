/*
 * Lists the broad failure reasons that the redeem and restore failure callbacks receive.
 */
namespace Batch
{
	public enum FailReason
	{
		NETWORK_ERROR,
		INVALID_API_KEY,
		DEACTIVATED_API_KEY,
		INVALID_CODE,
		UNEXPECTED_ERROR,
		MISMATCH_CONDITIONS
	}
}
