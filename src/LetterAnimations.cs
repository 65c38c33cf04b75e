using System;
using System.Collections;
using UnityEngine;

//! Assigned to each letter object
/**
 * This controls the constant rotation for the letters and the sunburst beams
 * behind each letter.
 */
public class LetterAnimations : MonoBehaviour 
{
	
	//! Root object of all of the light beams
	public GameObject RaysRoot;
	
	//! Transform component of RaysRoot
	private Transform raysTransform;
	
	//! Root object of the letter
	public GameObject LetterRoot;
	
	//! Used to keep track of constant letter rotation
	private static Hashtable ht_LetterLoop;
	
	//! Simple direction vector (does not actually represent a direction)
	private static Vector3 direction = new Vector3(0f, 0f, 60f);
	
	//! Disables light rays if the performance mode is set to low
	void Awake()
	{
		// Tier 1 is the low-end setting. The rays are destroyed and the reference cleared, and
		// Update checks that to skip rotation.
		if(TheDevice.performanceTier == 1)
		{
			UnityEngine.Object.Destroy(RaysRoot);
			RaysRoot = null;
		}
		else
		{
			raysTransform = RaysRoot.transform;	
		}
		createHashtable();
	}
	
	//! Initializes ht_LetterLoop
	private static void createHashtable()
	{
		// The tween settings are shared by every letter and are built only once, by the first
		// Awake.
		if(ht_LetterLoop == null)
		{
			ht_LetterLoop = new Hashtable();
			ht_LetterLoop.Add("z", 10);
			ht_LetterLoop.Add("time", 0.5F);
			ht_LetterLoop.Add("easeType", iTween.EaseType.easeInOutBack);
			ht_LetterLoop.Add("looptype", iTween.LoopType.pingPong);
		}
	}
	
	//! Starts the letter rotation
	void Start()
	{
		iTween.RotateTo(LetterRoot, ht_LetterLoop);
	}
	
	//! Rotates light beams
	void Update()
	{
		if(RaysRoot == null)
		{
			return;
		}
		// Scaled by frame time, this gives 60 degrees per second about z.
		raysTransform.Rotate(direction*Time.deltaTime);	
	}
}
