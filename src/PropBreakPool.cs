using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Maintains a number of pools of physics objects of different kinds.
/// </summary>
public class PropBreakPool : MonoBehaviour
{

    /// <summary>
    /// Number of instances made for each generic and each vertex-coloured break prefab; Awake
    /// lowers it to 10 or 15 on some device tiers before any pool is built.
    /// </summary>
    public static int GenericBreakCount = 20;
    /// <summary>
    /// Parked pieces wait far outside the playable area so an inactive or just-returned piece is
    /// never seen.
    /// </summary>
    private static Vector3 storagePosition = new Vector3(-9999f, -9999f, -9999f);
    public const string COINBREAK = "breakCoin";
    const string poolsPath = "Breaks/";

    const string dynamics = poolsPath + "Dynamic";

    /// <summary>
    /// Initializes the object pool. It will be filled with objects during its early lifetime.
    /// </summary>
    void Awake()
    {
        // Tier overrides must run before loadAllGenerics, which reads GenericBreakCount to size
        // the pools.
        if (TheDevice.performanceTier == Device.ViveDevice.OculusDesktop)
        {
            GenericBreakCount = 10;
        }

        if (TheDevice.performanceTier == Device.ViveDevice.Mobile)
        {
            GenericBreakCount = 15;
        }
        
        poolParent = new GameObject("BreakPool");
        poolParent.transform.position = storagePosition;

        // The static instance is set before filling so every static borrow and return goes through
        // this object.
        instance = this;
        pools = new Dictionary<string, Queue<GameObject>>();
        prefabList = new Dictionary<string, GameObject>();
        dynamicList = new Dictionary<string, GameObject>();
        foreach (KeyValuePair<string, int> _i in itemData)
        {

            addItem(_i);

        }
        loadAllGenerics();
        loadVertexColoredBreaks();
        LoadDynamics(dynamics);
    }

    /// <summary>
    /// Builds one named pool of _item.Value inactive copies; a duplicate key throws from pools.Add
    /// and prefabList.Add.
    /// </summary>
    private void addItem(KeyValuePair<string, int> _item)
    {
        GameObject _prefab = LoadPrefab(_item.Key);
        pools.Add(_item.Key, new Queue<GameObject>(_item.Value));

        for (int i = 0; i < _item.Value; i++)
        {
            GameObject _o = InstantiateElement(_prefab);
            _o.transform.parent = poolParent.transform;
            _o.transform.position = storagePosition;


            // Pool components are added before the destroy components are stripped, so a
            // DestroyThisTimed on the root still picks ReturnToPoolTimed.
            addPoolComponents(_o);
            removeDestroyComponents(_o);

            _o.SetActive(false);

            pools[_item.Key].Enqueue(_o);
        }
    }

    /// <summary>
    /// Three prefabs times GenericBreakCount, e.g. 3 x 20 = 60 pieces, shuffled so consecutive
    /// borrows mix the three shapes.
    /// </summary>
    private void loadAllGenerics()
    {
        genericBreaks = new Queue<BreakGeneric>(GenericBreakCount * 3);


        List<BreakGeneric> _list = new List<BreakGeneric>();

        _list.AddRange(loadGeneric("breakGeneric0"));
        _list.AddRange(loadGeneric("breakGeneric1"));
        _list.AddRange(loadGeneric("breakGeneric2"));

        BreakGeneric[] _shuffled = _list.ToArray();
        _shuffled = _shuffled.shuffleArray();
        foreach (BreakGeneric _gB in _shuffled)
        {
            genericBreaks.Enqueue(_gB);
        }
    }
    /// <summary>
    /// Same as the generic queue, but each piece is switched to vertex colouring once here, so
    /// borrowGeneric with a Color32 only sets the colour.
    /// </summary>
    private void loadVertexColoredBreaks()
    {
        vertexColoredBreaks = new Queue<BreakGeneric>(GenericBreakCount * 3);


        List<BreakGeneric> _list = new List<BreakGeneric>();

        _list.AddRange(loadGeneric("breakVertexColored0"));
        _list.AddRange(loadGeneric("breakVertexColored1"));
        _list.AddRange(loadGeneric("breakVertexColored2"));

        BreakGeneric[] _shuffled = _list.ToArray();
        _shuffled = _shuffled.shuffleArray();
        foreach (BreakGeneric _gB in _shuffled)
        {
            _gB.setVertexColored();
            vertexColoredBreaks.Enqueue(_gB);
        }
    }


