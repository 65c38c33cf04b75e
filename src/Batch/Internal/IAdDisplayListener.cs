/*
 * Defines the five notifications an ad display reports: nothing shown, shown, closed, cancelled
 * and clicked.
 */
namespace Batch.Internal
{
	public interface IAdDisplayListener
	{
		void FireNoAdDisplayed();

		void FireAdDisplayed();

		void FireAdClosed();

		void FireAdCancelled();

		void FireAdClicked();
	}
}
