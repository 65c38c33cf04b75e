/*
 * initialize sets the price label to "BOUGHT" when the flag saved under upgradeKey is true, and
 * otherwise to the price after a dollar sign.
 */
using UnityEngine;

public class UpgradeCard : MonoBehaviour {
	[SerializeField] private string upgradeKey;
	[SerializeField] private int price;
	[SerializeField] private UILabel priceLabel;

	public void initialize() {
		if (SaveManager.loadValueBool(upgradeKey)) {
			priceLabel.text = "BOUGHT";
		} else {
			priceLabel.text = "$" + price;
		}
	}
}
