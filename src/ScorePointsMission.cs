/*
 * Tracks score toward a target that is scaled by RankScoreMultiplier, with a one-in-four chance of
 * drawing from the single-play table. Round start snapshots the running count and subscribes to
 * score updates. Each update sets count to that snapshot plus the current round score, and round
 * end unsubscribes and checks completion.
 */
using UnityEngine;

public class ScorePointsMission : MissionTracker {

	static readonly int[] requirementVariations = new int[] { 8000, 10000, 20000, 30000, 40000, 40000, 60000, 100000, 200000, 500000 };
	static readonly int[] requirementVariationsPerPlay = new int[] { 10000, 15000, 20000, 25000, 30000, 32000, 35000, 40000, 50000, 100000, 150000 };

	/// <summary>
	/// Count carried in from earlier rounds. For example, after a first round it may be 12000, and
	/// a second-round score of 9000 then yields a count of 21000.
	/// </summary>
	private int countAtRoundStart;

	#region MissionTracker implementation
	
	protected override void initializeDescriptions() {
		descriptionFormatLong = "Score {0} {1}.\n{2} left.";
		descriptionFormatLongOnePlay = "Score {0} {1} in one play.";
		descriptionFormatShort = "Score {0} {1}.";
		targetDescriptor = "points";
	}
	
	public override void reset() {
		count = 0;
		countAtRoundStart = count;
		resetListeners();
	}
	protected override void resetListeners() {
		GameModule.gameStarting -= trackRoundStart;
		GameModule.gameStarting += trackRoundStart;

		GameModule.gameEnded -= trackRoundEnd;
		GameModule.gameEnded += trackRoundEnd;
	}
	
	#endregion
	
	#region Event callbacks

	private void trackRoundStart() {
		countAtRoundStart = count;

		ScoreModule.scoreUpdated -= trackScoreChanges;
		// The score subscription lives only between round start and round end, so score changes
		// outside a round are not counted.
		ScoreModule.scoreUpdated += trackScoreChanges;
	}

	private void trackRoundEnd() {
		ScoreModule.scoreUpdated -= trackScoreChanges;

		if( count >= requiredCount ) {
			count = requiredCount;
			clear();
			
			dispatchCompleted();
		} 
	}

	private void trackScoreChanges() {
		int scoreAchieved = ScoreModule.getCurrentScore();
		count = countAtRoundStart + scoreAchieved;

		if( count >= requiredCount ) {
			count = requiredCount;
			clear();
			
			dispatchCompleted();
		}
	}
	
	#endregion
	
	protected override void clear() {
		ScoreModule.scoreUpdated -= trackScoreChanges;
		GameModule.gameStarting -= trackRoundStart;
		GameModule.gameEnded -= trackRoundEnd;
	}

	public ScorePointsMission() {
		if( Random.Range( 0, 4 ) == 0 ) {
			clearAfterOnePlay = true;
		}
		
		if( clearAfterOnePlay ) {
			requiredCount = ArrayTools.getRandomFromArray( requirementVariationsPerPlay );
		} else {
			requiredCount = ArrayTools.getRandomFromArray( requirementVariations );
		}
		// The multiplier is applied after the draw, so a 20000 entry with a multiplier of 2
		// requires 40000.
		requiredCount *= RankScoreMultiplier.multiplier;
		
		initializeDescriptions();
		reset();
	}
}
