using System;
using System.Collections.Generic;
using UnityEngine;

public class Room : MonoBehaviour {
	private const string ROOMS_FOLDER = "NewRoomLoaderFolder/";

	private static Room latestRoom;

	public event Action thisRoomEnteredEvent;

	[SerializeField] private NextRoomDoor door;
	[SerializeField] private GameObject wall;

	/// <summary>
	/// The room last entered.
	/// </summary>
	public static Room getLatestRoom() {
		return latestRoom;
	}

	/// <summary>
	/// A room prefab from a random selected pack, or from a random unlocked pack when none is selected.
	/// </summary>
	public static GameObject getRandomPrefab() {
		RoomPackData[] packs = RoomPackData.getSelected();
		if (packs.Length == 0) {
			List<RoomPackData> unlocked = new List<RoomPackData>();
			foreach (RoomPackData data in RoomPackData.getData()) {
				if (data.getState() > RoomPackData.RoomPackState.Locked) {
					unlocked.Add(data);
				}
			}
			packs = unlocked.ToArray();
		}

		RoomPackData pack = packs[UnityEngine.Random.Range(0, packs.Length)];
		string[] names = pack.getRoomNames();
		if (names == null || names.Length == 0) {
			RoomPackData.loadRoomNames(pack);
			names = pack.getRoomNames();
		}

		string roomName = names[UnityEngine.Random.Range(0, names.Length)];
		return Resources.Load<GameObject>(ROOMS_FOLDER + pack.getFolderName() + "/" + roomName);
	}

	/// <summary>
	/// Sets the room up without effects; a room not shown hides its activable objects until it is entered.
	/// </summary>
	public void silentSetup(bool _shown) {
		door.setMyRoom(this);

		if (!_shown) {
			foreach (ActivableObject activable in GetComponentsInChildren<ActivableObject>(true)) {
				activable.deactivate();
			}
		}
	}

	public void activate() {
		latestRoom = this;

		foreach (ActivableObject activable in GetComponentsInChildren<ActivableObject>(true)) {
			activable.activate();
		}

		if (thisRoomEnteredEvent != null) {
			thisRoomEnteredEvent();
		}

		door.addHiddenRoom();
	}

	public void lowerWall() {
		wall.SetActive(false);
	}

	public Vector3 getDoorPosition() {
		return door.transform.position;
	}

	private void OnDestroy() {
		if (ReferenceEquals(latestRoom, this)) {
			latestRoom = null;
		}
	}
}
