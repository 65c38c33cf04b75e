/*
 * One card in the weapon shop. Its state (Selected, Available, Purchaseable or Locked) comes from
 * WeaponData and from the card's index in the WeaponView list, and each state restyles the labels,
 * background, weapon visual and particles. Pressing selects an available weapon, or buys the
 * purchaseable one after a balance check and a confirmation dialog. Every card listens to one
 * static selection event, so the previously selected card drops to Available and the next locked
 * card can become Purchaseable. One static field allows a single open confirmation dialog across
 * all cards.
 */
using UnityEngine;

public class WeaponCard : MonoBehaviour {
	/// <summary>
	/// Static, so one raise reaches every card that has woken and not been destroyed.
	/// </summary>
	public static event System.Action<WeaponCard> manuallySelectedEvent;
	
	/// <summary>
	/// Shared by all cards, so pressing any card while a dialog is open does nothing.
	/// </summary>
	private static ValvorioDialog ongoingConfirmationDialog = null;

	[SerializeField] private WeaponType weaponType;
	[SerializeField] private int fixedCost;
	[SerializeField] private WeaponView weaponView;

	[SerializeField] private UILabel nameLabel;
	[SerializeField] private UILabel costLabel;
	[SerializeField] private UISprite background;
	[SerializeField] private Renderer weaponVisual;
	[SerializeField] private ParticleSweep particleEffects;
	
	private WeaponState currentState;
	
	private float defaultScale;
	
	/// <summary>
	/// Comparison for sorting cards left to right by world x. For example, a card at x 2 against
	/// one at x 5 gives -1, and equal x gives 0.
	/// </summary>
	public static int compareXPositionAscending(WeaponCard _a, WeaponCard _b) {
		if (_a.gameObject.transform.position.x > _b.gameObject.transform.position.x) {
			return 1;
		} else if (_b.gameObject.transform.position.x > _a.gameObject.transform.position.x) {
			return -1;
		}
		return 0;
	}

	void Awake() {
		// Zero means not yet captured. The state setters multiply their scale vectors by this
		// value, so keeping the original size stops repeated restyles from compounding.
		if (defaultScale == 0f) {
			defaultScale = weaponVisual.transform.localScale.x;
		}
		
		refreshMyState();
		manuallySelectedEvent -= checkAfterManualSelection; //Safeguard for awkward instance of being disable-enabled and being dispatched meanwhile.
		manuallySelectedEvent += checkAfterManualSelection;
	}

	void OnDestroy () {
		manuallySelectedEvent -= checkAfterManualSelection;
	}
	
	public WeaponType getWeaponType() {
		return weaponType;
	}

	public string getName() {
		return nameLabel.text;
	}

	public void hide() {
		particleEffects.killUnlockEffect();
		NGUITools.SetActive(this.gameObject, false);
	}

	public void show() {
		NGUITools.SetActive(this.gameObject, true);
	}

	private void refreshMyState() {
		WeaponState myState = readMyCurrentState();
		switch (myState) {
		case WeaponState.Selected:
			setAsSelected();
			break;
		case WeaponState.Available:
			setAsAvailable();
			break;
		case WeaponState.Purchaseable:
			setAsPurchaseable();
			break;
		case WeaponState.Locked:
			setAsLocked();
			break;
		}
	}
	
	/// <summary>
	/// Reacts to another card being selected or bought. A card that was Selected drops to
	/// Available. A Locked card re-reads its state, because a purchase raises weaponsPurchased; for
	/// example, going from 3 to 4 makes the card at index 4 Purchaseable.
	/// </summary>
	private void checkAfterManualSelection(WeaponCard _newSelected ) {
		if (_newSelected == this) {
			return;
		}
		
		switch (currentState) {
		case WeaponState.Selected:
		setAsAvailable();
			break;
		case WeaponState.Locked:
			WeaponState myState = readMyCurrentState();
			if (myState == WeaponState.Purchaseable) {
				setAsPurchaseable();
			}
			break;
		}
	}

	/// <summary>
	/// The selection check comes first. For example, with weaponsPurchased 3, indices 0 to 2 are
	/// Available, index 3 is Purchaseable and index 4 onward is Locked.
	/// </summary>
	private WeaponState readMyCurrentState() {
		int myOrder = weaponView.getIndexOf(this);
		if (WeaponData.currentWeapon == weaponType) {
			return WeaponState.Selected;
		}
		int index = WeaponData.weaponsPurchased;
		if (index > myOrder) {
			return WeaponState.Available;
		}
		else if (index == myOrder) {
			return WeaponState.Purchaseable;
		}
		return WeaponState.Locked;
	}
	
