// Stand-in for the SimpleFacebookUnity sign-in SDK (no engine/SDK here): not rebuilt; the empty class only makes the namespace visible to other assemblies.
namespace SimpleFacebookUnity {
	internal class Empty {
	}
}
