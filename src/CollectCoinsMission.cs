/*
 * Sums the values of picked-up coins, regular and bouncy, toward a target drawn at construction. A
 * one-in-three roll sets the single-play flag and switches to the smaller per-play targets.
 * Reaching the target pins the count, detaches both subscriptions and dispatches completion.
 */
using UnityEngine;

public class CollectCoinsMission : MissionTracker {

	//	Variations for different coin amount to collect.
	//	Note: these should be multiples of the same number.
	static readonly int[] requirementVariations =	new int[]{ 50, 100, 250, 300, 400, 500 };
	/// <summary>
	/// Used instead of requirementVariations when the goal must be met in one play.
	/// </summary>
	static readonly int[] requirementVariationsPerPlay = new int[]{ 20, 40, 50, 60, 80, 100 };


	#region MissionTracker implementation
	
	protected override void initializeDescriptions() {
		descriptionFormatLong = "Collect {0} {1}.\n{2} left.";
		descriptionFormatLongOnePlay = "Collect {0} {1} in one play.";
		descriptionFormatShort = "Collect {0} {1}.";
		targetDescriptor = "Coins";
	}
	
	public override void reset() {
		count = 0;
		resetListeners();
	}
	protected override void resetListeners() {
		CollectableCoin.coinPickedUp -= trackEvent;
		CollectableBouncyCoin.coinPickedUp -= trackEvent;
		CollectableCoin.coinPickedUp += trackEvent;
		CollectableBouncyCoin.coinPickedUp += trackEvent;
	}
	
	#endregion
	
	#region Event callbacks

	private void trackEvent( int _coinValue ) {
		// Adds the coin's value rather than one. A 5-value coin that takes count from 48 to 53 on
		// a 50 goal completes the mission and stores 50.
		count += _coinValue;
		
		if( count >= requiredCount ) {
			count = requiredCount;
			clear();
			
			dispatchCompleted();
		} 
	}
	
	#endregion
	
	protected override void clear() {
		CollectableCoin.coinPickedUp -= trackEvent;
		CollectableBouncyCoin.coinPickedUp -= trackEvent;
	}

	/*
	 * Constructor
	 */
	public CollectCoinsMission() {
		if( Random.Range( 0, 3 ) == 0 ) {
			clearAfterOnePlay = true;
		}

		if( clearAfterOnePlay ) {
			requiredCount = ArrayTools.getRandomFromArray( requirementVariationsPerPlay );
		} else {
			requiredCount = ArrayTools.getRandomFromArray( requirementVariations );
		}

		initializeDescriptions();
		reset();
	}
}
