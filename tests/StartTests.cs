/*
 * Starts the scene, borrows a pooled coin, then starts a game and expects its first room, a player
 * weapon and no logged exceptions.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest {
	[Fact]
	public void startFillsThePoolsAndAGameBuildsItsFirstRoom() {
		startScene();
		Assert.NotNull(PropBreakPool.borrowCoin(Vector3.zero, Quaternion.identity));
		GameModule.startGame();
		Host.Frame();
		Room room = Room.getLatestRoom();
		Assert.NotNull(room);
		Assert.NotNull(GameModule.player.GetComponentInChildren<Weapon>());
		Assert.Empty(Debug.messages.FindAll(m => m.StartsWith("Exception")));
	}
}
