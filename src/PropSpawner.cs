using UnityEngine;

public class PropSpawner : MonoBehaviour
{
    public GameObject prefab;
    
    
    /// <summary>
    /// Spawns the prefab as a child at this transform's pose, then removes only this component, so
    /// the spawn happens once.
    /// </summary>
    public void Awake()
    { 
        GameObject spawnedProp = GameObject.Instantiate(this.prefab, this.transform.position, this.transform.rotation) as GameObject;
        spawnedProp.transform.parent = this.transform;
        GameObject.Destroy(this);
    }
}
