using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

//! Controls the visual effects surrounding the letter class
public class MessageLetterEffect : MonoBehaviour 
{
	
	//! How long the bounce effect lasts
	public const float LETTERBOUNCE_TIME = 0.5F;
	
	public const float LETTER_SLAM_TIME = 0.2F;
	
	//! Bounces the letter to signify completion of its template
	/**
	 *	 @param _letter Reference to the letter object
	 */
	public void showLetterCompleteEffect(Letter _letter)
	{
		StartCoroutine(letterBounce(LETTERBOUNCE_TIME, _letter));
	}
	
	//! Tweens the letter scale and changes the letter highlight
	/**
	 *	 @param length How long to play the bounce effect
	 *	 @param _letter The letter object that is being bounced
	 *	 @return It's a coroutine, of course it returns IEnumarator
	 */
	private IEnumerator letterBounce(float length, Letter _letter)
	{
		TweenObject(_letter.gameObject, length);
		// The highlight turns on after a tenth of the bounce, which is 0.05 s for the default 0.5
		// s.
		yield return new WaitForSeconds(length*0.1F);
		_letter.setHighlight(true);
	}

	//! Scales an object to twice its size and back again in a given amout of time, by the use of an animation curve
	/**
	 *	 @param _object The object to be tweened
	 *	 @param length How long the tween should play for
	 */
	private void TweenObject(GameObject _object, float length)
	{	
		// The target is double the scale at call time, so a bounce started mid-tween doubles an
		// already enlarged size.
		TweenScale tweenScale = TweenScale.Begin(_object, length, _object.transform.localScale*2F);
		tweenScale.animationCurve = ValvorioCurves.getCurve(ValvorioCurves.ValvorioCurve.letterBounce);	
	}
	
	//! Slams the letter in from zero scale
	/**
	 * Changes the scale of the object with an animation curve, starting
	 * from scale 0.
	 *
	 *	 @param _letter The object to be scaled up in the tween
	 *	 @param duration The length of the tween
	 */
	public void Slam(GameObject _letter, float duration)
	{
		// The target comes from the shared letter scale constant, not the object's current scale.
		TweenScale tween = TweenScale.Begin(_letter, duration, Letter.LETTER_LOCAL_SCALE*1.1F);
		// Set after Begin so the tween starts from zero whatever the current scale.
		tween.from = Vector3.zero;
		tween.animationCurve = ValvorioCurves.getCurve(ValvorioCurves.ValvorioCurve.slamIn);
	}

}
