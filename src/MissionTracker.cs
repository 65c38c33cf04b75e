using System;

/// <summary>
/// Base of the missions: counts toward requiredCount, completes once, describes itself and
/// serializes as "count!completed".
/// </summary>
public abstract class MissionTracker {
	public static event Action<MissionTracker> missionCompletedEvent;

	protected int count;
	protected int requiredCount;
	protected bool clearAfterOnePlay;

	protected string descriptionFormatLong;
	protected string descriptionFormatLongOnePlay;
	protected string descriptionFormatShort;
	protected string targetDescriptor;

	public bool completed { get; private set; }

	protected MissionTracker() {
		GameModule.gameEnded += onGameEnded;
	}

	protected abstract void initializeDescriptions();
	public abstract void reset();
	protected abstract void resetListeners();
	protected abstract void clear();

	/// <summary>
	/// A one-play mission not completed by the end of a game starts over.
	/// </summary>
	private void onGameEnded() {
		if (clearAfterOnePlay && !completed) {
			reset();
		}
	}

	protected void dispatchCompleted() {
		completed = true;

		if (missionCompletedEvent != null) {
			missionCompletedEvent(this);
		}
	}

	public string getDescription() {
		string format = clearAfterOnePlay ? descriptionFormatLongOnePlay : descriptionFormatLong;
		return string.Format(format, requiredCount, targetDescriptor, requiredCount - count);
	}

	public string getShortDescription() {
		return string.Format(descriptionFormatShort, requiredCount, targetDescriptor, requiredCount - count);
	}

	public static string defaultSerializer(MissionTracker _mission) {
		return _mission.count.ToString() + PreservedDataSeparators.MissionTracker + (_mission.completed ? 1 : 0);
	}

	/// <summary>
	/// Builds the mission of the rule type and restores its count and completion. Malformed data
	/// throws from int.Parse or the index; a rule type without a mission throws ArgumentException.
	/// </summary>
	public static MissionTracker defaultDeserializer(MissionRuleType _ruleType, string _serializedData) {
		string[] data = _serializedData.Split(PreservedDataSeparators.MissionTracker);
		int savedCount = int.Parse(data[0]);
		bool savedCompleted = int.Parse(data[1]) > 0;

		MissionTracker tracker;
		switch (_ruleType) {
		case MissionRuleType.CollectCoins:
			tracker = new CollectCoinsMission();
			break;
		case MissionRuleType.BreakDoor:
			tracker = new BreakDoorMission();
			break;
		case MissionRuleType.CollectPowerups:
			tracker = new CollectPowerupsMission();
			break;
		case MissionRuleType.BreakProps:
			tracker = new BreakPropsMission();
			break;
		case MissionRuleType.PlayWithWeapon:
			tracker = new PlayWithWeaponMission();
			break;
		case MissionRuleType.CompleteDailyWords:
			tracker = new DailyWordMission();
			break;
		case MissionRuleType.ScorePoints:
			tracker = new ScorePointsMission();
			break;
		default:
			throw new ArgumentException("No mission for rule type " + _ruleType);
		}

		tracker.count = savedCount;
		tracker.completed = savedCompleted;
		if (tracker.completed) {
			tracker.clear();
		}

		return tracker;
	}
}