    /// <summary>
    /// These instances are parked inactive and unparented at the storage position; they are counted as
    /// available in the queue straight away.
    /// </summary>
    private List<BreakGeneric> loadGeneric(string _name)
    {
        GameObject _prefab = Resources.Load<GameObject>(poolsPath + _name);

        List<BreakGeneric> _elements = new List<BreakGeneric>();
        for (int i = 0; i < GenericBreakCount; i++)
        {
            GameObject _o = InstantiateElement(_prefab);
            _elements.Add(_o.GetComponent<BreakGeneric>());

            // Stripped here so pooled pieces return to the queue instead of being destroyed, which
            // would leave dead entries in the pools.
            removeDestroyComponents(_o);
            addPoolComponents(_o);
            _o.SetActive(false);
        }
        return _elements;
    }

    private void removeDestroyComponents(GameObject _o)
    {
        DestroyOnPrepareScene _destroyOnPrepare = _o.GetComponentInChildren<DestroyOnPrepareScene>();
        DestroyOnBecameHidden _destroyOnBecameHidden = _o.GetComponentInChildren<DestroyOnBecameHidden>();
        DestroyThisTimed _destroyTimed = _o.GetComponentInChildren<DestroyThisTimed>();

        if (_destroyOnPrepare != null)
        {
            Destroy(_destroyOnPrepare);
        }

        if (_destroyOnBecameHidden != null)
        {
            Destroy(_destroyOnBecameHidden);
        }
        if (_destroyTimed != null)
        {
            Destroy(_destroyTimed);
        }
    }

    /// <summary>
    /// A piece with a timer goes back after a delay; one without goes back when it leaves the view
    /// or the scene is prepared.
    /// </summary>
    private void addPoolComponents(GameObject _o)
    {
        DestroyThisTimed _destroyTimed = _o.GetComponent<DestroyThisTimed>();
        if (_destroyTimed == null)
        {
            _o.AddComponent<ReturnToPoolOnBecameHidden>();
            _o.AddComponent<ReturnToPoolOnPrepareScene>();
        }
        else
        {
            _o.AddComponent<ReturnToPoolTimed>();
        }
    }

    /// <summary>
    /// Loads all dynamic prefabs found at the given resource path.
    /// </summary>
    private void LoadDynamics(string path)
    {
        // Dynamic prefabs are never pooled; borrow instantiates a fresh copy each time. Two
        // resources with the same name throw on Add.
        GameObject[] objectList = Resources.LoadAll<GameObject>(path);

        foreach (GameObject _go in objectList)
        {

            dynamicList.Add(_go.name, _go);
        }
    }

    /// <summary>
    /// Adds a certain piece of game object to the pool system as a prefab. The prefab
    /// is resolved from the object name.
    /// </summary>
    /// <param name='_name'>
    /// Name of the object to add as a prefab.
    /// </param>
    private GameObject LoadPrefabAs(string _prefabname, String _name)
    {
        GameObject _prefab = Resources.Load<GameObject>(poolsPath + _prefabname);
        prefabList.Add(_name, _prefab);
        return _prefab;
    }

    private GameObject LoadPrefab(String _name)
    {
        GameObject _prefab = Resources.Load<GameObject>(poolsPath + _name);
        prefabList.Add(_name, _prefab);
        return _prefab;
    }


    // Initializes a single pool member and place it in storage.
    private GameObject InstantiateElement(GameObject prefab)
    {
        GameObject _object = (GameObject)GameObject.Instantiate(prefab, storagePosition, Quaternion.identity);
        // Instantiate adds a "(Clone)" suffix; the name is reset because returnToPool finds the
        // pool by object name.
        _object.name = prefab.name;
        return _object;
    }

    /// <summary>
    /// Returns null when the vertex-coloured queue is empty; callers must handle that.
    /// </summary>
    public static GameObject borrowGeneric(Vector3 _position, Quaternion _rotation, Color32 _color)
    {

        if (instance.vertexColoredBreaks.Count > 0)
        {
            BreakGeneric _element = instance.vertexColoredBreaks.Dequeue();
            _element.setColor(_color);
            _element.transform.position = _position;
            _element.transform.rotation = _rotation;

            _element.gameObject.SetActive(true);
            return _element.gameObject;
        }
        return null;
    }

