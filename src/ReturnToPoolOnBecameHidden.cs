using UnityEngine;

/// <summary>
/// Returns this object to the pool if it becomes hidden.
/// </summary>
public class ReturnToPoolOnBecameHidden : MonoBehaviour 
{
	private Renderer m_renderer;
	
	void Awake()
	{
		// Cached once; CheckVisibility reads it after every enable.
		m_renderer = renderer;
	}
	
	private void OnEnable()
	{
		// If this object is enabled while out of view, it will not receive the OnBecameInvisible event.
		// We will take this little delay to ensure that this does not happen.
		Invoke("CheckVisibility", 0.5f);
	}
	
	private void CheckVisibility()
	{
		if ( gameObject.activeSelf && !m_renderer.isVisible )
		{
			// Returning disables the object, so a repeated invisibility event is ignored by the
			// activeSelf check.
			OnBecameInvisible();
		}
	}
	
	private void OnBecameInvisible()
	{
		if ( gameObject.activeSelf )
		{
			// Cancel early check... should it hanging.
			CancelInvoke();
			PropBreakPool.returnToPool(gameObject);
		}
	}
}
