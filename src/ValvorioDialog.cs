using System;

/// <summary>
/// A two-button native dialog; the answer comes back as positiveEvent or negativeEvent.
/// </summary>
public class ValvorioDialog {
	public event Action positiveEvent;
	public event Action negativeEvent;

	private string positiveButton;
	private string negativeButton;

	public ValvorioDialog(string _positive, string _negative) {
		positiveButton = _positive;
		negativeButton = _negative;
	}

	public void show(string _title, string _text) {
		NativeDialog.Show(_title, _text, positiveButton, negativeButton, onClose);
	}

	private void onClose(bool _positive) {
		if (_positive) {
			if (positiveEvent != null) {
				positiveEvent();
			}
		} else if (negativeEvent != null) {
			negativeEvent();
		}
	}
}
