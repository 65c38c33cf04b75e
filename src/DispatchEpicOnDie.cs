using UnityEngine;

/* Dispatches an epic effect event when this object dies. */ 
public class DispatchEpicOnDie : AbstractDeath {

	public override void die(){
		// Only sends the event; it does not break or remove the object.
		Lantalin.dispatchEvent(new PEventObject(PEvent.EpicEffect));
	}

}
