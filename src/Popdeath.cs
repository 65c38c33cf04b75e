/*
 * On death, tells a BreakPopper found near this object to release everything it holds.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PopDeath : AbstractDeath
{
	[SerializeField]
	private BreakPopper m_popper;

	public void findPopper()
	{
		if (m_popper == null)
		{
			// Searching from the parent also finds a popper on a sibling; with no parent, only
			// this object and its children are searched.
			Transform searchRoot = base.transform.parent;
			if (searchRoot == null)
			{
				searchRoot = base.transform;
			}
			m_popper = searchRoot.gameObject.GetComponentInChildren<BreakPopper>();
		}
	}

	public override void die()
	{
		// If no popper is found, die does nothing.
		if (m_popper == null)
		{
			findPopper();
		}
		if (m_popper != null)
		{
			m_popper.releaseAll();
		}
	}
}
