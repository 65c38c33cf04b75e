/*
 * Counts completed daily words toward a requirement of one to five, drawn at construction. Each
 * wordCompletedEvent adds one regardless of the word or reward it passes. Reaching the requirement
 * pins the count, unsubscribes and dispatches completion.
 */
using UnityEngine;

public class DailyWordMission : MissionTracker {
	static readonly int[] requirementVariations = new int[] { 1, 2, 3, 4, 5 };


	#region MissionTracker implementation
	
	protected override void initializeDescriptions() {
		descriptionFormatLong = "Complete {0} {1}.\n{2} left.";
		descriptionFormatLongOnePlay = "Complete {0} {1} in one play.";
		descriptionFormatShort = "Complete {0} {1}.";
		targetDescriptor = "Daily Word";

		// With a requirement of 1 the text reads Daily Word; with 3 it reads Daily Words.
		if( requiredCount > 1 ) {
			targetDescriptor += "s";
		}
	}
	
	public override void reset() {
		count = 0;
		resetListeners();
	}
	protected override void resetListeners() {
		// Removing first prevents a duplicate subscription on repeated resets.
		DailyChallengeModule.wordCompletedEvent -= trackEvent;
		DailyChallengeModule.wordCompletedEvent += trackEvent;
	}
	
	#endregion
	
	#region Event callbacks
	
	private void trackEvent( string _word, int _rewardAmount ) {
		count ++;
		
		if( count >= requiredCount ) {
			count = requiredCount;
			clear();
			
			dispatchCompleted();
		} 
	}
	
	#endregion
	
	protected override void clear() {
		DailyChallengeModule.wordCompletedEvent -= trackEvent;
	}

	public DailyWordMission() {
		requiredCount = ArrayTools.getRandomFromArray( requirementVariations );
		
		initializeDescriptions();
		reset();
	}
}
