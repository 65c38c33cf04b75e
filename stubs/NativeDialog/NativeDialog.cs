// Stand-in for a native alert dialog plugin (no engine/SDK here): keeps the shown dialog until the host presses a button.
using System;

public class NativeDialog {
	public static NativeDialog current;

	public string title;
	public string message;
	public string positiveButton;
	public string negativeButton;
	private Action<bool> onClose;

	public static void Show(string _title, string _message, string _positiveButton, string _negativeButton, Action<bool> _onClose) {
		current = new NativeDialog();
		current.title = _title;
		current.message = _message;
		current.positiveButton = _positiveButton;
		current.negativeButton = _negativeButton;
		current.onClose = _onClose;
		Console.WriteLine("[dialog] " + _title + ": " + _message + " [" + _positiveButton + "] [" + _negativeButton + "]");
	}

	/// <summary>host only: presses a button of the open dialog, closing it.</summary>
	public static void Press(bool _positive) {
		NativeDialog dialog = current;
		if (dialog == null) {
			return;
		}
		current = null;
		Console.WriteLine("[dialog] pressed " + (_positive ? dialog.positiveButton : dialog.negativeButton));
		if (dialog.onClose != null) {
			dialog.onClose(_positive);
		}
	}
}
