/*
 * Tags a GameObject with a PropType that other components read.
 */
using UnityEngine;

public class PropTypeComponent : MonoBehaviour
{
    public PropType myType;
    
    
}
