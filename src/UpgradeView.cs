/*
 * Scene singleton panel for upgrade cards. The static show and hide reach whichever instance woke
 * last. Showing initialises every card, from the last to the first, before the panel is activated.
 */
using UnityEngine;

public class UpgradeView : MonoBehaviour {
	public static UpgradeView instance;
	[SerializeField] private UpgradeCard[] upgrades;
	
	
	void Awake () {
		instance = this;
	}
	
	void OnDestroy () {
		instance = null;
	}
	
	public static void show() {
		instance.showView();
	}
	public static void hide() {
		instance.hideView();
	}
	
	private void showView() {
		for (int i = upgrades.Length -1; i > -1; i--) {
			upgrades[i].initialize();
		}
		gameObject.SetActive(true);
	}
	private void hideView() {
		gameObject.SetActive(false);
	}
}
