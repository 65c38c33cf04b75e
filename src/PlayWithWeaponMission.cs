/*
 * Counts game starts made while the chosen weapon is equipped, toward a requirement drawn at
 * construction. On each gameStarting event, the handler reads WeaponData.currentWeapon and counts
 * only a match. serialize persists the target weapon as one extra '!'-separated field, and
 * deserialize restores it.
 */
using UnityEngine;

public class PlayWithWeaponMission : MissionTracker {
	
	static readonly int[] requirementVariations = new int[] { 1, 2, 3, 4, 5 };
	static readonly WeaponType[] requirementVariationsWeapons = new WeaponType[] { 
		WeaponType.NerfBat, 
		WeaponType.CricketBat, 
		WeaponType.FloorLamp, 
		WeaponType.FloorMachine, 
		WeaponType.MorningStar 
	};

	private WeaponType targetType;

	#region MissionTracker implementation

	protected override void initializeDescriptions() {
		descriptionFormatLong = "Play {0} missions with {1}.\n{2} left.";
		descriptionFormatLongOnePlay = "Play {0} missions with {1} in one play.";
		descriptionFormatShort = "Play {0} missions with {1}.";
		// The descriptor is the weapon's display name, so it must be rebuilt whenever targetType
		// changes, as deserialize does.
		targetDescriptor = WeaponManager.getName( targetType );
	}

	public override void reset() {
		count = 0;
		resetListeners();
	}
	protected override void resetListeners() {
		GameModule.gameStarting -= trackEvent;
		GameModule.gameStarting += trackEvent;
	}

	#endregion

	#region Event callbacks

	private void trackEvent() {
		WeaponType type = WeaponData.currentWeapon;

		// Starts with any other weapon are not counted, yet the completion check still runs on
		// every start.
		if( type == targetType ) {
			count ++;
		}

		if( count >= requiredCount ) {
			count = requiredCount;
			clear();
			
			dispatchCompleted();
		} 
	}

	#endregion

	protected override void clear() {
		GameModule.gameStarting -= trackEvent;
	}

	public static string serialize( PlayWithWeaponMission _mission ) { 
		string data = defaultSerializer( _mission );
		data += '!';
		data += ( int )_mission.targetType;
		
		return data;
	}
	
	public static PlayWithWeaponMission deserialize( string _serializedData ) {
		MissionTracker tracker = defaultDeserializer( MissionRuleType.PlayWithWeapon, _serializedData );
		
		//	Count, completed, target weapon type.
		string[] data = _serializedData.Split( '!' );
		// Index 2 follows the count and completed fields; a missing field makes this index throw.
		int targetType = int.Parse( data[ 2 ] );
		
		PlayWithWeaponMission playWithWeapon = ( PlayWithWeaponMission )tracker;
		playWithWeapon.targetType = ( WeaponType )targetType;
		playWithWeapon.initializeDescriptions();

		return playWithWeapon;
	}

	/*
	 * Constructor
	 */
	public PlayWithWeaponMission() {
		requiredCount = ArrayTools.getRandomFromArray( requirementVariations );
		// The count and the weapon are drawn independently, so any count can pair with any weapon.
		targetType = ArrayTools.getRandomFromArray( requirementVariationsWeapons );
		
		initializeDescriptions();
		reset();
	}
}
