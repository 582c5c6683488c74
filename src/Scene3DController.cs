/*
 * Holds the scene's cameras and parents spawned prefabs under itself, exposed as a singleton set
 * in Start and cleared in OnDestroy. getSingleton returns null before Start.
 */
using System;
using UnityEngine;

public class Scene3DController : MonoBehaviour {
	private static Scene3DController singleton;
	
	public GameObject [] cameras;

	public static Scene3DController getSingleton() {
		return singleton;
	}
	
	// Use this for initialization
	void Start () {
		singleton = this;
	}

	void OnDestroy() {
		if (singleton == this) { singleton = null; }
	}

	public void setCamera(int index) {
		GameObject cam = cameras[index];
		setCamera (cam);
	}

	public void setCamera(GameObject camera) {
		// Only the matching camera stays active; a camera not in the array leaves all off.
		for (int i = 0; i < cameras.Length; i++) {
			cameras [i].SetActive (cameras [i] == camera);
		}
	}

	public void showObject(String prefabName, float x, float z, float theta) {
		UnityEngine.Object prefab = Resources.Load (prefabName);
		if (prefab == null) {
			Debug.LogError ("resource null for prefab: "+prefabName);
		}
		GameObject g = (GameObject) UnityEngine.Object.Instantiate (prefab);
		Transform tr = g.transform;

		// Objects sit at height 0; theta is a Y-axis rotation in degrees.
		tr.position = new Vector3 (x, 0, z);
		tr.rotation = Quaternion.Euler (0, theta, 0);

		tr.parent = transform;
	}

	public void destroyObjects() {
		Transform parent = transform;
		// Destroy is deferred to the end of the frame, so childCount stays stable while iterating.
		for (int i = 0; i < parent.childCount; i++) {
			Transform c = parent.GetChild(i);
			GameObject g = c.gameObject;
			UnityEngine.Object.Destroy (g);
		}
	}
}
