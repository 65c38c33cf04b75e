/*
 * Tracks destruction of one chosen prop type toward a required amount. The constructor uses a
 * one-in-three roll to decide whether the goal must be met in a single play, then draws a type and
 * amount from the matching table, builds the description text and subscribes to
 * BaseProp.PropDestroyed. Each destroyed prop is filtered by its PropTypeComponent before it
 * counts. serialize appends the target type to the base data after a '!' separator, and
 * deserialize reads it back and rebuilds the descriptions.
 */
using UnityEngine;

public class BreakPropsMission : MissionTracker {
	
	/// <summary>
	/// Rows that appear twice, such as the two FireExtinguisher 8 entries, occur twice in the pool
	/// the constructor draws from.
	/// </summary>
	static readonly PropBreakMissionVariation[] targetVariationsCumulative = new PropBreakMissionVariation[] { 
		new PropBreakMissionVariation( PropType.Box, 64 ),
		new PropBreakMissionVariation( PropType.Box, 128 ),
		new PropBreakMissionVariation( PropType.Food, 16 ),
		new PropBreakMissionVariation( PropType.Food, 42 ),
		new PropBreakMissionVariation( PropType.Pallet, 24 ),
		new PropBreakMissionVariation( PropType.Pallet, 48 ),
		new PropBreakMissionVariation( PropType.Sign, 8 ),
		new PropBreakMissionVariation( PropType.Sign, 16 ),
		new PropBreakMissionVariation( PropType.Sign, 24 ),
		new PropBreakMissionVariation( PropType.Sign, 48 ),
		new PropBreakMissionVariation( PropType.FireExtinguisher, 4 ),
		new PropBreakMissionVariation( PropType.FireExtinguisher, 6 ),
		new PropBreakMissionVariation( PropType.FireExtinguisher, 8 ),
		new PropBreakMissionVariation( PropType.FireExtinguisher, 8 ),
		new PropBreakMissionVariation( PropType.FireExtinguisher, 16 ),
		new PropBreakMissionVariation( PropType.Seat, 6 ),
		new PropBreakMissionVariation( PropType.Seat, 8 ),
		new PropBreakMissionVariation( PropType.Seat, 8 ),
		new PropBreakMissionVariation( PropType.Seat, 16 ),
		new PropBreakMissionVariation( PropType.Seat, 24 ),
		new PropBreakMissionVariation( PropType.Table, 8 ),
		new PropBreakMissionVariation( PropType.Table, 15 ),
		new PropBreakMissionVariation( PropType.Table, 16 ),
		new PropBreakMissionVariation( PropType.Table, 20 ),
		new PropBreakMissionVariation( PropType.Table, 24 ),
		new PropBreakMissionVariation( PropType.Electronics, 4 ),
		new PropBreakMissionVariation( PropType.Electronics, 6 ),
		new PropBreakMissionVariation( PropType.Electronics, 8 ),
		new PropBreakMissionVariation( PropType.Electronics, 10 ),
		new PropBreakMissionVariation( PropType.Shelf, 6 ),
		new PropBreakMissionVariation( PropType.Shelf, 8 ),
		new PropBreakMissionVariation( PropType.Shelf, 16 ),
		new PropBreakMissionVariation( PropType.Shelf, 24 ),
	};

	/// <summary>
	/// Smaller amounts, used instead of the cumulative table when clearAfterOnePlay is set.
	/// </summary>
	static readonly PropBreakMissionVariation[] targetVariationsSinglePlay = new PropBreakMissionVariation[] { 
		new PropBreakMissionVariation( PropType.Box, 18 ),
		new PropBreakMissionVariation( PropType.Box, 28 ),
		new PropBreakMissionVariation( PropType.Food, 16 ),
		new PropBreakMissionVariation( PropType.Food, 24 ),
		new PropBreakMissionVariation( PropType.Pallet, 16 ),
		new PropBreakMissionVariation( PropType.Pallet, 24 ),
		new PropBreakMissionVariation( PropType.Sign, 4 ),
		new PropBreakMissionVariation( PropType.Sign, 6 ),
		new PropBreakMissionVariation( PropType.Sign, 8 ),
		new PropBreakMissionVariation( PropType.Sign, 10 ),
		new PropBreakMissionVariation( PropType.FireExtinguisher, 3 ),
		new PropBreakMissionVariation( PropType.FireExtinguisher, 4 ),
		new PropBreakMissionVariation( PropType.FireExtinguisher, 5 ),
		new PropBreakMissionVariation( PropType.FireExtinguisher, 6 ),
		new PropBreakMissionVariation( PropType.FireExtinguisher, 8 ),
		new PropBreakMissionVariation( PropType.Seat, 4 ),
		new PropBreakMissionVariation( PropType.Seat, 6 ),
		new PropBreakMissionVariation( PropType.Seat, 6 ),
		new PropBreakMissionVariation( PropType.Seat, 8 ),
		new PropBreakMissionVariation( PropType.Seat, 16 ),
		new PropBreakMissionVariation( PropType.Table, 4 ),
		new PropBreakMissionVariation( PropType.Table, 6 ),
		new PropBreakMissionVariation( PropType.Table, 8 ),
		new PropBreakMissionVariation( PropType.Table, 8 ),
		new PropBreakMissionVariation( PropType.Table, 10 ),
		new PropBreakMissionVariation( PropType.Electronics, 4 ),
		new PropBreakMissionVariation( PropType.Electronics, 4 ),
		new PropBreakMissionVariation( PropType.Electronics, 6 ),
		new PropBreakMissionVariation( PropType.Electronics, 8 ),
		new PropBreakMissionVariation( PropType.Shelf, 4 ),
		new PropBreakMissionVariation( PropType.Shelf, 6 ),
		new PropBreakMissionVariation( PropType.Shelf, 8 ),
		new PropBreakMissionVariation( PropType.Shelf, 10 ),
	};

