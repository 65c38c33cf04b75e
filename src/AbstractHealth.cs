/*
 * Tracks hit points for a game object and sends every change through changeHealthBy, which allows
 * one change per frame, clamps health to 0..maxHealth, fires damage effects on larger hits and
 * calls die at zero. die runs each configured death component once and then destroys the object.
 * Subclasses override changeHealthBy or die to filter hits or to replace that ending. The set*
 * methods reset both current and maximum health, so calling them after damage also restores full
 * health.
 */
using System;
using UnityEngine;

public abstract class AbstractHealth : MonoBehaviour
{
	/// <summary>
	/// A change must be below minus this value to fire particles: -3 fires them, -2 does not.
	/// </summary>
	private const int MIN_DAMAGE_FOR_PARTICLES = 2;

	public bool isInvulnerable;

	public int currentHealth;

	public HealthCategory healthCategory;

	public int valueOffsetIncrements;

	/// <summary>
	/// Frame number of the last call to changeHealthBy, whether or not that call changed health.
	/// </summary>
	protected int lastHitFrame;

	[SerializeField]
	protected DamageEffect[] particles;

	[SerializeField]
	protected AbstractDeath[] deathComponents;

	public bool isAlive = true;

	public int maxHealth = 100;

	public bool lastDamageTypeAllowsFrenzyBuildup
	{
		get;
		private set;
	}

	public virtual void Awake()
	{
		isAlive = true;
		currentHealth = maxHealth;
	}

	public bool canHit()
	{
		return lastHitFrame != Time.frameCount;
	}

	public virtual bool changeHealthBy(int _change, bool _damageTypeAllowsAddingToFrenzyBuildUpAtDeath = true)
	{
		if (!canHit())
		{
			return false;
		}
		// The frame is claimed before the alive, invulnerable and zero-health checks, so even a
		// rejected call blocks any other change later in the same frame.
		lastHitFrame = Time.frameCount;
		if (!isAlive)
		{
			return false;
		}
		if (isInvulnerable)
		{
			return false;
		}
		if (currentHealth <= 0)
		{
			return false;
		}
		lastDamageTypeAllowsFrenzyBuildup = _damageTypeAllowsAddingToFrenzyBuildUpAtDeath;
		// Example: health 10 and change -25 give -15, which clamps to 0; particles fire with 25
		// and die is called. A heal of +50 at 80 of 100 stops at 100.
		currentHealth += _change;
		currentHealth = Mathf.Clamp(currentHealth, 0, maxHealth);
		if (_change < -MIN_DAMAGE_FOR_PARTICLES)
		{
			explodeParticles(Mathf.Abs(_change));
		}
		if (currentHealth <= 0)
		{
			die();
		}
		return true;
	}

	public virtual void healToFull()
	{
		// Goes through changeHealthBy, so it does nothing if a change already landed this frame or
		// if health is already zero.
		changeHealthBy(maxHealth - currentHealth);
	}

	public virtual int getMaxHealth()
	{
		return maxHealth;
	}

	public virtual void die()
	{
		if (!isAlive)
		{
			return;
		}
		isAlive = false;
		if (deathComponents != null)
		{
			for (int i = 0; i < deathComponents.Length; i++)
			{
				AbstractDeath abstractDeath = deathComponents[i];
				if (abstractDeath != null)
				{
					abstractDeath.die();
				}
			}
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public virtual void setHealthMultiplier(float _newHealthMultiplier)
	{
		// The cast truncates toward zero: 100 * 0.333 gives 33, and current health becomes the new
		// maximum.
		currentHealth = maxHealth = (int)(maxHealth * _newHealthMultiplier);
	}

	public virtual void setHealthAddition(int _newAddition)
	{
		currentHealth = maxHealth = maxHealth + _newAddition;
	}

	public virtual void setHealth(int _health)
	{
		currentHealth = maxHealth = _health;
	}

	public void setDamageEffects(DamageEffect[] _particles)
	{
		particles = _particles;
	}

	public void setDeathComponents(AbstractDeath[] _components)
	{
		deathComponents = _components;
	}

	protected virtual void explodeParticles(int healthChange)
	{
		if (particles != null)
		{
			for (int i = particles.Length - 1; i > -1; i--)
			{
				if (particles[i] != null)
				{
					particles[i].execute(healthChange);
				}
			}
		}
	}

	public virtual void setInvulnerable(bool _isInvulnerable)
	{
		isInvulnerable = _isInvulnerable;
	}
}
