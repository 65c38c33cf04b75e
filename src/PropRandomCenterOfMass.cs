using System;
using UnityEngine;

public class PropRandomCenterOfMass : MonoBehaviour
{
    [SerializeField]
    private float maxVariationY;
	
	[SerializeField]
    private float maxVariationX;
    
    [SerializeField]
    private float maxVariationZ;
    
    
    /// <summary>
    /// Each axis gets an offset in [-max/2, max/2]; for example maxVariationX of 0.4 gives an X
    /// offset between -0.2 and 0.2.
    /// </summary>
    private void Awake()
    {
        rigidbody.centerOfMass = new Vector3(UnityEngine.Random.Range(-maxVariationX / 2f, maxVariationX / 2f), (UnityEngine.Random.Range(-maxVariationY / 2f, maxVariationY / 2f)), (UnityEngine.Random.Range(-maxVariationZ / 2f, maxVariationZ / 2f)));
    }
}
