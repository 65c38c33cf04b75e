// Stand-in for the Batch SDK's ads module (no engine/SDK here): Setup makes an ad ready; Display shows it and uses it up.
using System;

namespace Batch {
	public class BatchAds {
		private bool ready;

		public void Setup() {
			ready = true;
		}

		public bool HasAdReadyForMoment(AdMoment _moment) {
			return ready;
		}

		public void Display(AdMoment _moment) {
			if (!ready) {
				return;
			}
			ready = false;
			Console.WriteLine("[Batch] shows ad for moment " + _moment);
		}
	}
}
