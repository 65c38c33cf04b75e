using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MissionTests : GameTest, IDisposable {
	private readonly List<MissionTracker> completions = new List<MissionTracker>();

	public MissionTests() {
		MissionTracker.missionCompletedEvent += completions.Add;
	}

	void IDisposable.Dispose() {
		MissionTracker.missionCompletedEvent -= completions.Add;
		Dispose();
	}

	private int completionsOf(MissionTracker _mission) {
		return completions.FindAll(m => m == _mission).Count;
	}

	/// <summary>"count!completed", as the mission saves itself.</summary>
	private static string state(MissionTracker _mission) {
		return MissionTracker.defaultSerializer(_mission);
	}

	private static T seeded<T>(int _seed, Func<T> _make) {
		Host.Seed(_seed);
		return _make();
	}

	private static void breakDoor() {
		Room.getLatestRoom().GetComponentInChildren<NextRoomDoor>().GetComponent<AbstractHealth>().changeHealthBy(-1000);
		Host.Frame();
	}

	/// <summary>Copies of an office prop, broken through their health.</summary>
	private static void breakProps(string _name, int _count, bool _withoutType = false) {
		GameObject prefab = Resources.Load<GameObject>("NewRoomLoaderFolder/Office/OfficeRoom1").transform.Find(_name).gameObject;
		for (int i = 0; i < _count; i++) {
			GameObject prop = UnityEngine.Object.Instantiate(prefab) as GameObject;
			if (_withoutType) {
				UnityEngine.Object.DestroyImmediate(prop.GetComponent<PropTypeComponent>());
			}
			prop.GetComponent<AbstractHealth>().changeHealthBy(-1000);
		}
		Host.Frame();
	}

	private static void collectCoins(int _count) {
		for (int i = 0; i < _count; i++) {
			PropBreakPool.borrowCoin(Vector3.zero, Quaternion.identity).GetComponent<CollectableCoin>().collect();
		}
	}

	private static void collectPowerUp(string _name) {
		(UnityEngine.Object.Instantiate(Resources.Load("PowerUps/" + _name)) as GameObject).GetComponent<PowerUpItem>().collect();
	}

	private static void completeDailyWord() {
		foreach (char letter in DailyChallengeModule.getWord()) {
			DailyChallengeModule.collectLetter(letter);
		}
	}

	[Fact]
	public void aDoorMissionCompletesOnceThroughTheDoorsOfAGame() {
		startScene();
		BreakDoorMission mission = seeded(14, () => new BreakDoorMission());
		GameModule.startGame();
		Host.Frame();
		Assert.Equal("Break 2 Doors.\n2 left.", mission.getDescription());
		breakDoor();
		Assert.Equal("Break 2 Doors.\n1 left.", mission.getDescription());
		breakDoor();
		breakDoor();
		Assert.True(mission.completed);
		Assert.Equal("2!1", state(mission));
		Assert.Equal("Break 2 Doors.", mission.getShortDescription());
		Assert.Equal(1, completionsOf(mission));
	}

	[Fact]
	public void propMissionsCountTheirOwnTypeAndOnePlayOnesStartOver() {
		startScene();
		BreakPropsMission seats = seeded(16, () => new BreakPropsMission());
		BreakPropsMission shelves = seeded(48, () => new BreakPropsMission());
		Assert.Equal("Break 6 Seats in one play.", seats.getDescription());
		Assert.Equal("Break 128 Boxes.", seeded(28, () => new BreakPropsMission()).getShortDescription());
		GameModule.startGame();
		breakProps("Crate", 2);
		breakProps("Crate", 1, true);
		breakProps("Box", 1);
		breakProps("Shelf", 1);
		Assert.Equal("2!0", state(seats));
		Assert.Equal("Break 6 Shelves.\n5 left.", shelves.getDescription());
		GameModule.endGame();
		Assert.Equal("0!0", state(seats));
		Assert.Equal("1!0", state(shelves));

		GameModule.startGame();
		breakProps("Crate", 7);
		GameModule.endGame();
		Assert.Equal("6!1", state(seats));
		Assert.Equal(1, completionsOf(seats));

		string saved = BreakPropsMission.serialize(shelves);
		Assert.Equal("1!0!" + (int)PropType.Shelf, saved);
		BreakPropsMission loaded = seeded(28, () => BreakPropsMission.deserialize(saved));
		Assert.Equal("Break 128 Shelves.\n127 left.", loaded.getDescription());
		breakProps("Shelf", 1);
		Assert.Equal("2!0", state(loaded));
	}

	[Fact]
	public void coinMissionsCountTheValueOfBothCoinKinds() {
		startScene();
		CollectCoinsMission onePlay = seeded(1, () => new CollectCoinsMission());
		CollectCoinsMission total = seeded(8, () => new CollectCoinsMission());
		Assert.Equal("Collect 20 Coins in one play.", onePlay.getDescription());
		GameModule.startGame();
		collectCoins(19);
		Assert.Equal("19!0", state(onePlay));
		GameModule.endGame();
		Assert.Equal("0!0", state(onePlay));
		Assert.Equal("Collect 50 Coins.\n31 left.", total.getDescription());

		GameModule.startGame();
		GameObject coin = PropBreakPool.borrowCoin(Vector3.zero, Quaternion.identity);
		CollectableBouncyCoin bouncy = coin.AddComponent<CollectableBouncyCoin>();
		bouncy.value = 40;
		bouncy.collect();
		collectCoins(1);
		Assert.Equal("20!1", state(onePlay));
		Assert.Equal("50!1", state(total));
		Assert.Equal(1, completionsOf(onePlay));
		Assert.Equal(1, completionsOf(total));
		Assert.Equal(60, CoinModule.getBalance());
	}

	[Fact]
	public void powerupMissionsCountTheirTargetAndSurviveSaving() {
		startScene();
		CollectPowerupsMission disco = seeded(5, () => new CollectPowerupsMission());
		CollectPowerupsMission any = seeded(1, () => new CollectPowerupsMission());
		Assert.Equal("Collect 2 Disco balls.\n2 left.", disco.getDescription());
		Assert.Equal("Collect 2 Powerups.", any.getShortDescription());
		collectPowerUp("Speed");
		Assert.Equal("0!0", state(disco));
		collectPowerUp("Disco");
		Assert.Equal("1!0", state(disco));
		Assert.True(any.completed);

		string saved = CollectPowerupsMission.serialize(disco);
		Assert.Equal("1!0!1!" + (int)PowerupType.Disco, saved);
		CollectPowerupsMission loaded = seeded(1, () => CollectPowerupsMission.deserialize(saved));
		Assert.Equal("Collect 2 Disco balls.\n1 left.", loaded.getDescription());
		collectPowerUp("Disco");
		Assert.True(loaded.completed);
		Assert.Equal("Collect 1 Timestop.", seeded(25, () => CollectPowerupsMission.deserialize("0!0!1!" + (int)PowerupType.Freeze)).getShortDescription());
		Assert.Equal("Collect 2 Powerups.", seeded(5, () => CollectPowerupsMission.deserialize("0!0!0!1")).getShortDescription());
	}

	[Fact]
	public void wordAndWeaponMissionsCountWordsAndGamesWithTheirWeapon() {
		startScene();
		DailyWordMission words = seeded(1, () => new DailyWordMission());
		Assert.Equal("Complete 2 Daily Words.\n2 left.", words.getDescription());
		completeDailyWord();
		Assert.Equal("1!0", state(words));
		Assert.Equal(DailyChallengeModule.WORD_REWARD, CoinModule.getBalance());
		completeDailyWord();
		completeDailyWord();
		Assert.Equal("2!1", state(words));
		Assert.Equal(1, completionsOf(words));

		PlayWithWeaponMission nerf = seeded(1, () => new PlayWithWeaponMission());
		Assert.Equal("Play 2 missions with Nerf Bat.\n2 left.", nerf.getDescription());
		WeaponData.currentWeapon = WeaponType.CricketBat;
		GameModule.startGame();
		Assert.Equal("0!0", state(nerf));
		WeaponData.currentWeapon = WeaponType.NerfBat;
		GameModule.startGame();
		Assert.Equal("1!0!" + (int)WeaponType.NerfBat, PlayWithWeaponMission.serialize(nerf));
		GameModule.startGame();
		GameModule.startGame();
		Assert.Equal("2!1", state(nerf));
		Assert.Equal(1, completionsOf(nerf));

		PlayWithWeaponMission loaded = seeded(1, () => PlayWithWeaponMission.deserialize("1!1!" + (int)WeaponType.CricketBat));
		Assert.Equal("Play 2 missions with Cricket Bat.", loaded.getShortDescription());
		WeaponData.currentWeapon = WeaponType.CricketBat;
		GameModule.startGame();
		Assert.Equal("1!1", state(loaded));
		Assert.Equal(0, completionsOf(loaded));
	}

	[Fact]
	public void scoreMissionsAddEachRoundsScoreToAGoalScaledByRank() {
		SaveManager.saveValue("SetsCompleted", 2);
		startScene();
		ScorePointsMission total = seeded(11, () => new ScorePointsMission());
		ScorePointsMission onePlay = seeded(1, () => new ScorePointsMission());
		Assert.Equal("Score 24000 points.\n24000 left.", total.getDescription());
		Assert.Equal("Score 45000 points in one play.", onePlay.getDescription());
		GameScores.specialScoreBonus(1000, "Early");
		Assert.Equal("0!0", state(total));

		GameModule.startGame();
		GameScores.specialScoreBonus(20000, "Bonus");
		breakProps("Box", 1);
		Assert.Equal("20100!0", state(total));
		Assert.Equal("20100!0", state(onePlay));
		GameModule.endGame();
		GameScores.specialScoreBonus(5000, "Late");
		Assert.Equal("20100!0", state(total));
		Assert.Equal("0!0", state(onePlay));

		GameModule.startGame();
		breakProps("Shelf", 1);
		Assert.Equal("20250!0", state(total));
		GameScores.specialScoreBonus(5000, "Bonus");
		GameModule.endGame();
		Assert.Equal("24000!1", state(total));
		Assert.Equal(1, completionsOf(total));

		MissionTracker saved = seeded(11, () => MissionTracker.defaultDeserializer(MissionRuleType.ScorePoints, "30000!0"));
		GameModule.startGame();
		Assert.False(saved.completed);
		GameModule.endGame();
		Assert.Equal("24000!1", state(saved));
		Assert.Equal(1, completionsOf(saved));
	}

	[Fact]
	public void rankMultiplierIsOnePlusTheSavedSetsUpToThirty() {
		List<int> told = new List<int>();
		Action<int> listener = told.Add;
		RankScoreMultiplier.multiplierUpdatedEvent += listener;
		RankScoreMultiplier.load();
		SaveManager.saveValue("SetsCompleted", 4);
		RankScoreMultiplier.load();
		SaveManager.saveValue("SetsCompleted", 40);
		RankScoreMultiplier.load();
		RankScoreMultiplier.multiplierUpdatedEvent -= listener;
		Assert.Equal(new[] { 1, 5, 30 }, told);
		Assert.Equal(30, RankScoreMultiplier.multiplier);
		Assert.Equal(5, RankScoreMultiplier.calculateMultiplierForMissionSet(5));
		Assert.Equal(30, RankScoreMultiplier.calculateMultiplierForMissionSet(31));
	}

	[Fact]
	public void malformedSavedMissionsFailAndCompletedOnesStayQuiet() {
		Assert.Throws<IndexOutOfRangeException>(() => BreakPropsMission.deserialize("3!0"));
		Assert.Throws<FormatException>(() => BreakPropsMission.deserialize("3!0!x"));
		Assert.Throws<FormatException>(() => PlayWithWeaponMission.deserialize("a!0!4"));
		Assert.Throws<IndexOutOfRangeException>(() => CollectPowerupsMission.deserialize("1!0!1"));
		Assert.Throws<ArgumentException>(() => MissionTracker.defaultDeserializer(MissionRuleType.UseBoosts, "1!0"));

		MissionTracker words = MissionTracker.defaultDeserializer(MissionRuleType.CompleteDailyWords, "1!1");
		completeDailyWord();
		Assert.Equal("1!1", state(words));
		Assert.Equal(0, completionsOf(words));
	}
}
