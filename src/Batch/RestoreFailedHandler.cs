/*
 * Declares the callback for a failed restore, which receives only a FailReason.
 */
namespace Batch
{
	public delegate void RestoreFailedHandler(FailReason reason);
}
