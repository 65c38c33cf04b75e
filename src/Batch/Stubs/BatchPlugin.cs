// Stand-in for the Batch SDK's plugin component (no engine/SDK here): kept in the game project because its Ads use Batch.AdMoment.
using UnityEngine;

namespace Batch {
	public class BatchPlugin : MonoBehaviour {
		private BatchAds ads = new BatchAds();

		public BatchAds Ads {
			get { return ads; }
		}
	}
}
