/*
 * Tests the room flow. Breaking a room's door enters the next room, placed 34 further along z, and
 * prepares another. A new game clears old rooms and parked pieces. Entering a room brings in its
 * props and tells OnRoomActivate listeners. Room packs pick the room prefabs and unlock by count.
 * Tutorial rooms mark props of targeted types with arrows. Helpers find rooms by z, build room
 * prefabs at the origin, break a door with one large hit and count arrow children.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RoomTests : GameTest {
	/// <summary>
	/// Counts onRoomEnter calls so a test can see that a listener was told exactly once.
	/// </summary>
	private class EntryCounter : OnRoomActivate {
		public int entries;

		protected override void onRoomEnter() {
			entries++;
		}
	}

	/// <summary>
	/// Matching is on exact position, so only rooms at x 0 and y 0 are found. The result is null
	/// when no room is at that z.
	/// </summary>
	private static Room roomAt(float _z) {
		return Array.Find(UnityEngine.Object.FindObjectsOfType<Room>(), r => r.transform.position == new Vector3(0f, 0f, _z));
	}

	private static Room build(string _path) {
		return ((GameObject)UnityEngine.Object.Instantiate(Resources.Load(_path), Vector3.zero, Quaternion.identity)).GetComponent<Room>();
	}

	private static void breakDoor(Room _room) {
		// The frame afterwards lets the room switch the tests assert on take place.
		_room.GetComponentInChildren<NextRoomDoor>().GetComponent<AbstractHealth>().changeHealthBy(-1000);
		Host.Frame();
	}

	private static int arrows(Room _room, string _prop) {
		int count = 0;
		// Transform enumerates direct children only, and only names exactly equal to
		// "TutorialArrow(Clone)" are counted.
		foreach (Transform child in _room.transform.Find(_prop)) {
			count += child.name == "TutorialArrow(Clone)" ? 1 : 0;
		}
		return count;
	}

	private static RoomPackData pack(string _folder) {
		// Returns null when no pack has that folder name.
		return Array.Find(RoomPackData.getData(), p => p.getFolderName() == _folder);
	}

	[Fact]
	public void breakingTheDoorEntersThePreparedNextRoom() {
		startScene();
		GameModule.startGame();
		Host.Frame();
		Room first = Room.getLatestRoom();
		Room next = roomAt(34f);
		Assert.NotNull(next);
		Assert.NotSame(first, next);
		List<NextRoomDoor> broken = new List<NextRoomDoor>();
		Action<NextRoomDoor> onBroken = broken.Add;
		NextRoomDoor.doorBroken += onBroken;
		NextRoomDoor door = first.GetComponentInChildren<NextRoomDoor>();
		breakDoor(first);
		NextRoomDoor.doorBroken -= onBroken;

		Assert.Same(next, Room.getLatestRoom());
		Assert.False(first.transform.Find("Wall").gameObject.activeSelf);
		Assert.Equal(new[] { door }, broken.ToArray());
		Assert.NotNull(GameObject.Find("xploTransition(Clone)"));
		Assert.Contains("DoorBreak", AudioController.played);
		Assert.NotNull(roomAt(68f));
	}

	[Fact]
	public void aNewGamePreparesTheSceneAndLeavesOnlyItsRooms() {
		startScene();
		pack("Mall").SetState(RoomPackData.RoomPackState.Selected);
		GameModule.startGame();
		Host.Frame();
		GameObject piece = PropBreakPool.borrowGeneric(Vector3.zero, Quaternion.identity, UvFrame.frameType.Wood);
		GameModule.endGame();
		GameModule.startGame();
		Host.Frame();
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<Room>().Length);
		Assert.False(piece.activeSelf);
		Assert.Equal(Vector3.one * -9999f, piece.transform.position);

		int broken = 0;
		Action<BaseProp> onBroken = delegate { broken++; };
		BaseProp.PropDestroyed += onBroken;
		Weapon weapon = GameModule.player.GetComponentInChildren<Weapon>();
		for (int swing = 0; swing < 4; swing++) {
			weapon.Attack();
			Host.RunFor(1.5f);
		}
		BaseProp.PropDestroyed -= onBroken;
		Assert.Equal(3, broken);
		Assert.Equal(440, ScoreModule.getCurrentScore());
	}

	[Fact]
	public void anEnteredRoomBringsInItsPropsAndTellsItsListeners() {
		startScene();
		Room room = build("NewRoomLoaderFolder/Office/OfficeRoom1");
		// Until the room is activated, the crate stays inactive on layer 20.
		room.silentSetup(false);
		EntryCounter counter = room.transform.Find("Lamp").gameObject.AddComponent<EntryCounter>();
		Host.Frame();
		GameObject crate = room.transform.Find("Crate").gameObject;
		GameObject lid = room.transform.Find("Crate/Lid").gameObject;
		Assert.False(crate.activeSelf);
		Assert.Equal(20, crate.layer);

		// Activation makes this the latest room. It turns on the crate and its lid, keeps the
		// crate parented to the room, sets both to layer 13, tells the counter once and prepares
		// the room at z 34.
		room.activate();
		Assert.Same(room, Room.getLatestRoom());
		Assert.True(crate.activeSelf && lid.activeSelf);
		Assert.Same(room.transform, crate.transform.parent);
		Assert.Equal(13, crate.layer);
		Assert.Equal(13, lid.layer);
		Assert.Equal(1, counter.entries);
		Assert.NotNull(roomAt(34f));

		// On the lowest tier the door skips the transition effect but still plays its sound.
		TheDevice.performanceTier = TheDevice.PerformanceTier.TIER_ZERO;
		breakDoor(room);
		Assert.Same(roomAt(34f), Room.getLatestRoom());
		Assert.Null(GameObject.Find("xploTransition(Clone)"));
		Assert.Contains("DoorBreak", AudioController.played);
	}

	[Fact]
	public void roomsComeFromSelectedPacksElseFromUnlockedOnes() {
		startScene();
		Host.Seed(3);
		for (int i = 0; i < 20; i++) {
			Assert.StartsWith("OfficeRoom", Room.getRandomPrefab().name);
		}
		Assert.Equal(new[] { "OfficeRoom1", "OfficeRoom2" }, pack("Office").getRoomNames());

		pack("Mall").SetState(RoomPackData.RoomPackState.Selected);
		for (int i = 0; i < 20; i++) {
			Assert.Equal("MallRoom1", Room.getRandomPrefab().name);
		}
		GameModule.startGame();
		Host.Frame();
		Room room = Room.getLatestRoom();
		Assert.Equal("MallRoom1(Clone)", room.name);
		// In the started Mall room, the star spawner holds one star boost and no longer has a
		// PropSpawner.
		Transform spawner = room.transform.Find("StarSpawner");
		Assert.Equal(1, spawner.childCount);
		Assert.Equal("CollectableBoostStar(Clone)", spawner.GetChild(0).name);
		Assert.Null(spawner.GetComponent<PropSpawner>());
	}

	[Fact]
	public void roomPacksLoadSortedAndALockOpensAtItsThreshold() {
		startScene();
		RoomPackData[] packs = RoomPackData.getData();
		Assert.Equal(new[] { "Office", "Mall" }, Array.ConvertAll(packs, p => p.getFolderName()));
		Assert.Same(packs, RoomPackData.getData());
		Assert.Equal(1, RoomPackData.unlockedCount);
		RoomPackLock roomLock = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Views/RoomPackLock"))).GetComponent<RoomPackLock>();
		Host.Frame();
		Assert.Equal("UNLOCK 2 ROOMS", roomLock.GetComponentInChildren<UILabel>().text);

		packs[1].SetState(RoomPackData.RoomPackState.Unlocked);
		Host.Frame();
		Assert.True(roomLock == null);
		Assert.Contains("Success", AudioController.played);
		Assert.NotNull(GameObject.Find("BuyEffect(Clone)"));
	}

	[Fact]
	public void packStatesCountFirstUnlocksAndSurviveASave() {
		startScene();
		RoomPackData office = pack("Office");
		RoomPackData mall = pack("Mall");
		Assert.Equal(RoomPackData.RoomPackState.Unlocked, office.getState());
		Assert.Equal(RoomPackData.RoomPackState.Locked, mall.getState());
		List<int> counts = new List<int>();
		Action<int> onCount = counts.Add;
		RoomPackData.unlockedCountChanged += onCount;
		office.SetState(RoomPackData.RoomPackState.Selected);
		mall.SetState(RoomPackData.RoomPackState.Selected);
		mall.SetState(RoomPackData.RoomPackState.Locked);
		mall.SetState(RoomPackData.RoomPackState.Unlocked);
		RoomPackData.unlockedCountChanged -= onCount;
		Assert.Equal(new[] { 2, 3 }, counts.ToArray());
		Assert.Equal(new[] { office }, RoomPackData.getSelected());
		office.saveState();
		mall.saveState();

		// The saved states survive a Host reset: Office is Selected, Mall is Unlocked and the
		// count is 2.
		Host.Reset();
		startScene();
		Assert.Equal(RoomPackData.RoomPackState.Selected, pack("Office").getState());
		Assert.Equal(RoomPackData.RoomPackState.Unlocked, pack("Mall").getState());
		Assert.Equal(2, RoomPackData.unlockedCount);

		Assert.Equal("Office\nRooms", pack("Office").getName());
		Assert.Equal("Office Rooms", pack("Office").getLongName());
		Assert.Equal("Shopping Mall", pack("Mall").getLongName());
		RoomPackData arcade = ((GameObject)UnityEngine.Object.Instantiate(pack("Mall").gameObject)).GetComponent<RoomPackData>();
		arcade.name = "Arcade";
		// sort places the Arcade copy before Mall and Mall after Office, matching the order
		// getData returned.
		Assert.True(RoomPackData.sort(arcade, pack("Mall")) < 0);
		Assert.True(RoomPackData.sort(pack("Mall"), pack("Office")) > 0);
	}

	[Fact]
	public void aLockBelowItsThresholdStaysAndOpensSilentlyWhenAsked() {
		startScene();
		RoomPackData.getData();
		RoomPackLock roomLock = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Views/RoomPackLock"))).GetComponent<RoomPackLock>();
		Host.Frame();
		roomLock.SendMessage("OnClick");
		Assert.Equal(new[] { "ButtonLocked" }, AudioController.played.ToArray());
		roomLock.CheckMyState(true);
		Host.Frame();
		Assert.False(roomLock == null);

		roomLock.HowManyToUnlock = 1;
		roomLock.CheckMyState(true);
		Host.Frame();
		Assert.True(roomLock == null);
		Assert.DoesNotContain("Success", AudioController.played);
	}

	[Fact]
	public void tutorialPropsWaitForTheirTypeToBeTargeted() {
		startScene();
		PropTutorialTargetable.clearTargets();
		Room room = build("NewRoomLoaderFolder/Specials/" + RoomPackData.getRandomSpecialRoom());
		Host.Frame();
		AbstractHealth extinguisher = room.transform.Find("Extinguisher").GetComponent<AbstractHealth>();
		Assert.True(extinguisher.isInvulnerable);
		Assert.Equal(30, room.transform.Find("Sign").GetComponent<AbstractHealth>().currentHealth);

		PropTutorialTargetable.setTargeting(PropType.Sign);
		PropTutorialTargetable.setTargeting(PropType.FireExtinguisher);
		Assert.Equal(1, arrows(room, "Sign"));
		Assert.Equal(1, arrows(room, "Extinguisher"));
		Assert.False(extinguisher.isInvulnerable);
	}

	[Fact]
	public void targetingMarksEachPropOnceAndOnlyInTutorialRooms() {
		startScene();
		PropTutorialTargetable.clearTargets();
		Room office = build("NewRoomLoaderFolder/Office/OfficeRoom1");
		Room room = build("NewRoomLoaderFolder/Specials/tutorialRoom");
		Host.Frame();
		Assert.Null(office.transform.Find("Box").GetComponent<PropTutorialTargetable>());
		Assert.Equal(40, office.transform.Find("Box").GetComponent<AbstractHealth>().currentHealth);
		Assert.Equal(24, room.transform.Find("Box").GetComponent<AbstractHealth>().currentHealth);

		PropTutorialTargetable.setTargeting(PropType.RoomDoor);
		PropTutorialTargetable.setTargeting(PropType.Cart);
		PropTutorialTargetable.setTargeting(PropType.RoomDoor);
		PropTutorialTargetable.setTargeting(PropType.Box);
		Assert.Equal(1, arrows(room, "Door"));
		Assert.Equal(1, arrows(room, "Cart"));
		Assert.Equal(1, arrows(room, "Box"));
		Assert.Equal(0, arrows(room, "Sign"));
		Assert.Equal(0, office.transform.Find("Box").childCount);
		Assert.Equal(new Vector3(0f, 6f, 10f), room.transform.Find("Door").GetChild(0).position);
		Assert.Equal(new Vector3(1f, 3f, 2f), room.transform.Find("Cart").GetChild(0).position);
		Assert.Equal(new Vector3(-1f, 0f, 2f), room.transform.Find("Box").GetChild(0).position);

		// Targets already chosen reach props made later; clearing starts over.
		Room later = build("NewRoomLoaderFolder/Specials/tutorialRoom");
		Assert.Equal(1, arrows(later, "Cart"));
		PropTutorialTargetable.clearTargets();
		Room fresh = build("NewRoomLoaderFolder/Specials/tutorialRoom");
		Assert.Equal(0, arrows(fresh, "Cart"));
		Assert.True(fresh.transform.Find("Extinguisher").GetComponent<AbstractHealth>().isInvulnerable);
	}
}
