/*
 * Stores a prop's score value, 50 by default; setValue is ignored when ignoreScoreValueByCategory
 * is set.
 */
using UnityEngine;

public class PropValue : MonoBehaviour
{
    [SerializeField]
    private bool ignoreScoreValueByCategory;
    
    [SerializeField]
    private int scoreValue = 50;
	
    
    public void setValue(int _scoreValue)
    {
        if (!this.ignoreScoreValueByCategory)
            this.scoreValue = _scoreValue;
    }
    
    
    public int getValue()
    {
        return this.scoreValue;
    }
}
