/*
 * Describes one room pack (folder, price, display names, room list) and, statically, loads and
 * caches every pack. loadRoomPackData instantiates each prefab under Resources/RoomPackData, reads
 * its saved state, counts unlocked packs and sorts by price then name. getData and getSelected
 * load lazily on first use. States are saved as ints keyed by the folder name, and SetState only
 * changes memory until saveState runs.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class RoomPackData : MonoBehaviour
{
    public enum RoomPackState
    {
        Locked, 
        Unlocked, 
        Selected
    }
    
    /// <summary>
    /// Counts packs that are not Locked; reset and recounted by loadRoomPackData and raised by
    /// SetState.
    /// </summary>
    public static int unlockedCount = 0;
    
    public static event Action<int> unlockedCountChanged;
    
    private const string SPECIALS_PATH = "RoomPackSpecial/Specials";
    
    [SerializeField]
    private string loadFolderName;
    
    [HideInInspector]
    [SerializeField]
    private string[] rooms;
    
    [SerializeField]
    private int unlockPrice;
    
    [SerializeField]
    private string presentableName;
    
    [SerializeField]
    private string longName;
    
    [SerializeField]
    private string SpriteImage;
    /// <summary>
    /// Static caches filled on first use and cleared when any instance is destroyed.
    /// </summary>
    private static RoomPackData[] loadedData;
    private static RoomPackData specials;
    
    private RoomPackState currentState = RoomPackState.Locked;
    
	
    public static RoomPackData[] getData()
    {
        if (RoomPackData.loadedData == null)
            RoomPackData.loadRoomPackData();
        return RoomPackData.loadedData;
    }
    
    
    public static string getRandomSpecialRoom()
    {
        if (specials == null)
        {
            GameObject go1 = Resources.Load(RoomPackData.SPECIALS_PATH) as GameObject;
            GameObject go = UnityEngine.Object.Instantiate(go1) as GameObject;
            RoomPackData.specials = go.GetComponent<RoomPackData>();
        }
        // Integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can be
        // picked.
        return RoomPackData.specials.rooms[UnityEngine.Random.Range(0, RoomPackData.specials.rooms.Length)];
    }
    
    
    public static void loadRoomPackData()
    {
        unlockedCount = 0;
        GameObject[] prefs = Resources.LoadAll<GameObject>("RoomPackData");
        // Loaded instances are grouped under a new GameObject named "RoompackData".
        GameObject RoompackData = new GameObject("RoompackData");
        RoomPackData.loadedData = new RoomPackData[prefs.Length];
        List<RoomPackData> theList = new List<RoomPackData>();
        for (int i = 0; i < prefs.Length; i++)
        {         
            GameObject go = UnityEngine.Object.Instantiate(prefs[i]) as GameObject;
            go.transform.parent = RoompackData.transform;
            RoomPackData temp = go.GetComponent<RoomPackData>();
            temp.loadState();
            // Unlocked and Selected both count, because they come after Locked in the enum.
            if (temp.getState() > RoomPackState.Locked)
            {
                ++unlockedCount;
            }
            theList.Add(temp);
        }
        // The sort order is what getData and getSelected callers receive.
        theList.Sort(sort);
        
        RoomPackData.loadedData = theList.ToArray();
        
    }
    
    public static RoomPackData[] getSelected()
    {
        if (RoomPackData.loadedData == null)
            RoomPackData.loadRoomPackData();
        List<RoomPackData> theList = new List<RoomPackData>();        
        foreach (RoomPackData t in RoomPackData.loadedData)
        {
            if (t.getState() == RoomPackState.Selected)
                theList.Add(t);            
        }
        
        return theList.ToArray();
    }
    
    
    public static void loadRoomNames(RoomPackData _data)
    {
        string folder = "NewRoomLoaderFolder/" + _data.getFolderName();
        GameObject[] prefs = Resources.LoadAll<GameObject>(folder);
        string[] roomNames = new string[prefs.Length];
        for (int i = 0; i < prefs.Length; i++)
        {
            // Only prefab names are kept; they become the pack's room list.
            roomNames[i] = prefs[i].name;
        }
        _data.rooms = roomNames;
    }
    
    private static int compareName(RoomPackData _x, RoomPackData _y)
    {
        return string.Compare(_x.gameObject.name, _y.gameObject.name);
    }
    
    /// <summary>
    /// Sorts by ascending unlock price and breaks ties by GameObject name, e.g. packs priced 0, 100
    /// "B" and 100 "A" sort as 0, then A, then B.
    /// </summary>
    public static int sort(RoomPackData _x, RoomPackData _y)
    {
        int result = comparePrice(_x, _y);
        if (result == 0)
            result = compareName(_x, _y);
        return result;
    }
    
    private static int comparePrice(RoomPackData _x, RoomPackData _y)
    {
        int priceX = _x.getUnlockPrice();
        int priceY = _y.getUnlockPrice();
        if (priceX < priceY)
            return -1;
        if (priceY < priceX)
            return 1;
        return 0;
    }
    
	
    public string getFolderName()
    {
        return this.loadFolderName;
    }
    
    public string getSpriteName()
    {
        return this.SpriteImage;
    }
    
    public string getName()
    {
        if (string.IsNullOrEmpty(this.presentableName))
            this.presentableName = this.loadFolderName;
        // ';' in presentable names becomes a line break, and the result is written back into the
        // field, so later calls see the converted text.
        this.presentableName = this.presentableName.Replace(";", "\n");
        return this.presentableName;
    }
    
    public string getLongName()
    {
        if (string.IsNullOrEmpty(this.longName))
            this.longName = this.getName();
        // Falls back to getName, then turns both ';' and line breaks into spaces, so "Big;Room"
        // becomes "Big Room".
        this.longName = this.longName.Replace(";", " ");
        this.longName = this.longName.Replace("\n", " ");
        return this.longName;
    }
    
    public int getUnlockPrice()
    {
        return this.unlockPrice;
    }
    
    public string[] getRoomNames()
    {
        return this.rooms;
    }
    
    public void loadState()
    {
        // The saved int is cast straight to the enum, and a free pack (price 0) read as Locked is
        // treated as Unlocked.
        this.currentState = (RoomPackState)SaveManager.loadValueInt(this.loadFolderName);
        if (currentState==RoomPackState.Locked && unlockPrice==0)
			currentState = RoomPackState.Unlocked;
    }
    
    public void saveState()
    {
        SaveManager.saveValue(this.loadFolderName, (int)this.currentState);   
    }
    
    public RoomPackState getState()
    {
        return this.currentState;
    }
    
    public void SetState(RoomPackState _state)
    {
        // Only a move out of Locked increments the count and raises unlockedCountChanged;
        // returning to Locked never decreases it.
        if (currentState==RoomPackState.Locked && _state!=RoomPackState.Locked)
        {
            ++unlockedCount;
            if (unlockedCountChanged!=null)
                unlockedCountChanged(unlockedCount);
        }
        this.currentState = _state;
    }
	
    private void OnDestroy()
	{
		// Clearing both caches makes the next getData, getSelected or getRandomSpecialRoom call
		// load everything again.
		RoomPackData.loadedData = null;
		RoomPackData.specials = null;
	}
}
