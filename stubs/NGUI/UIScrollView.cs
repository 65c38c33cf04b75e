// Stand-in for NGUI's UIScrollView (no engine/SDK here): measures its child widgets and lines them up with the panel's clip region.
using UnityEngine;

public class UIScrollView : MonoBehaviour {
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;

	/// <summary>The UIPanel on this object or the nearest one above it.</summary>
	public UIPanel panel {
		get {
			for (Transform t = transform; t != null; t = t.parent) {
				UIPanel found = t.GetComponent<UIPanel>();
				if (found != null) {
					return found;
				}
			}
			return null;
		}
	}

	/// <summary>Encloses the child widgets (each its position +- half width/height), relative to this object's position; unit scale assumed.</summary>
	public Bounds bounds {
		get {
			UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
			if (widgets.Length == 0) {
				return new Bounds(Vector3.zero, Vector3.zero);
			}
			Vector3 min = new Vector3(float.MaxValue, float.MaxValue, 0f);
			Vector3 max = new Vector3(float.MinValue, float.MinValue, 0f);
			foreach (UIWidget w in widgets) {
				Vector3 p = w.transform.position - transform.position;
				min.x = Mathf.Min(min.x, p.x - w.width * 0.5f);
				min.y = Mathf.Min(min.y, p.y - w.height * 0.5f);
				max.x = Mathf.Max(max.x, p.x + w.width * 0.5f);
				max.y = Mathf.Max(max.y, p.y + w.height * 0.5f);
			}
			return new Bounds((min + max) * 0.5f, max - min);
		}
	}

	/// <summary>
	/// Moves the children so the content's contentPivot point meets the same point of the clip region,
	/// on each axis where the content is larger than the clip (the axes it can scroll on).
	/// </summary>
	public void ResetPosition() {
		UIPanel p = panel;
		if (p == null) {
			return;
		}
		Vector4 clip = p.finalClipRegion;
		// A zero size means no clipping: the screen is the view.
		if (clip.z == 0f) {
			clip.z = Screen.width;
		}
		if (clip.w == 0f) {
			clip.w = Screen.height;
		}
		Bounds b = bounds;
		int index = (int)contentPivot;
		float px = (index % 3) * 0.5f;
		float py = 1f - (index / 3) * 0.5f;
		Vector3 delta = Vector3.zero;
		if (b.size.x > clip.z) {
			delta.x = (clip.x - clip.z * 0.5f + clip.z * px) - (b.min.x + b.size.x * px);
		}
		if (b.size.y > clip.w) {
			delta.y = (clip.y - clip.w * 0.5f + clip.w * py) - (b.min.y + b.size.y * py);
		}
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild(i).localPosition += delta;
		}
	}
}
