using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the current day every frame. Day 0, which covers the menu and the prologue, shows an empty
/// string.
/// </summary>
public class DayDisplayText : MonoBehaviour
{
	private Text textField;
	// Use this for initialization
	void
	Awake ()
	{ // sets up this object to relay game info
		textField = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update ()
	{ // relays the day value to the UI Text object,
	// updating every frame to stay updated in case of change
		string OutputText = string.Empty;
		// This needs the GamePlay instance, which exists only after its Start has run.
		int day = GamePlay.getSingleton ().getDay ();
		if (day > 0) {
			OutputText = "Day: " + day;
		}
		textField.text = OutputText;
	}
}
