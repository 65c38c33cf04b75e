using System;

public static class RankScoreMultiplier {
	
	public const int MAX_INCLUSIVE_MULTIPLIER = 30;
	public const int LAST_MULTIPLIER_REWARD_SET = 29;
	
	public static event Action<int> multiplierUpdatedEvent;
	
	public static int multiplier { get; private set; }
	
	/// <summary>
	/// The multiplier is 1 plus the saved completed sets, capped at 30; 5 sets give 6.
	/// </summary>
	public static void load (){
		
		// We start with 1 multiplier always.
		multiplier = 1;
		
		// Add saved sets into the multiplier (Each set grants one multiplier).
		multiplier += SaveManager.loadValueInt("SetsCompleted");
		
		// Verify
		if (multiplier > MAX_INCLUSIVE_MULTIPLIER)
			multiplier = MAX_INCLUSIVE_MULTIPLIER;
		
		if (multiplierUpdatedEvent != null)
			multiplierUpdatedEvent(multiplier);
	}
	
		
	/// <summary>
	/// Unlike load, no base of 1 is added: set 5 gives 5, and negative input is not clamped.
	/// </summary>
	public static int calculateMultiplierForMissionSet (int _missionSetNumber){
		     
		int tempMultiplier = 0;
		     
		// Add the number of completed sets to it.
		tempMultiplier += _missionSetNumber;
		
		if (tempMultiplier > MAX_INCLUSIVE_MULTIPLIER)
			tempMultiplier = MAX_INCLUSIVE_MULTIPLIER;
		
		return tempMultiplier;
	}
	
}
