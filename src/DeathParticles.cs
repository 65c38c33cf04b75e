/*
 * Gives a particle renderer a mesh whose UVs show one chosen frame, so a single prefab can display
 * different debris images.
 */
using UnityEngine;

public class DeathParticles : MonoBehaviour
{
	private Mesh m_mesh;

	public UvFrame.frameType m_fream;

	private void Awake()
	{
		// setFrame writes UVs into this mesh, so Awake must run before setFrame.
		m_mesh = base.gameObject.GetComponent<MeshFilter>().mesh;
	}

	public void setFrame(UvFrame.frameType _frame, int maxCount = 0)
	{
		m_fream = _frame;
		ParticleSystemRenderer particleRenderer = base.gameObject.GetComponentInChildren<ParticleSystemRenderer>();
		// Only the UVs change; the mesh keeps its geometry.
		m_mesh.uv = UvFramesSelector.getFrame(UvFramesSelector.meshType.sirpale1, _frame).uvs;
		particleRenderer.mesh = m_mesh;
		if (maxCount > 0)
		{
			particleRenderer.particleSystem.maxParticles = maxCount;
		}
	}
}
