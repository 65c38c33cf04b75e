/*
 * Enumerates the detailed reasons a code redemption can be rejected, covering offer state,
 * targeting and server errors.
 */
namespace Batch
{
	public enum CodeErrorInfoType
	{
		OFFER_PAUSED,
		OFFER_ALREADY_ACQUIRED,
		ALREADY_CONSUMED,
		OFFER_CAPPED,
		OFFER_EXPIRED,
		UNKNOWN_CODE,
		MISSING_CONDITIONS,
		OFFER_UNSUPPORTED,
		OFFER_NOT_STARTED,
		USER_NOT_TARGETED,
		SERVER_ERROR
	}
}
