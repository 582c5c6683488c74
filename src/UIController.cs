/*
 * Singleton that toggles one hideableUI object: shown for the game UI, hidden for the main menu.
 * getSingleton returns null before Start and after destruction.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour {
    private static UIController singleton;
    public GameObject hideableUI;
	
	// Use this for initialization
	void Start () {
        singleton = this;
	}

    void OnDestroy() {
        if (singleton == this) { singleton = null; }
    }
    public static UIController getSingleton() {
        return singleton;
    }
    public void showGameUI() {
        hideableUI.SetActive(true);
    }
    public void showMainMenuUI() {
        hideableUI.SetActive(false);
    }
}
