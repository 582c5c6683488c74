/*
 * On its first Update, adds a Hello button to the panel buttons array, fills the decision panel
 * with an image and text, and spawns the same casino layout as Rooms.ShowCasino.
 */
using UnityEngine;

public class TestLoadPanel : MonoBehaviour {
    void hello(string arg) {
        Debug.Log("hello() invoked!");
    }
	void Update () {
        // Disabling itself stops further Update calls, so this setup runs once.
        this.enabled = false;
		PanelButtonsArray p1 = PanelButtonsArray.getSingleton();
		if (p1 != null) {
			ButtonInfo bi = new ButtonInfo("Hello", hello, "");
			p1.addButton(bi);
		} else {
			Debug.LogError("missing panel buttons array singleton!");
		}

		PanelDecisionTemplate pt = PanelDecisionTemplate.getSingleton();
		if (pt != null) {
			pt.SetImage ("Prefabs/CharacterImages/Firefox_icon");
			pt.SetText ("I heart IE6 ^ ^");
		}
		else {
			Debug.Log("null paneldecisiontemplate singleton!");
		}

		Scene3DController c1 = Scene3DController.getSingleton ();
		if (c1 != null) {
            c1.setCamera(1);
			c1.showObject("CasinoRoom", 0, 0, 0);
            for (int i = 0; i < 18; i++) {
                c1.showObject("SlotMachine", 8.5f-i, -9, 0);
            }
            c1.showObject("PlayerGambler", -0.5f, -8, 0);
        }
        else {
			Debug.LogError("null scene3dcontroller singleton!");
		}
	}
}
