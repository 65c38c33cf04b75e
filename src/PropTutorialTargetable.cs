/*
 * Marks tutorial props with an arrow once their prop type is targeted. A static list of targeted
 * types and a static event are shared by every instance. setTargeting records a type and
 * rebroadcasts the whole list, and each instance whose type matches spawns one arrow and
 * unsubscribes. Awake replays the list, so props created after targeting still get arrows. Outside
 * roots named "tutorial…", the component removes itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PropTutorialTargetable:MonoBehaviour
{
    
    private static List<PropType> targetedTypes = null;
	
    private PropType myType;
    
    private GameObject arrowPrefab;
	
	public static event Action<PropType> targetSelectedEvent;
    
    public static void clearTargets()
    {
        PropTutorialTargetable.targetedTypes = new List<PropType>();
    }
    
    
    public static void setTargeting(PropType _type)
    {
        if (targetedTypes == null)
            PropTutorialTargetable.targetedTypes = new List<PropType>(){_type};
        else if (targetedTypes.Contains(_type))
            return;
        else
            PropTutorialTargetable.targetedTypes.Add(_type);
        
        // Every targeted type is rebroadcast, newest first, not just the one that was added.
        for (int i = PropTutorialTargetable.targetedTypes.Count - 1;i >-1; --i)
        {
            if (PropTutorialTargetable.targetSelectedEvent != null)
            	PropTutorialTargetable.targetSelectedEvent(PropTutorialTargetable.targetedTypes[i]);
        }
    }
    
    private void Awake()
    {
        if (arrowPrefab == null){
			arrowPrefab = Resources.Load("TutorialArrow/TutorialArrow") as GameObject;
		}
        if (PropTutorialTargetable.targetedTypes == null)
            clearTargets();
        PropTypeComponent ptc = this.gameObject.GetComponent<PropTypeComponent>();
        this.myType = ptc.myType;
		
		// Removing before adding keeps the handler from being subscribed twice to the static
		// event.
		PropTutorialTargetable.targetSelectedEvent-=checkIfTargeted;
        PropTutorialTargetable.targetSelectedEvent+=checkIfTargeted;
        
        // The name check ignores case, and the subscription just made is undone by OnDestroy when
        // this component is destroyed.
        if (!this.transform.root.name.ToLower().StartsWith("tutorial"))
        {
            GameObject.Destroy(this);                        
            return;
        }
		
		switch(myType)
		{
			// The fire extinguisher stays invulnerable until it is targeted, when checkIfTargeted
			// makes it damageable again.
			case PropType.FireExtinguisher:
			AbstractHealth ah = this.gameObject.GetComponent<AbstractHealth>();
			ah.setInvulnerable(true);
			break;
			default:
			AbstractHealth ah2 = this.gameObject.GetComponent<AbstractHealth>();
            if (ah2 != null)
                ah2.currentHealth = Mathf.RoundToInt(ah2.maxHealth * 0.6f);
			break;
		}
        
        // Replays types targeted before this prop existed so it can still receive its arrow.
        for (int i = PropTutorialTargetable.targetedTypes.Count - 1; i > - 1; -- i)
        {
            checkIfTargeted(PropTutorialTargetable.targetedTypes[i]);
        }
    }
    
	private void OnDestroy()
	{
		PropTutorialTargetable.targetSelectedEvent-=checkIfTargeted;
	}
	
	
    private void checkIfTargeted(PropType _newTarget)
    {
        if (myType != _newTarget)
            return;
        // Unsubscribing at the first match stops later rebroadcasts from adding another arrow to
        // the same prop.
        targetSelectedEvent-=checkIfTargeted;
        
		// The arrow keeps the prefab's own rotation and is parented so it follows the prop.
		GameObject newArrow = GameObject.Instantiate(arrowPrefab, transform.position, arrowPrefab.transform.rotation) as GameObject;
		newArrow.transform.parent = transform;
		
		//RoomDoor
		switch(myType)
		{
			
			case PropType.RoomDoor:
			// Doors get their arrow raised 6 units and tilted -90 degrees about X, while signs and
			// carts only raise theirs 3 units.
			newArrow.transform.position+=Vector3.up * 6.0f;
			newArrow.transform.rotation = Quaternion.Euler(new Vector3(-90f,0f,0f));
			break;
			case PropType.Sign:
			case PropType.Cart:
				newArrow.transform.position+=Vector3.up * 3.0f;
			break;
			case PropType.FireExtinguisher:
			AbstractHealth ah = this.gameObject.GetComponent<AbstractHealth>();
			ah.setInvulnerable(false);
			break;
		}
    }
}
