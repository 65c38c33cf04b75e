// Stand-in for the Batch SDK's CodeErrorInfo (no engine/SDK here): only named by the game's Batch delegates.
namespace Batch {
	public class CodeErrorInfo {
	}
}
