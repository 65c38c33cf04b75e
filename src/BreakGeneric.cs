using UnityEngine;

/// <summary>
/// A pooled break piece coloured either by vertex colours or by a UV frame of the break texture.
/// </summary>
public class BreakGeneric : MonoBehaviour {
	public bool vertexColored;

	public void setVertexColored() {
		vertexColored = true;
	}

	public void setColor(Color32 _color) {
		Mesh mesh = GetComponentInChildren<MeshFilter>().mesh;
		Color32[] colors = new Color32[mesh.vertexCount];
		for (int i = 0; i < colors.Length; i++) {
			colors[i] = _color;
		}
		mesh.colors32 = colors;
	}

	public void setColor(UvFrame.frameType _type) {
		Mesh mesh = GetComponentInChildren<MeshFilter>().mesh;
		mesh.uv = UvFramesSelector.getFrame(UvFramesSelector.meshType.defaultBreak, _type).uvs;
	}
}
