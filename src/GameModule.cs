using System;
using UnityEngine;

/// <summary>
/// Starts and ends a game: the first room, the player with the current weapon, and the game events.
/// </summary>
public class GameModule : MonoBehaviour {
	public static event Action gameStarting;
	public static event Action gameEnded;

	public static GameObject player;

	private static GameModule instance;

	private void Awake() {
		instance = this;
	}

	public static void startGame() {
		ScoreModule.reset();
		CoinSpawner.areCoinsAllowed = true;
		MysteryBoxBreakEffect.enableCoins();

		if (player != null) {
			Destroy(player);
		}

		// Prepares the scene: pooled pieces and coins go back, then the last game's rooms go.
		foreach (Transform sceneObject in FindObjectsOfType<Transform>()) {
			sceneObject.SendMessage("OnPrepareScene");
		}
		foreach (Room oldRoom in FindObjectsOfType<Room>()) {
			Destroy(oldRoom.gameObject);
		}

		GameObject roomObject = Instantiate(Room.getRandomPrefab(), Vector3.zero, Quaternion.identity) as GameObject;
		Room firstRoom = roomObject.GetComponent<Room>();
		firstRoom.silentSetup(true);
		firstRoom.activate();

		player = Instantiate(Resources.Load("Player"), Vector3.zero, Quaternion.identity) as GameObject;

		// The clone keeps its "(Clone)" suffix: Weapon.Awake strips those 7 characters.
		GameObject weaponObject = Instantiate(Resources.Load("Weapons/" + WeaponData.currentWeapon), Vector3.zero, Quaternion.identity) as GameObject;
		weaponObject.transform.parent = player.transform;
		weaponObject.GetComponent<Weapon>().BindDamagePointsToPlayer(player.transform);

		if (gameStarting != null) {
			gameStarting();
		}
	}

	public static void endGame() {
		CoinSpawner.areCoinsAllowed = false;
		MysteryBoxBreakEffect.disableCoins();

		if (gameEnded != null) {
			gameEnded();
		}
	}
}
