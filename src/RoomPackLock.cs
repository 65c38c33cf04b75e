/*
 * A lock overlay that compares the unlocked room pack count with HowManyToUnlock and destroys
 * itself once the count is reached. It reads the count in Awake and follows unlockedCountChanged
 * afterwards. An unlock during play shows a buy effect and success sound, and clicking while
 * locked plays a locked sound.
 */
using UnityEngine;

public class RoomPackLock : MonoBehaviour
{
    public int HowManyToUnlock;
    public int RoomsUnlocked;
    [SerializeField]    private UILabel label;
	
    
    private void Awake()
    {
        this.RoomsUnlocked = RoomPackData.unlockedCount;
        RoomPackData.unlockedCountChanged+=onRoomPackCountChanged;
    }
		
    private void Start()
    {
        this.label.text = "UNLOCK " + HowManyToUnlock.ToString() + " ROOMS";
        
        
    }
    
    private void onRoomPackCountChanged(int _count)
    {
        this.RoomsUnlocked = _count;
        // Passing false means an unlock reached through this event shows the effect and sound.
        CheckMyState(false);
    }
    
    public void CheckMyState(bool _isSilent = false)
    {
        // E.g. with HowManyToUnlock 3, counts 0 to 2 keep the lock and 3 or more remove it.
        if (this.RoomsUnlocked >=  HowManyToUnlock)
        {
            if (!_isSilent)
            {
                EffectLibrary.getObject("BuyEffect", transform.position, true);
                Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, "Success"));
            }
            GameObject.Destroy(gameObject);
        }
        else
        {
            this.label.text = "UNLOCK " + HowManyToUnlock.ToString() + " ROOMS";
        }
    }
    
    
    private void OnDestroy()
    {
        // Unsubscribing matters because the event is static and would otherwise keep calling into
        // this destroyed lock.
        RoomPackData.unlockedCountChanged-=onRoomPackCountChanged;
    }
    
    private void OnClick()
    {
        Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, "ButtonLocked"));
    }
}
