/*
 * Holds a button label, a callback and the argument passed to that callback when invoked.
 */
using UnityEngine;

public class ButtonInfo {
	public delegate void ButtonCallback (string arg);

	public string buttonText;
	public ButtonCallback callback;
	public string useArg;

	public ButtonInfo (string setText, ButtonCallback setCallback, string setArg) {
		setup (setText, setCallback, setArg);
	}

	/// <summary>
	/// Later changes to the fields of copy do not affect this object.
	/// </summary>
	public ButtonInfo (ButtonInfo copy) {
		setup (copy.buttonText, copy.callback, copy.useArg);
	}

	private void setup (string setText, ButtonCallback setCallback, string setArg) {
		buttonText = setText;
		callback = setCallback;
		useArg = setArg;
	}

	public void invoke () {
		callback.Invoke (useArg);
	}
}
