/*
	Weapon base class. Handles common tasks for all weapon types and holds animation & attack data per weapon.
*/
using UnityEngine;
using System.Collections;

public class Weapon: MonoBehaviour {
	// Member Fields.

	// The actual attack related stuff.
	[SerializeField]
	protected Attack[]						attacks;
	
	[SerializeField]
	private AnimationClip						overrideWalkAnimationName			=	null;

	protected PlayerSpeed							speedController;
	protected Attack							currentAttack						=	null;

	public event System.Action<bool>	AttackCompleted;
	public event System.Action<int>		AttackStarted;
	
	protected System.Collections.Generic.List<GameObject> damagePoints;
	
	protected bool							alreadyDestroyed						=	false;

	protected string							weaponName								=	null;
	[SerializeField]
	protected string							weaponSwingAudioName					=	null;
	[SerializeField]
	protected string							weaponAttackHitAudioName				=	null;

	// Speed modifiers for player movement and attack animations.
	[SerializeField]
	protected float							weaponMovementSpeedModifier			=	1.0f;
	[SerializeField]
	private float							weaponSpeedModifier					=	1.0f;
	private float							attackSpeedModifier					=	1.0f;

	// Additional attack state stuff.
	private System.Collections.Generic.Queue<Attack> attackQueue;
	private float							attackWillEnd;
	private float							damageMultiplier						=	1.0f;
	private float							timeToHit;
	private int							currentAttackIndex						=	0;
	private FrenzyWeaponCollideAttack		frenzyCollider;

	/*
		Principal Methods.
	*/
	private void Awake() {
		// The saved "wsm" flag raises movement speed by 20% once per Awake, before Start hands the
		// value to the speed controller.
		if( SaveManager.loadValueBool( "wsm" ) ) {
			weaponMovementSpeedModifier *= 1.2f;
		}
		// A capacity of 2 is enough because Attack only enqueues when the queue is empty, so at
		// most one combo follow-up waits.
		attackQueue				=	new System.Collections.Generic.Queue<Attack>( 2 );
		attackSpeedModifier		=	1.0f;

		// Strips the last seven characters of the object name, so every weapon object name must be
		// at least seven characters long or Substring throws. The result also forms the default
		// swing and hit audio names.
		weaponName = name.Substring(0, name.Length - 7);
		if (weaponSwingAudioName == null || weaponSwingAudioName == string.Empty) {
			weaponSwingAudioName = weaponName + "Swing";
		}

		frenzyCollider = GetComponentInChildren<FrenzyWeaponCollideAttack>();
	}

	/// <summary>
	/// Gets the name of the override walk animation for this specific weapon.
	/// </summary>
	/// <returns>The name of the override walk animation.</returns>
	public string getWalkAnimationName() {
		if( overrideWalkAnimationName == null ) {
			return null;
		}

		return overrideWalkAnimationName.name;
	}

	// Use this for initialization
	protected virtual void Start () {
		speedController							=	transform.root.GetComponent<PlayerSpeed>();

		// Removing before adding keeps the handler from being registered twice if Start runs again
		// on the same controller.
		speedController.attackAnimationSpeedChange -= onAnimationSpeedChange;
		speedController.attackAnimationSpeedChange += onAnimationSpeedChange;
		
		speedController.weaponSpeedModifier		=	weaponSpeedModifier;
		speedController.weaponMoveSpeedModifier	=	weaponMovementSpeedModifier;
		
		StarMode.BonusSizeStarted += onSuperSize;
		StarMode.BonusSizeEnded   += onSuperSizeEnd;
		GameModule.gameEnded += AbortAttack;

		// Outside the normal game mode damage is scaled to 80%. Star mode overwrites this with 3.0
		// and restores it when the bonus ends.
		if( Lantalin.gameMode != GameMode.Normal ) {
			damageMultiplier = 0.8f;
		}

		// Assumes a FrenzyWeaponCollideAttack child exists; if none is found, this and
		// enableFrenzyAttack throw.
		frenzyCollider.enableWeapon( false );
	}

