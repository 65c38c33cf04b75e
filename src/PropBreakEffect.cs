/*
 * On death, this requests a coin spawn and plays debris audio, throttled across all props. It then
 * scatters a random number of pieces: tinted or vertex-coloured generic pieces, instantiated
 * dynamic copies, or one of three pooled named variants. Each piece is thrown outward by an
 * explosion impulse centred at height 5.5 below or around the prop.
 */
using UnityEngine;

/// <summary>
/// Spawns break pieces, debris audio and coins when the prop dies.
/// </summary>
public class PropBreakEffect : AbstractDeath {

	/// <summary>
	/// Static, so the audio throttle is shared by all props. After one plays, the others stay
	/// silent for nextAllowedTimeStep seconds.
	/// </summary>
	static float nextAllowedAudioTime;
	[SerializeField]
	private bool useGeneric;

	[SerializeField]
	private UvFrame.frameType m_genericColor;

	[SerializeField]
	private bool vertexColored;

	[SerializeField] 
	private bool dynamicObject;

	public string pieceObjectBase;

	[SerializeField]
	private Color32 m_vertexColor = Color.white;

	[SerializeField]
	private string deprisAudio = "Debris";

	[SerializeField]
    private int m_minPieceAmount = 1;

    [SerializeField]
    private int m_maxPieceAmount = 3;

	public int minPieceAmount
	{
        get
        {
            return m_minPieceAmount;
        }

        set
        {
            m_minPieceAmount = value;
        }
    }

	public int maxPieceAmount
	{
        get
        {
            return m_maxPieceAmount;
        }

        set
        {
            m_maxPieceAmount = value;
        }
    }

	static float nextAllowedTimeStep = 0.1f;

	public static void setMinimumTimeForDebrisAudio(float _minTime){
		nextAllowedTimeStep = _minTime;
	}

    public override void die() {

		// The int range excludes the maximum. The defaults 1 and 3 give 1 or 2 pieces, and equal
		// bounds give exactly that count.
		int _pieceAmount = UnityEngine.Random.Range(m_minPieceAmount, m_maxPieceAmount);
		Vector3 _defaultPosition = new Vector3(transform.position.x, 5.5f, transform.position.z);
		SpawnCoin(transform.position);
		if (!string.IsNullOrEmpty(deprisAudio))
		{
			if (Time.time > nextAllowedAudioTime)
			{
				Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, deprisAudio));
				nextAllowedAudioTime = Time.time + nextAllowedTimeStep;
			}
		}
		if (!useGeneric && !vertexColored){
			if(pieceObjectBase == null || pieceObjectBase == string.Empty){
				return;
			}
		} 

		for(int i = 0; i < _pieceAmount; i+=1){
						// Places the piece up to 1 unit away horizontally, at a random yaw between
						// 10 and 900 degrees.
						Vector3 _randomOffset = Quaternion.Euler(0, UnityEngine.Random.Range(1f, 90f) * 10f, 0) * Vector3.forward * Random.Range(0.1f, 1f);
						Vector3 _position = _defaultPosition + _randomOffset;
			GameObject _pieceObj = null;
			if (useGeneric || vertexColored){
				if (vertexColored){
						_pieceObj = PropBreakPool.borrowGeneric(_position, Quaternion.identity, m_vertexColor);
					} else {

				_pieceObj = PropBreakPool.borrowGeneric(_position, Quaternion.identity, m_genericColor);
				}
			}else if (dynamicObject){
						_pieceObj = PropBreakPool.borrow(pieceObjectBase, transform.position, transform.rotation, true);
						_pieceObj.transform.parent = Room.getLatestRoom().gameObject.transform;
					} else {
						// Appends 0, 1 or 2 to the base name to pick one of three pooled variants.
						// The result is null when that pool is empty or unknown.
						_pieceObj = PropBreakPool.borrow(pieceObjectBase + Random.Range(0, 3), _position, Quaternion.identity, false);
					}
			
			// Skips the piece when its pool has run dry.
			if (_pieceObj != null)
			{
                _pieceObj.rigidbody.AddExplosionForce(UnityEngine.Random.Range(100f, 200f), _defaultPosition, 30f, 2f, ForceMode.Impulse);
            }

			
				
        }



	}

    private void SpawnCoin(Vector3 defaultPosition)
    {
        if (CoinSpawner.areCoinsAllowed)
        {
            CoinManager.requestCoinSpawn(this.gameObject);
        }
    }

	public void setPieceLimits(int _min, int _max){
		m_minPieceAmount = _min;
		m_maxPieceAmount = _max;

		if(TheDevice.performanceTier == Device.ViveDevice.OculusDesktop){
			m_minPieceAmount = 1;
			m_maxPieceAmount = 2;
		}
	}
}
