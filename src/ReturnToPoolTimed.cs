/*
 * Returns its object to PropBreakPool returnTime seconds after each enable. Disabling or
 * destroying cancels the pending timer, and re-enabling restarts it.
 */
using System.Collections;
using UnityEngine;

public class ReturnToPoolTimed : MonoBehaviour{
	
	public float returnTime = 15f;
	
	public void OnEnable(){
		this.StopAllCoroutines();
		this.StartCoroutine(returnToPool());
	}

	public void OnDisable(){
		this.StopAllCoroutines();
	}

	public void OnDestroy()
	{
		this.StopAllCoroutines();
	}

	private IEnumerator returnToPool(){
		yield return new WaitForSeconds(returnTime);
		PropBreakPool.returnToPool(gameObject);
	}

}
