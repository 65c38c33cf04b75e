/*
 * Counts collected powerups toward a required amount, either for any powerup or for one specific
 * type. Two times in three, the constructor picks the specific variant and draws a count and a
 * type; otherwise it draws a larger count that any type satisfies. trackEvent filters by type only
 * in the specific variant. serialize appends the specific flag and the type as two '!'-separated
 * fields, which deserialize reads back before rebuilding the descriptions.
 */
using UnityEngine;

public class CollectPowerupsMission : MissionTracker {
	
	static readonly int[] requirementVariations = new int[] { 2, 3, 4, 5, 8, 10 };
	static readonly int[] requirementVariationsTargeted = new int[] { 1, 2, 3, 4, 5 };
	/// <summary>
	/// Size is not listed, so a new mission never targets it. It reaches the descriptor switch only
	/// through deserialized data.
	/// </summary>
	static readonly PowerupType[] targetVariations = new PowerupType[] { PowerupType.Disco, PowerupType.Speed, PowerupType.Freeze };

	private PowerupType targetType;
	private bool isTargetSpecific;
	
	#region MissionTracker implementation
	
	protected override void initializeDescriptions() {
		if( isTargetSpecific ) {
			descriptionFormatLong = "Collect {0} {1}.\n{2} left.";
			descriptionFormatLongOnePlay = "Collect {0} {1} in one play.";
			descriptionFormatShort = "Collect {0} {1}.";

			// Any value not matched below, including Size, falls to the Mushroom label.
			switch( targetType ) {
				case PowerupType.Size:
				default:
					targetDescriptor = "Mushroom";
					break;
				case PowerupType.Disco:
					targetDescriptor = "Disco ball";
					break;
				case PowerupType.Speed:
					targetDescriptor = "Energy drink";
					break;
				case PowerupType.Freeze:
					targetDescriptor = "Timestop";
					break;
			}
		} else {
			descriptionFormatLong = "Collect {0} {1}.\n{2} left.";
			descriptionFormatLongOnePlay = "Collect {0} {1} in one play.";
			descriptionFormatShort = "Collect {0} {1}.";
			targetDescriptor = "Powerup";
		}
		
		if( requiredCount > 1 ) {
			targetDescriptor += "s";
		}
	}
	
	public override void reset() {
		count = 0;
		resetListeners();
	}
	protected override void resetListeners() {
		PowerUpItem.collectedEvent -= trackEvent;
		PowerUpItem.collectedEvent += trackEvent;
	}
	
	#endregion
	
	#region Event callbacks


	private void trackEvent( PowerUpItem _powerup ) {
		// A non-matching powerup leaves count unchanged, but the completion check below still
		// runs.
		if( isTargetSpecific ) {
			if( _powerup.powerupType == targetType ) {	
				count ++;
			}
		} else {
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
		PowerUpItem.collectedEvent -= trackEvent;
	}
	
	public static string serialize( CollectPowerupsMission _mission ) {
		string data = defaultSerializer( _mission );
		data += '!';
		data += _mission.isTargetSpecific ? "1" : "0";
		data += '!';
		data += ( int )_mission.targetType;
		
		return data;
	}
	
	public static CollectPowerupsMission deserialize( string _serializedData ) {
		MissionTracker tracker = defaultDeserializer( MissionRuleType.CollectPowerups, _serializedData );
		
		//	Count, completed, target specific, target powerup type.
		string[] data = _serializedData.Split( '!' );
		// Field 2 holds the flag and field 3 the type. Any value above zero counts as specific.
		int specific = int.Parse( data[ 2 ] );
		int targetType = int.Parse( data[ 3 ] );
		
		CollectPowerupsMission mission = ( CollectPowerupsMission )tracker;
		mission.isTargetSpecific = specific > 0 ? true : false;
		mission.targetType = ( PowerupType )targetType;
		mission.initializeDescriptions();
		
		return mission;
	}

	/*
	 * Constructor
	 */
	public CollectPowerupsMission() {
		// Results 1 and 2 of the three possible values select a targeted goal.
		if( Random.Range( 0, 3 ) != 0 ) {
			isTargetSpecific = true;
			requiredCount = ArrayTools.getRandomFromArray( requirementVariationsTargeted );
			targetType = ArrayTools.getRandomFromArray( targetVariations );
		} else {
			isTargetSpecific = false;
			requiredCount = ArrayTools.getRandomFromArray( requirementVariations );
		}

		initializeDescriptions();
		reset();
	}
}
