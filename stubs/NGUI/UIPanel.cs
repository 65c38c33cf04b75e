// Stand-in for NGUI's UIPanel (no engine/SDK here): holds its clip region (centre x,y and size z,w).
using UnityEngine;

public class UIPanel : MonoBehaviour {
	public Vector4 finalClipRegion;
}
