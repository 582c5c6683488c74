using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Owns the row of choice buttons. Each scene clears it and adds its own buttons, which share the
/// panel width equally.
/// </summary>
public class PanelButtonsArray : MonoBehaviour {

	static PanelButtonsArray singleton= null;
	
	// list of button objects shown in the panel
	public List<GameObject> buttonList = new List<GameObject>();
	/// <summary>
	/// This list runs in parallel with buttonList by index. The click handler looks up the info by
	/// the index captured when the button was added.
	/// </summary>
	private List<ButtonInfo> myButtons = new List<ButtonInfo> ();
	
	// List of random text to use on buttons
	private List<string> randomStringList = new List<string>() { "first", "second", "third", "fourth", "fifth", "sixth", "seventh", "eigth" };

	// Button and UI Variables
	private string buttonsPath = "Prefabs/Buttons/BlankButton";
	private int buttonTotal;
	private float panelWidth;
	private float panelHeight;
	private RectTransform rectTransform;
	private GameObject buttonPrefab; // pre fabricated sample button that the game references tooverwrite

	public List<ButtonInfo> buttonInfoList = new List<ButtonInfo>();
	
	public static PanelButtonsArray getSingleton () {
		return singleton;
	}

	void clickHandler (int buttonIndex) {
		myButtons[buttonIndex].invoke ();
	}
	public void addButton (ButtonInfo info) {
		// A copy is stored so that a caller reusing its ButtonInfo cannot change a button that is
		// already shown.
		info = new ButtonInfo (info);

		// these three lines handle captuirng the data of the button in a way where it can be accessed dynamically
		int buttonIndex = buttonTotal; // saves the data of the button index as the increment method may overwrite its location
		buttonTotal++; // iterates the counter of the scene

		GameObject buttonInstance = Instantiate(buttonPrefab, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity) as GameObject;	// A new button is instaniated from the prefabricated sample
		// The scale is reset before parenting, so the button is not distorted by the panel's
		// canvas scale.
		buttonInstance.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1); // puts the button in a readable scale
		buttonInstance.gameObject.transform.SetParent(rectTransform); // sets the button as a child of the panel
		buttonInstance.GetComponent<Button>().onClick.AddListener( () => { clickHandler(buttonIndex); } ); // references the action that should happen when button is pressed
		buttonInstance.transform.GetChild(0).gameObject.GetComponent<Text>().text = info.buttonText; // grabs the button text property and places it
		buttonList.Add(buttonInstance); // adds the button to the list in the scene
		buttonInfoList.Add (info); // adds to a running array of all buttons appended in the panel for reference and overridability
		myButtons.Add (info);
		// Every button is re-laid out on each add, because the width of each button depends on the
		// total.
		PlaceButtons(); // sets the button into place on the panel

	}

	/// <summary>
	/// Destroy only takes effect at the end of the frame, but the lists and the counter are reset
	/// now. Buttons added in the same frame therefore start again at index 0.
	/// </summary>
	public void clearButtons ()
	{ // destroys all buttons made in the current screen and reinitializes the array of buttons for the next scene
		myButtons.Clear ();
		for (int i = 0; i < buttonList.Count; i++) {
			Destroy(buttonList[i]);
		}
		buttonList = new List<GameObject>();
		for (int i = 0; i < buttonInfoList.Count; i++) {
			buttonInfoList[i] = null;
		}
		buttonInfoList = new List<ButtonInfo>();
		buttonTotal = 0;
	}
	
	// Use this for initialization
	private void Awake () { // grabs the panels rect transform sizing for adjustibility with buttons
		rectTransform = GetComponent<RectTransform> ();
		panelWidth = rectTransform.sizeDelta.x;
		panelHeight = rectTransform.sizeDelta.y;
	}
	/// <summary>
	/// The instance and the prefab are set in Start. Scenes are first built from GamePlay's first
	/// Update, which runs after every Start.
	/// </summary>
	private void Start () { // sets up the starting point of the game's scene
		singleton = this;
		LoadButtonPrefab ();
		// At this point buttonList is empty, so this call changes nothing.
		InsertButtonText();
	}
	
	void OnDestroy () {
		if (singleton == this) {
			singleton = null;
		}
	}

	private void SetButtonsPath (string newPath) { // setter method for the path of the buttons
		buttonsPath = newPath;
	}
	
	private void LoadButtonPrefab (){ // loads the prefabricated sample button into the game
		buttonPrefab = Resources.Load<GameObject>(buttonsPath);
	}
	
	private void InsertButtonText (string[] newArray = null) { // loads custom or placeholder text onto the buttons on screen
		if (newArray == null){
			for (int i = 0; i < buttonList.Count; i++) {
				buttonList[i].GetComponentInChildren<Text>().text = randomStringList[Random.Range (0, randomStringList.Count)]; // grabs random strings to insert if no custom values are inserted
				} // end loop
		} else { // if custom values are inserted
			// A custom array must not be longer than buttonList.
			for (int i = 0; i < newArray.Length; i++) {
				buttonList[i].GetComponentInChildren<Text>().text = newArray[i];
			} // end loop
		} // end conditional
	}
	
	private void PlaceButtons () { //handles the positioning of the buttons generated
		float buttonHeight, buttonWidth;
		int i;
		RectTransform btnRecTransform;
		buttonHeight = rectTransform.sizeDelta.y;
		// Example: a panel 600 wide with 3 buttons gives widths of 200 and x centres of -200, 0
		// and 200. This assumes the panel's pivot is centred.
		buttonWidth = rectTransform.sizeDelta.x/ buttonTotal;
		for (i = 0; i < buttonTotal; i++) {
			btnRecTransform = buttonList[i].GetComponent<RectTransform>();
			btnRecTransform.localScale = new Vector3(1, 1, 1);
			// handled the scale ratio of each button by the panel
			btnRecTransform.sizeDelta = new Vector2(buttonWidth, buttonHeight);
			btnRecTransform.localPosition = new Vector3((i * btnRecTransform.sizeDelta.x)- (buttonList.Count * 0.5f * btnRecTransform.sizeDelta.x) + (btnRecTransform.sizeDelta.x * 0.5f),
			                                                                         0, 0);
			// handles the position of the buttons in relative to the panel it is hooked to
			// ignoring the z depth property since it is an interactable and two dimensional
		}
	}
}
