/*
 * Swaps intact pieces for physics pieces one at a time. Each pop hides a positionTargets entry and
 * activates the spawnTargets entry at the same index, moves it under the latest room, and pushes
 * it with an impulse and a spin. Pops walk the arrays in a circle from a random start, so each
 * index is used once until all are spent.
 */
using UnityEngine;

public class BreakPopper : MonoBehaviour {

	[SerializeField] 
	private GameObject[] positionTargets;
	[SerializeField]
	private GameObject[] spawnTargets;

	[SerializeField]
	private float forceMultiplier = 1;
	[SerializeField]
	private float torqueMultiplier = 1;
	[SerializeField] 
	private Vector3 force;

	[SerializeField]
	private bool randomTorque;

	[SerializeField]
	private bool randomDiection;

	[SerializeField]
	private Vector3 torque;
	
	[SerializeField]
	public bool relativeForce;

	private int spawnCount;

	private int startIndex = -1;

	public void popBreak(){
		int _index = getNextIndex();
		if(_index >= 0){
			spawn(_index);
		}
	}

	public void releaseAll(){
		while(spawnCount < positionTargets.Length){
			popBreak();
		}
	}

	private int getNextIndex(){
		if(spawnCount < positionTargets.Length ){
			if (startIndex < 0)
			{
				startIndex = Random.Range(0, positionTargets.Length);
			}

			// With 4 targets and startIndex 2, pops yield 2, 3, 0, 1 and then -1 for every later
			// call, because spawnCount is never reset.
			int _index = (startIndex + spawnCount)%positionTargets.Length;
			spawnCount++;

			return _index;
		}
		return - 1;
	}

	public void setTargets(GameObject[] _targets, GameObject[] _spawnTargets){
		positionTargets = _targets;
		spawnTargets = _spawnTargets;
	}

	private void spawn(int index){
		positionTargets[index].SetActive(false);

		spawnTargets[index].transform.parent = Room.getLatestRoom().transform;
		spawnTargets[index].SetActive(true);

		// The random direction overwrites the serialized force field, so the same value is used by
		// any later pop that does not redraw it.
		if(randomDiection){
			force = getRandomDirection();
		}
		if(relativeForce){
			spawnTargets[index].rigidbody.AddRelativeForce(force * forceMultiplier, ForceMode.Impulse);
		}
		else{
		spawnTargets[index].rigidbody.AddForce(force * forceMultiplier, ForceMode.Impulse);

		}
		if(randomTorque){
			torque = getRandomDirection();
		}
		
		spawnTargets[index].rigidbody.AddTorque(torque * torqueMultiplier, ForceMode.VelocityChange);
	}

	private Vector3 getRandomDirection(){
		return new Vector3(Random.Range(-1f,1f),Random.Range(0f,1f),Random.Range(-1f,1f));
	}
}
