using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the running money every frame, in red below zero and in green at zero or above.
/// </summary>
public class MoneyDisplayText : MonoBehaviour {
	private Text textField;
	// Use this for initialization
	void Awake () { // sets up this object to relay game info
		textField = GetComponent <Text> ();
	}
	
	// Update is called once per frame
	void Update () { // relays the money value to the UI Text object,
	// updating every frame to stay updated in case of change
		int money = GamePlay.getSingleton ().getMoney ();
		// Money goes negative after the prologue loss until the demon resets it, so the sign
		// matters here.
		textField.text = "Money: " + GameUtil.formatGameCurrency (money);
		if (money < 0) {
			textField.color = Color.red;
		}
		else {
			textField.color = Color.green;
		}
	}
}
