// Stand-in for the Photon game-server client (no engine/SDK here): not rebuilt; the empty class only makes the namespace visible to other assemblies.
namespace ExitGames.Client.Photon {
	internal class Empty {
	}
}
