using UnityEngine;

public class PropLayeringObject : MonoBehaviour 
{    
	/// <summary>
	/// Layer 31 is declared here but nothing assigns it.
	/// </summary>
	private const int LAYER_UNTOUCHABLE = 31;
	
	public enum PropLayer
	{
		Immovables 		= 12,	//PROP_LAYER_BACKGROUND
		Breakable 		= 13,	//PROP_LAYER_SINGLE_BREAK
		Decorations		= 14,	//PROP_LAYER_DECORATION
		Specials 		= 20,	//PROP_LAYER_SPECIAL
		
		//This is somewhat different				
		PropCoin 		= 23	//PROP_LAYER_NO_INTERACTIONS		
	}
			
					
	//In reverse order, preferabbly (decorations should be last)
	public Transform[] transforms;
	
	public bool temp = false;
	
	public PropLayer myPropLayer = PropLayer.Breakable;
		
	//Go through everything in the given layer id
	public void setLayers(PropLayer _layer)
	{
		setLayers((int)_layer);
	}
		
	/// <summary>
	/// Walks the array from last to first, so with the array in reverse order decorations are set
	/// last; null slots are skipped.
	/// </summary>
	protected void setLayers(int layer)
	{
		{			
			for (int ii = transforms.Length - 1; ii > -1; --ii)
			{
				if(transforms[ii] != null)
					transforms[ii].gameObject.layer = layer;
			}
		}
	}
	
	//For ActivableObjects to call so they can be activated immediately during initial activation
	//We need subLayeringObjects here to activate them while they maintain their layering, so they're not detected as targets by the special
	[SerializeField] ActivableObject[] subLayeringObjects = null;
	
	/// <summary>
	/// Sub-objects are enabled before activate() runs on them, and only then is this prop's own
	/// layer restored.
	/// </summary>
	public void activate()
	{
		// A null array is allowed; each entry inside it must be non-null.
		if (subLayeringObjects != null)
		{
			for (int ii = 0; ii < subLayeringObjects.Length; ++ii)
			{
				subLayeringObjects[ii].gameObject.SetActive(true);
				subLayeringObjects[ii].activate();
			}
		}
		
		//Once activated, set back to original layers
		setLayers(myPropLayer);
	}
}