    public static GameObject borrowGeneric(Vector3 _position, Quaternion _rotation, UvFrame.frameType _color)
    {

        if (instance.genericBreaks.Count > 0)
        {
            BreakGeneric _element = instance.genericBreaks.Dequeue();
            _element.setColor(_color);
            _element.transform.position = _position;
            _element.transform.rotation = _rotation;

            _element.gameObject.SetActive(true);
            return _element.gameObject;
        }
        return null;
    }

    /// <summary>
    /// Coins get layer 23 and gravity on every borrow; returns null when the coin pool is empty.
    /// </summary>
    public static GameObject borrowCoin(Vector3 _position, Quaternion _rotation)
    {
        GameObject _coin = borrow(COINBREAK, _position, _rotation, false);
        if (_coin != null)
        {
            _coin.layer = 23;
            _coin.rigidbody.useGravity = true;
        }
        return _coin;
    }

    /// <summary>
    /// Borrows an object from storage.
    /// </summary>
    /// <returns>
    /// The object from the pool. Null if one doesn't exist.
    /// </returns>
    /// <param name='_name'>
    /// The object type to find. Determined by object name.
    /// </param>
    /// <param name='_position'>
    /// The position of the object when it is taken out of the pool.
    /// </param>
    /// <param name='_rotation'>
    /// The rotation of the object when it is taken out pf the pool. Adds to prefab
    /// rotation.
    /// </param>
    public static GameObject borrow(String _name, Vector3 _position, Quaternion _rotation, bool dynamics = false)
    {

        if (instance != null)
        {
            if (!dynamics && instance.pools.ContainsKey(_name) && instance.pools[_name].Count > 0)
            {
                GameObject _element = instance.pools[_name].Dequeue();
                _element.transform.position = _position;
                _element.transform.rotation = _rotation;

                _element.SetActive(true);
                return _element;
            }
            else if (dynamics && instance.dynamicList.ContainsKey(_name))
            {
                // This copy has no pool components, and is not returned to any queue here.
                return (GameObject)GameObject.Instantiate(instance.dynamicList[_name], _position, _rotation);
            }
            else
            {
                return null;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns an unused item to the pool.
    /// </summary>
    /// <param name='_object'>
    /// The object to return to its own pool.
    /// </param>
    public static void returnToPool(GameObject _object)
    {

        // Motion is cleared before parking so the piece does not carry velocity into its next
        // borrow.
        _object.rigidbody.velocity = Vector3.zero;
        _object.rigidbody.angularVelocity = Vector3.zero;
        _object.transform.position = storagePosition;

        // Pieces with BreakGeneric return to a shared queue by their vertexColored flag; others to
        // the pool named like the object, which throws if the name has no pool.
        BreakGeneric _gB = _object.GetComponent<BreakGeneric>();

        _object.SetActive(false);

        if (_gB != null)
        {
            if (_gB.vertexColored)
            {
                instance.vertexColoredBreaks.Enqueue(_gB);
            }
            else
            {
                instance.genericBreaks.Enqueue(_gB);
            }
        }
        else
        {
            instance.pools[_object.name].Enqueue(_object);
        }

    }


    /// <summary>
    /// Resets the static instance.
    /// </summary>
    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Pool sizes per prefab name; names here are also the Resources paths under Breaks/.
    /// </summary>
    private Dictionary<string, int> itemData = new Dictionary<string, int>(){
        {"breakMagazine0",2},
        {"breakMagazine1",2},
        {"breakMagazine2",2},
        {"breakBook0",5},
        {"breakBook1",5},
        {"breakBook2",5},
        {COINBREAK,150}
    };

    private static PropBreakPool instance;
    private Dictionary<string, GameObject> prefabList;
    private Dictionary<string, GameObject> dynamicList;
    private Dictionary<string, Queue<GameObject>> pools;
    GameObject poolParent;
    Queue<BreakGeneric> genericBreaks;
    Queue<BreakGeneric> vertexColoredBreaks;
}