	/// <summary>
	/// One table row: the prop type to count and how many must break.
	/// </summary>
	private class PropBreakMissionVariation {
		public PropType targetType;
		public int amount;

		public PropBreakMissionVariation( PropType _target, int _amount ) {
			targetType = _target;
			amount = _amount;
		}
	}

	/// <summary>
	/// Set by the constructor or restored by deserialize; trackEvent compares against it and
	/// serialize writes it.
	/// </summary>
	private PropType targetType;
	
	#region MissionTracker implementation
	
	protected override void initializeDescriptions() {
		descriptionFormatLong = "Break {0} {1}.\n{2} left.";
		descriptionFormatLongOnePlay = "Break {0} {1} in one play.";
		descriptionFormatShort = "Break {0} {1}.";
		// The name is looked up from both the type and the required count, so both must be set
		// before this runs; deserialize calls it again after restoring targetType.
		targetDescriptor = PropNames.getName( targetType, requiredCount );
	}
	
	public override void reset() {
		count = 0;
		resetListeners();
	}
	protected override void resetListeners() {
		BaseProp.PropDestroyed -= trackEvent;
		BaseProp.PropDestroyed += trackEvent;
	}
	
	#endregion
	
	#region Event callbacks
	
	private void trackEvent( BaseProp _prop ) {
		// Props without a PropTypeComponent are ignored rather than counted.
		PropTypeComponent data = _prop.GetComponent<PropTypeComponent>();

		if( data == null ) {
			return;
		}

		if( data.myType != targetType ) {
			return;
		}

		count ++;
		
		// On the event that brings count to requiredCount, such as the 16th Sign in a Sign 16
		// goal, the value is pinned. The handler is then detached via clear, so further breaks are
		// not counted, and completion is dispatched.
		if( count >= requiredCount ) {
			count = requiredCount;
			clear();
			
			dispatchCompleted();
		} 
	}
	
	#endregion
	
	protected override void clear() {
		BaseProp.PropDestroyed -= trackEvent;
	}
	
	public static string serialize( BreakPropsMission _mission ) {
		string data = defaultSerializer( _mission );
		// The extra field follows a '!' separator, the same character deserialize splits on.
		data += '!';
		data += ( int )_mission.targetType;
		
		return data;
	}
	
	public static BreakPropsMission deserialize( string _serializedData ) {
		MissionTracker tracker = defaultDeserializer( MissionRuleType.BreakProps, _serializedData );
		
		//	Count, completed, target prop type.
		string[] data = _serializedData.Split( '!' );
		// Index 2 holds the type because count and completed come first. A string with fewer
		// fields makes this index throw.
		int targetType = int.Parse( data[ 2 ] );

		// The cast throws InvalidCastException unless the tracker returned for
		// MissionRuleType.BreakProps is a BreakPropsMission.
		BreakPropsMission mission = ( BreakPropsMission )tracker;
		mission.targetType = ( PropType )targetType;
		mission.initializeDescriptions();
		
		return mission;
	}

	/*
	 * Constructor
	 */
	public BreakPropsMission() {
		// Random.Range with int bounds excludes the max, so it yields 0, 1 or 2, and only 0
		// selects a single-play goal: a one-in-three chance.
		if( Random.Range( 0, 3 ) == 0 ) {
			clearAfterOnePlay = true;
		}

		PropBreakMissionVariation variation = null;
		if( clearAfterOnePlay ) {
			variation = ArrayTools.getRandomFromArray( targetVariationsSinglePlay );
		} else {
			variation = ArrayTools.getRandomFromArray( targetVariationsCumulative );
		}
		targetType = variation.targetType;
		requiredCount = variation.amount;
		
		// Runs after targetType and requiredCount are assigned, since the descriptor depends on
		// both.
		initializeDescriptions();
		reset();
	}
}
