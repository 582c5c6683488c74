/*
 * Each frame, maps the game's luck onto a slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class LuckSliderController : MonoBehaviour{
	public static LuckSliderController instance;
	private Slider slider;

	void Awake() {
		if (instance == null) {
			instance = this;
		}
		slider = GetComponent<Slider>();
	}

	void Update() {		
		SetLuck();
	}		

	private void SetLuck() {
		// Before day 1 the slider shows empty.
		if (GamePlay.getSingleton ().getDay () < 1) {
			slider.value = 0;
		}
		else {
			// Luck 3 of max 5 gives 0.6; negative luck clamps to 0.
			slider.value = Mathf.Clamp01((float) GamePlay.getSingleton().getLuck() / GamePlay.getSingleton().getMaxLuck());
		}
	}

}