	public virtual void registerButtonReleased() {

	}

	/*
	 * Star mode started: boost the damage.
	 */
	private void onSuperSize() {
		damageMultiplier = 3.0f;
	}

	/*
	 * Star mode ended: restore the damage.
	 */
	private void onSuperSizeEnd() {
		damageMultiplier = Lantalin.gameMode != GameMode.Normal ? 0.8f : 1.0f;
	}

	/*
	 * Update new animation speed.
	 */
	private void onAnimationSpeedChange( float _newAnimationSpeedModifier ) {
		attackSpeedModifier = _newAnimationSpeedModifier;
	}

	/*
		Link the defined attack damage area to the player root.
	*/
	public virtual void BindDamagePointsToPlayer( Transform player ) {
		damagePoints = new System.Collections.Generic.List<GameObject>();

		// Each attack gets its own helper object under the player, and its damagePoint is replaced
		// by a fresh instance, so this should be called once per weapon.
		foreach( Attack a in attacks ) {
			GameObject damageHelper = new GameObject( "Helper" );
			damagePoints.Add( damageHelper );
			damageHelper.transform.localEulerAngles = new Vector3( 0.0f, 0.0f, 0.0f );

			if( a.damagePoint != null ) {
				DamagePoint d = (DamagePoint) GameObject.Instantiate( a.damagePoint );
				d.transform.parent = damageHelper.transform;
				if (weaponAttackHitAudioName == null || weaponAttackHitAudioName == string.Empty) {
					d.setAttackAudioWeaponName("AttackHit_" + weaponName);
				} else {
					d.setAttackAudioWeaponName(weaponAttackHitAudioName);
				}

				damagePoints.Add( d.gameObject );

				a.damagePoint					=	d;
			}

			damageHelper.transform.parent		=	player;
			damageHelper.transform.localPosition	=	Vector3.zero;
			damageHelper.transform.localRotation	=	Quaternion.identity;
				
		}
	}

	public virtual void ComboAttack() {
		if( attacks.Length > 1 ) {
			// Dequeue throws if nothing was queued, so callers should only combo after
			// AttackCompleted reported a queued attack.
			currentAttack	=	attackQueue.Dequeue();
			
			
			ApplyAttack();
		} else {
			attackQueue.Clear();
		}
	}

	/// <summary>
	/// Gets if the in-air movement is enabled for the attack that is currently being executed.
	/// </summary>
	/// <returns><c>true</c>, if allow movement is enabled; otherwise, <c>false</c>.</returns>
	public bool allowMoment() {
		if( currentAttack == null ) {
			return true;
		}

		return currentAttack.canMove;
	}

	/// <summary>
	/// Attack with the weapon.
	/// </summary>
	public virtual void Attack() {
		if( currentAttack == null ) {
            currentAttackIndex = 0;
            currentAttack = attacks[currentAttackIndex];
			
			ApplyAttack();
		} else if( attackQueue.Count < 1 && attacks.Length > 1 ) {	//	Only queue other attacks.
			attackQueue.Enqueue( attacks[ getNextAttackIndex() ] );
		}
	}

	/// <summary>
	/// Stop attacking.
	/// </summary>
	public virtual void AbortAttack() {
		StopAllCoroutines();
		attackQueue.Clear();
        currentAttackIndex = 0;
        currentAttack = null;
    }


	/// <summary>
	/// Play out the attack and corresponding sound.
	/// </summary>
	private void ApplyAttack() {
		if (alreadyDestroyed) {
			return;
		}

		if (AttackStarted != null) {
			AttackStarted(currentAttackIndex);
		}

		// Animation frames are counted at 60 fps and scaled by the speed modifier; for example,
		// frame 30 at modifier 2.0 hits after 0.25 s.
		float hitInSeconds				=	(1.0f / attackSpeedModifier) * currentAttack.animationFrame / 60.0f;

		StartCoroutine( ExecuteHit( hitInSeconds ) );
		// The extra 0.01 s lets the completion run after the hit coroutine when the hit frame sits
		// at the clip end.
		StartCoroutine( Complete( (1.0f / attackSpeedModifier) * currentAnimation().length + 0.01f ) );
	}

