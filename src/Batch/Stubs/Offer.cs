// Stand-in for the Batch SDK's Offer (no engine/SDK here): only named by the game's Batch delegates.
namespace Batch {
	public class Offer {
	}
}
