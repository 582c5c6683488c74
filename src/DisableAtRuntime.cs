using UnityEngine;

/// <summary>
/// Lets an object stay visible in the editor but start hidden in play, since it deactivates itself
/// in Awake.
/// </summary>
public class DisableAtRuntime : MonoBehaviour
{

	// Use this for initialization
	void Awake ()
	{//disables the object this script is attached to
		gameObject.SetActive (false);
	}
	
}