	private void setAsSelected() {
		currentState = WeaponState.Selected;
		// Selecting also writes the shared current weapon, so this changes game data and not only
		// visuals; other cards re-reading afterwards no longer see themselves as Selected.
		WeaponData.currentWeapon = weaponType;
		nameLabel.color = weaponView.textAvailable;
		costLabel.enabled = true;
		costLabel.text = "SELECTED";
		background.color = weaponView.bgSelected;
		weaponVisual.material.color = weaponView.weaponSelected;
		weaponVisual.transform.localScale = weaponView.weaponScaleSelected * defaultScale;
		particleEffects.setState(currentState);
	}
	
	private void setAsAvailable() {
		currentState = WeaponState.Available;
		nameLabel.color = weaponView.textAvailable;
		costLabel.text = string.Empty;
		costLabel.enabled = false;
		background.color = weaponView.bgUnselected;
		weaponVisual.material.color = weaponView.weaponAvailable;
		weaponVisual.transform.localScale = weaponView.weaponScaleUnselected * defaultScale;
		particleEffects.setState(currentState);
	}
	
	private void setAsPurchaseable() {
		currentState = WeaponState.Purchaseable;
		nameLabel.color = weaponView.textAvailable;
		costLabel.enabled = true;
		// For example, a cost of 250 shows "$250".
		costLabel.text = "$" + fixedCost;
		background.color = weaponView.bgUnselected;
		weaponVisual.material.color = weaponView.weaponUnavailable;
		weaponVisual.transform.localScale = weaponView.weaponScaleUnselected * defaultScale;
		particleEffects.setState(currentState);
	}
	
	private void setAsLocked() {
		currentState = WeaponState.Locked;
		nameLabel.color = weaponView.textUnavailable;
		costLabel.text = string.Empty;
		costLabel.enabled = false;
		background.color = weaponView.bgUnselected;
		weaponVisual.material.color = weaponView.weaponUnavailable;
		weaponVisual.transform.localScale = weaponView.weaponScaleUnselected * defaultScale;
		particleEffects.setState(currentState);
	}
	
	/// <summary>
	/// The count increment is what moves the next card in list order to Purchaseable.
	/// </summary>
	private void purchase() {
		Lantalin.dispatchEvent(new IntPEventObject(PEvent.BoughtItem, fixedCost));
		Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, "WeaponUnlock"));
		WeaponData.weaponsPurchased++;
		particleEffects.playUnlockEffect();
	}

	/// <summary>
	/// A Selected card only plays the press sound. For an Available card, selection is applied
	/// before the event is raised, so other cards see the new current weapon.
	/// </summary>
	public void UI_OnPressed() {
		if (ongoingConfirmationDialog != null) {
			return;
		}
		
		AudioController.Play("ButtonPress");

		switch (currentState) {
		case WeaponState.Available:
			Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, "ButtonRelease"));
			setAsSelected();
			if (manuallySelectedEvent != null) {
				manuallySelectedEvent(this);
			}
			WeaponData.saveWeaponData();
			break;
		case WeaponState.Purchaseable:
			// The balance is checked here only, before the dialog opens, and is not checked again
			// on confirmation.
			if (CoinModule.checkBalance(fixedCost)) {
				Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, "ButtonRelease"));
				confirmPurchase();
			} else { 
				Lantalin.dispatchEvent(new PEventObject(PEvent.NoCoins));
			}
			break;
		case WeaponState.Locked:
			Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, "ButtonLocked"));
			break;
		}
	}
	
	private void confirmPurchase() {
		string title = string.Format("Buy for {0} Coins?", fixedCost.ToString());
		string descriptor = string.Format("Do you want to buy the {0} for {1} Coins?", nameLabel.text, fixedCost.ToString());
		ongoingConfirmationDialog = new ValvorioDialog("BUY", "Cancel");
		ongoingConfirmationDialog.positiveEvent += confirmationPositive;
		ongoingConfirmationDialog.negativeEvent += confirmationNegative;
		
		ongoingConfirmationDialog.show(title, descriptor);
	}

	/// <summary>
	/// The shared dialog field is cleared first, so the card becomes pressable again before the
	/// purchase runs.
	/// </summary>
	private void confirmationPositive() {
		clearOngoingConfirmationDialog();

		confirmSelectionSuccessful();
	}

	private void confirmationNegative() {
		clearOngoingConfirmationDialog();
	}

	/// <summary>
	/// Buying, then selecting, then saving stores the new purchase count and current weapon
	/// together; the event follows, so other cards restyle from the updated data.
	/// </summary>
	private void confirmSelectionSuccessful() {
		purchase();
		setAsSelected();
		WeaponData.saveWeaponData();
		if (manuallySelectedEvent != null) {
			manuallySelectedEvent(this);
		}
	}

	/// <summary>
	/// Unsubscribing drops the dialog's references to this card, and nulling lets the next press
	/// open a new dialog.
	/// </summary>
	private void clearOngoingConfirmationDialog() {
		if (ongoingConfirmationDialog != null) {
			ongoingConfirmationDialog.positiveEvent -= confirmationPositive;
			ongoingConfirmationDialog.negativeEvent -= confirmationNegative;
			ongoingConfirmationDialog = null;
		}
	}
}
