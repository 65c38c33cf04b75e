/*
 * The weapon shop view holds the cards and the colors and scales that cards read when restyling. A
 * card's position in the weaponCards list is its purchase order. Start keeps scrolling only when
 * the content is wider than the visible clip region, pinning it to the left; otherwise scrolling
 * is switched off. createPrefabInstance loads the prefab under the "NGUI Root" object at zero
 * position and unit scale.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponView : MonoBehaviour {
	public const string PREFAB_PATH = "Views/WeaponView";
	
	public Color bgSelected;
	public Color bgUnselected;
	public Color textAvailable;
	public Color textUnavailable;
	public Color weaponSelected;
	public Color weaponAvailable;
	public Color weaponUnavailable;

	public Vector3 weaponScaleUnselected;
	public Vector3 weaponScaleSelected;
	
	[SerializeField] private UIScrollView scrollView;
	[SerializeField] private List<WeaponCard> weaponCards;
	
	void Start() {
		//ScrollView could be manually disabled...
		
		UIPanel panel = scrollView.panel;
		// Falls back to a panel on this object when the scroll view has none.
		if (panel == null) {
			panel = GetComponent<UIPanel>();
		}
		Vector4 clipRange = panel.finalClipRegion;
		Bounds bounds = scrollView.bounds;
		float boundsMinX = bounds.min.x;
		float boundsMaxX = bounds.max.x;
		
		// A clip width of zero falls back to the screen width. For example, with centre x 0 and
		// width 800, the half width is 400, so bounds from -450 to 300 overflow on the left and
		// scrolling stays on.
		float viewportHWidth = (clipRange.z == 0f ? Screen.width : clipRange.z) * 0.5f;
		
		if (boundsMinX < clipRange.x - viewportHWidth ||
		    boundsMaxX > clipRange.x + viewportHWidth)
		{
			scrollView.contentPivot = UIWidget.Pivot.Left;
			scrollView.ResetPosition();
		} else {
			scrollView.enabled = false;
		}
	}
	
	public static WeaponView createPrefabInstance() {
		Transform root = GameObject.Find("NGUI Root").transform;
		
		GameObject viewObject = ResourcesHelper.LoadAndInstantiate(PREFAB_PATH);
		WeaponView view = viewObject.GetComponent<WeaponView>();
		// The parent is set before the local position and scale are reset, so both apply relative
		// to the root.
		view.transform.parent = root;
		view.transform.localPosition = Vector3.zero;
		view.transform.localScale = Vector3.one;

		return view;
	}
	
	/// <summary>
	/// Returns a new array, so changing it does not reorder the view's list.
	/// </summary>
	public WeaponCard[] getWeaponCards() {
		return weaponCards.ToArray();
	}

	/// <summary>
	/// Gives -1 for a card not in the list.
	/// </summary>
	public int getIndexOf(WeaponCard _card) {
		return weaponCards.IndexOf(_card);
	}

	public void show() {
		foreach (WeaponCard card in weaponCards) {
			card.show();
		}
		NGUITools.SetActive(this.gameObject, true);
	}
	
	public void hide() {
		foreach (WeaponCard card in weaponCards) {
			card.hide();
		}
		NGUITools.SetActive(this.gameObject, false);
	}
}
