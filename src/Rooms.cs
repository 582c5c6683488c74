/*
 * Static helpers that build each view by choosing a background track, activating one camera by
 * index and spawning prefabs through the Scene3DController singleton. Show methods only add
 * objects, and ClearScene switches off every camera and destroys what was spawned.
 */
using UnityEngine;

public class Rooms {
	
	public static void ClearScene() {
		Scene3DController cont = Scene3DController.getSingleton();
		// null binds to the GameObject overload, so no camera matches and all are deactivated.
		cont.setCamera (null);
		cont.destroyObjects ();
	}

	public static void ShowCasino(string subview) {
		// Load casino audio
		AudioController.getSingleton ().playBGM ("casino");

		// Load casino room
		Scene3DController cont = Scene3DController.getSingleton ();
		cont.setCamera (1);
		cont.showObject ("CasinoRoom", 0, 0, 0);
		// Eighteen machines in a row at z = -9, x running from 8.5 (i = 0) down to -8.5 (i = 17).
		for (int i = 0; i < 18; i++) {
			cont.showObject ("SlotMachine", 8.5f - i, -9, 0);
		}
		cont.showObject ("PlayerGambler", -0.5f, -8, 0);

		if (subview == "people") {
			// Replaces the camera chosen above; other subviews keep camera 1.
			cont.setCamera (6);
			cont.showObject ("OtherGambler", 5.24f, -2.43f, 0);
			cont.showObject ("OtherGambler", 2.28f, 2.42f, 0);
			cont.showObject ("OtherGambler", -5.33f, 2.42f, 0);
			cont.showObject ("OtherGambler", -5.33f, -2.12f, 0);
		}
	}

	public static void ShowBedroom(string subview) {
		// Load bedroom audio
		AudioController.getSingleton ().playBGM ("hotel");

		// Load bedroom
		Scene3DController cont = Scene3DController.getSingleton();
		cont.setCamera (5);
		cont.showObject ("BedRoom", 0, 0, 0);

		if (subview == "shower") {
			cont.setCamera (3);
			cont.showObject ("PlayerGambler", -3.57f, 2.08f, 135);
		} else if (subview == "mirror") {
			cont.setCamera (4);
			cont.showObject ("PlayerGambler", -2.267f, 3.163f, 180);
		} else if (subview == "clothing") {
			cont.setCamera (2);
			cont.showObject ("PlayerGambler", -2.21f, -0.29f, 90);
		}
	}

	public static void ShowMenuScreen() {
		AudioController.getSingleton ().playBGM ("casino");
		Scene3DController cont = Scene3DController.getSingleton();
		cont.setCamera (7);
		cont.showObject ("Logo", 0, 0, 0);
	}
}
