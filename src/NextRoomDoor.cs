/*
 * A breakable door that, when it dies, activates a next room placed ahead of its own room, lowers
 * its room's wall, notifies doorBroken listeners, and plays a break sound and, above the lowest
 * performance tier, a transition effect. addHiddenRoom must run before die, since die calls into
 * nextRoom, and myRoom must already be set through setMyRoom or the serialized field.
 */
using System;

using UnityEngine;

public class NextRoomDoor : AbstractDeath
{ 
    public static event Action<NextRoomDoor> doorBroken;
    
    private const string doorBreakAudio = "DoorBreak";
    
    private Room nextRoom;
    [SerializeField]
    private Room myRoom;
    

    private static Action hr;
    
    public void setMyRoom(Room _room)
    {
        this.myRoom = _room;
    }
    
    public override void die()
    { 
        this.nextRoom.activate();
        myRoom.lowerWall();
		
        if (NextRoomDoor.doorBroken!=null)
            NextRoomDoor.doorBroken(this);
        // Do not show next and break effects in ML mode.
        if (TheDevice.performanceTier != TheDevice.PerformanceTier.TIER_ZERO) {
            VisualEffects.CreateEffect(VisualEffects.OneShotEffectType.xploTransition, new Vector3(0.0f, 360.0f, 0.0f));
        }
        Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, doorBreakAudio));
		
        Timer.doThisAndSelfDestruct(0.5f, delegate() {
        });
    }
    
    public void addHiddenRoom()
    {
        GameObject roomPrefab = Room.getRandomPrefab();
		
        // The new room is placed 24 units along world forward from this room's door position.
        Vector3 position = myRoom.getDoorPosition() + (Vector3.forward * 24.0f);
        GameObject go = GameObject.Instantiate(roomPrefab, position, Quaternion.identity) as GameObject;
        // nextRoom is only assigned here, so die depends on this call having happened first.
        nextRoom = go.GetComponent<Room>();
        nextRoom.silentSetup(false);
    }
}
