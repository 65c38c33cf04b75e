/*
 * On death, plays a fruit splash in this component's colour at the object's position.
 */
using UnityEngine;

public class Fruitdeath : AbstractDeath
{
	[SerializeField]
	private Color32 m_color = Color.white;
	public override void die()
	{
		FruitDeathEmiter.ExecuteEffect(base.transform.position, base.transform.rotation, m_color);
	}
}