	/*
		Get the next attack. This should only be done if we can provide a combo.
	*/
	private int getNextAttackIndex() {
		currentAttackIndex++;
		
		if( currentAttackIndex == attacks.Length ) {
			currentAttackIndex = 0;
		}
		
		return currentAttackIndex;
	}

	/*
		Clear the attack status.
	*/
	private IEnumerator Complete( float delay ) {
		attackWillEnd	=	Time.time + delay;
		yield return new WaitForSeconds( delay );
		
		// Clearing currentAttack before the event lets listeners call Attack or ComboAttack and
		// have them take effect.
		currentAttack				=	null;
		
		dispatchAttackComplete( attackQueue.Count != 0 );
	}

	protected void dispatchAttackComplete( bool _hasQueuedAttack ) {
		if( AttackCompleted != null ) {
			AttackCompleted( _hasQueuedAttack );
		}
	}

	private void OnPauses() {
		Debug.LogError( "Not implemented" );
	}

	private void Resumes() {
		if( currentAttack != null ) {
			// Converts the stored absolute times back into remaining delays before the coroutines
			// restart.
			timeToHit		=	timeToHit - Time.time;
			attackWillEnd	=	attackWillEnd - Time.time;
		}
		
		StartCoroutine( ExecuteHit( timeToHit ) );
		StartCoroutine( Complete( currentAnimation().length ) );
	}

	/*
		Apply damage after a while (animation synchronized).
	*/
	private IEnumerator ExecuteHit( float _delay ) {
		timeToHit		=	Time.time + _delay;
		yield return new WaitForSeconds( _delay );
		Lantalin.dispatchEvent( new MessagePEventObject( PEvent.EffectAudio, weaponSwingAudioName ) );
		
		ApplyDamage();		
	}

	/*
		Get the animatin we're doing right now.d
	*/
	public virtual AnimationClip currentAnimation() {
		if( currentAttack == null ) {
			return null;
		}

		return currentAttack.animation;
	}

	protected virtual void OnDestroy() {
		alreadyDestroyed = true;
		GameModule.gameEnded -= AbortAttack;
		speedController.attackAnimationSpeedChange -= onAnimationSpeedChange;
		// Unsubscribing before AbortAttack means no further gameEnded or speed callbacks reach
		// this destroyed weapon.
		AbortAttack();

		if (damagePoints != null) {
			for (int i = 0; i < damagePoints.Count; i++) {
				Destroy(damagePoints[i]);
				damagePoints[i] = null;
			}
		}

		StarMode.BonusSizeStarted -= onSuperSize;
		StarMode.BonusSizeEnded -= onSuperSizeEnd;

		attackQueue.Clear();
		attackQueue = null;
		damagePoints = null;
	}

	/// <summary>
	/// Call damage calculation functions.
	/// </summary>
	private void ApplyDamage() {
		if (alreadyDestroyed) {
			return;
		}
		if (currentAttack == null) {
			return;
		}

		// Example: 20 damage in star mode gives 20 * 3.0 = 60; 15 at 0.8 gives 12.
		int scaledDamage = Mathf.RoundToInt(currentAttack.damage * damageMultiplier);

		// Needs damagePoint set by BindDamagePointsToPlayer; an attack without one throws here.
		currentAttack.damagePoint.ApplyForces(scaledDamage, currentAttack.damagaFallofType);
	}

	public void enableFrenzyAttack(bool _isEnabled) {
		frenzyCollider.enableWeapon(_isEnabled);
	}
}
