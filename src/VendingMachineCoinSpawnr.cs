/*
 * Spins the object every frame. While targetTransform is more than minMagnitude above it, launches
 * pooled coins with random impulse and spin, at most one per minDelay seconds. Once more than a
 * random cap of 200 to 1999 coins have been spawned, it removes this component.
 */
using UnityEngine;

public class VendingMachineCoinSpawnr:MonoBehaviour
{
    public static float minDelay = 0.02f;
		
    private int maxCount;
    private int count;
	
    [SerializeField] private Transform targetTransform;
    private float lastSpawnTime;
    private float minMagnitude = 0.3f;
    
    
    private void Awake()
    {
        maxCount = Random.Range(200, 2000);
    }
    
    private void Update()
    {
        if (targetTransform.position.y - transform.position.y > minMagnitude)
        {
            // The shared static minDelay of 0.02 seconds caps spawning at about 50 coins per
            // second.
            if (lastSpawnTime + minDelay < Time.time)
            {
                lastSpawnTime = Time.time;
                GameObject coin = PropBreakPool.borrowCoin(transform.position, Quaternion.identity);
                coin.rigidbody.AddForce(transform.forward * Random.Range(5f, 30f), ForceMode.Impulse);
                // A random unit direction, converted into local space and scaled by 100 to 400,
                // sets the coin's spin.
                Vector3 localTorque = transform.InverseTransformDirection(Random.onUnitSphere * 1f);
                coin.rigidbody.AddTorque(localTorque * Random.Range(100f, 400f), ForceMode.VelocityChange);
                ++count;
            }
            // Destroying only this component stops both spawning and spinning, leaving the
            // GameObject in place.
            if (count > maxCount)
                GameObject.Destroy(this);
        }
        transform.Rotate(Vector3.up, Time.deltaTime*200.0f);
    }
}
