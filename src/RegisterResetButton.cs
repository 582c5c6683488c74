/*
 * Makes this object's Button restart the game through the GamePlay singleton when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class RegisterResetButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Button b = GetComponent<Button> ();
		b.onClick.AddListener (() => clickHandler());
	}
	
	void clickHandler() {
		GamePlay.getSingleton ().action_RestartGame ("");
	}
}
