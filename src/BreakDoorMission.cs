/*
 * Counts broken doors toward a requirement drawn at construction. Reaching it pins the count,
 * detaches the handler through clear and dispatches completion.
 */
using UnityEngine;

public class BreakDoorMission : MissionTracker {

	static readonly int[] requirementVariations = new int[] { 2, 5, 7, 10, 15 };

	#region MissionTracker implementation

	protected override void initializeDescriptions() {
		descriptionFormatLong = "Break {0} {1}.\n{2} left.";
		descriptionFormatLongOnePlay = "Break {0} {1} in one play.";
		descriptionFormatShort = "Break {0} {1}.";
		targetDescriptor = "Door";

		// Every listed variation is at least 2, so new missions always read Doors.
		if( requiredCount > 1 ) {
			targetDescriptor += "s";
		}
	}

	public override void reset() {
		count = 0;
		resetListeners();
	}
	protected override void resetListeners() {
		// Removing before adding keeps a repeated reset from attaching the handler twice.
		NextRoomDoor.doorBroken -= trackEvent;
		NextRoomDoor.doorBroken += trackEvent;
	}

	#endregion

	#region Event callbacks

	private void trackEvent( NextRoomDoor _door ) {
		count ++;

		if( count >= requiredCount ) {
			count = requiredCount;
			clear();

			dispatchCompleted();
		} 
	}

	#endregion

	protected override void clear() {
		NextRoomDoor.doorBroken -= trackEvent;
	}

	/*
	 * Constructor
	 */
	public BreakDoorMission() {
		requiredCount = ArrayTools.getRandomFromArray( requirementVariations );

		initializeDescriptions();
		reset();
	}
}
