/*
 * Turns damage into pops of a BreakPopper. The popper is found among the parent's children, or
 * among this object's own children if it has no parent.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PopDamageEffect : DamageEffect {

    [SerializeField]
    private BreakPopper m_popper;

    [SerializeField]
    private int damagePerPop = 50;

    public void findPopper(){
        if(m_popper == null){
            Transform _parent = transform.parent;
            if (_parent == null) {
                _parent = transform;
            }
            m_popper = _parent.gameObject.GetComponentInChildren<BreakPopper>();
        }
    }


    public override void execute(int change){
        if (m_popper == null) {
            findPopper();
        }
        if (m_popper == null) {
            return;
        }

        // Uses integer division. With 50 damage per pop, 120 damage gives 2 pops, and 30 damage
        // still gives 1.
        int _popCount = change / damagePerPop;
        if (_popCount == 0) _popCount = 1;

        for(int i = 0; i < _popCount; i+=1){
            m_popper.popBreak();
        }
    }
}
