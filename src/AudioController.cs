/*
 * Plays music and sound effects through two AudioSource components, mapping string ids to assigned
 * clips. Other code reaches it through the static singleton, which is set in Start, so
 * getSingleton returns null before then.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {

	static AudioController singleton = null;

	public AudioSource bgm; // background music
	public AudioSource sfx; // sound effects

	public AudioClip casinoBGM;

	public AudioClip hotelBGM;

	public AudioClip sfxShoes;
	public AudioClip sfxShower;
	public AudioClip sfxSlotMachine;

	private string usingBGM;

	public static AudioController getSingleton () {
		return singleton;
	}

	// Use this for initialization
	void Start () {
		singleton = this;
	}

	void OnDestroy () {
		if (singleton == this) {
			singleton = null;
		}
	}
	
	public void playBGM(string bgmId) {
		// Repeating the current id returns early, so a track that is already playing is not
		// restarted.
		if (bgmId == usingBGM) {
			Debug.Log ("alreadying playing BGM: '" + bgmId + "', no change.");
			return;
		}
		Debug.Log ("bgm changed to '" + bgmId + "'.");
		usingBGM = bgmId;
		AudioClip useAudio = null;
		// An empty id clears the clip so the music stops; an unknown id is logged and also leaves
		// the clip null, yet usingBGM still records it.
		if (bgmId == string.Empty) {
			useAudio = null;
		} else if (bgmId == "casino") {
			useAudio = casinoBGM;
		} else if (bgmId == "hotel") {
			useAudio = hotelBGM;
		} else {
			Debug.LogError ("missing bgmId: '" + bgmId + "'!");
		}
		bgm.Stop ();
		bgm.loop = true;
		bgm.clip = useAudio;
		if (useAudio != null) {
			bgm.Play ();
		}
	}

	public void stopBGM() {
		playBGM (string.Empty);
	}

	public void playSFX(string sfxId) {
		AudioClip useAudio = null;
		if (sfxId == "shoes") {
			useAudio = sfxShoes;
		} else if (sfxId == "shower") {
			useAudio = sfxShower;
		} else if (sfxId == "slots") {
			useAudio = sfxSlotMachine;
		} else {
			Debug.LogError ("sfxId not found!");
		}
		if (useAudio != null) {
			sfx.PlayOneShot (useAudio);
		}
	}

}
