/*
 * Drives one scripted run of the game through the Host calls, printing state after each step. It
 * resets the scene with a fixed seed and a temporary save folder, builds the camera and the root
 * objects, and then advances frames between calls that act in place of the player's input and the
 * menus. The order matters: the root object's Awake creates the pools and the modules, so the game
 * can only start after the first frame. Each later step reads state that the frames before it
 * produced.
 */
using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The host's part only: the scene's root objects, the frames, and the calls that the absent player
/// input and menus would make. Everything printed is computed by the game's code during this run.
/// </summary>
public static class Program {
	public static void Main() {
		// Seed 1 goes to Random.InitState, so random values repeat from run to run.
		Host.Reset(1);
		Host.DataPath = Path.Combine(Path.GetTempPath(), "room-smash-example");
		// Clearing the saved values after moving the data path keeps coins and settings from an
		// earlier run out of this one.
		PlayerPrefs.DeleteAll();

		GameObject camera = new GameObject("Main Camera");
		// Camera.main picks the enabled camera with this tag, and its size and position decide
		// which renderers count as visible.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 20f;
		camera.transform.position = new Vector3(0f, 5f, -20f);
		new GameObject("NGUI Root");
		// Lantalin's Awake creates the pools and the modules, and the frame that follows runs
		// their Start methods.
		new GameObject("Lantalin").AddComponent<Lantalin>();
		Host.Frame();
		Console.WriteLine("== started: pools filled, weapon " + WeaponData.currentWeapon + ", rank multiplier " + RankScoreMultiplier.multiplier);

		MissionTracker doors = new BreakDoorMission();
		MissionTracker games = new PlayWithWeaponMission();
		MissionTracker.missionCompletedEvent += delegate(MissionTracker _mission) {
			Console.WriteLine("== mission completed: " + _mission.getShortDescription());
		};
		Console.WriteLine("== missions: " + doors.getShortDescription() + " / " + games.getShortDescription());

		GameModule.startGame();
		Host.Frame();
		Room room = Room.getLatestRoom();
		Console.WriteLine("== game started in room " + room.name);

		Weapon weapon = GameModule.player.GetComponentInChildren<Weapon>();
		// Each swing is followed by 1.5 seconds of frames: 90 frames at 1/60 s. This gives the
		// attack's coroutines and delayed calls time to finish before the props and the score are
		// read.
		for (int swing = 1; swing <= 3; swing++) {
			weapon.Attack();
			Host.RunFor(1.5f);
			Console.WriteLine("== swing " + swing + ": " + describeProps(room) + "; score " + ScoreModule.getCurrentScore()
				+ "; pieces out " + countActive<BreakGeneric>() + ", coins out " + countActive<CollectableCoin>());
		}

		foreach (CollectableCoin coin in Object.FindObjectsOfType<CollectableCoin>()) {
			coin.collect();
		}
		Console.WriteLine("== coins collected: balance " + CoinModule.getBalance());

		AbstractHealth door = room.transform.Find("Door").GetComponent<AbstractHealth>();
		// Lowers the door's health by its whole maximum. The next frame lets the game react before
		// the latest room is printed.
		door.changeHealthBy(-door.maxHealth);
		Host.Frame();
		Console.WriteLine("== door broken: entered " + Room.getLatestRoom().name + " at " + Room.getLatestRoom().transform.position
			+ "; score " + ScoreModule.getCurrentScore());

		// Adds coins so the shop has a balance to charge the purchase against.
		CoinModule.addCoins(1000);
		WeaponView view = WeaponView.createPrefabInstance();
		Host.Frame();
		foreach (WeaponCard card in view.getWeaponCards()) {
			Console.WriteLine("== shop card " + card.getName() + ": " + card.transform.Find("Cost").GetComponent<UILabel>().text);
		}
		// Presses the second card, which opens the dialog that the next lines read and then
		// confirm.
		view.getWeaponCards()[1].UI_OnPressed();
		Console.WriteLine("== dialog: " + NativeDialog.current.title);
		NativeDialog.Press(true);
		Console.WriteLine("== bought and selected " + WeaponData.currentWeapon + ", balance " + CoinModule.getBalance());
		view.hide();

		GameModule.endGame();
		Host.Frame();
		Console.WriteLine("== game ended with score " + ScoreModule.getCurrentScore());

		AdDisplayResult result = ValvorioAdManager.show(AdPlacement.CoinGift);
		Host.Frame();
		Console.WriteLine("== ad: " + result);
	}

	/// <summary>
	/// Joins "name current/max" for each health component under the room, separated by commas; an
	/// empty result reads as "all props broken".
	/// </summary>
	private static string describeProps(Room _room) {
		string text = string.Empty;
		foreach (AbstractHealth health in _room.GetComponentsInChildren<AbstractHealth>()) {
			text += (text.Length > 0 ? ", " : string.Empty) + health.name + " " + health.currentHealth + "/" + health.maxHealth;
		}
		return text.Length > 0 ? text : "all props broken";
	}

	/// <summary>Pooled objects wait far below the rooms; these are the ones out in a room.</summary>
	private static int countActive<T>() where T : Component {
		// Filters only the objects FindObjectsOfType returned, keeping those whose position is
		// above y = -100.
		return Array.FindAll(Object.FindObjectsOfType<T>(), delegate(T _item) { return _item.transform.position.y > -100f; }).Length;
	}
}
