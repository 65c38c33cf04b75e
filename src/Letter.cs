/*
 * Shows or hides a highlight object set in the inspector; setHighlight throws if the highlight is
 * null.
 */
using UnityEngine;

public class Letter : MonoBehaviour {
	public static readonly Vector3 LETTER_LOCAL_SCALE = Vector3.one;

	[SerializeField] private GameObject highlight;

	public void setHighlight(bool _on) {
		highlight.SetActive(_on);
	}
}
