/*
 * Component holding a single configureCollider flag, with no behaviour.
 */
using UnityEngine;

public class PropAutoSetup : MonoBehaviour {

    public bool configureCollider;
}
