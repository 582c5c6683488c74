using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Text and portrait panel for the current scene. Its child objects are found by name, so renaming
/// ProfileImage, CharacterText or ButtonsPanel breaks Awake.
/// </summary>
public class PanelDecisionTemplate : MonoBehaviour
{
	private static PanelDecisionTemplate singleton = null;

	// List of random text to use on buttons
	private List<string> randomStringList = new List<string>() { "first", "second", "third", "fourth", "fifth", "sixth", "seventh", "eigth" };
	
	// Button and UI Variables
	private string squareButtonsPath = "Prefabs/Buttons/Square";
	private string imagePath = "Prefabs/CharacterImages";
	private int buttonTotal;
	private float panelWidth;
	private float panelHeight;
	private RectTransform rectTransform;
	private Image image ;
	private Text text ;
	private RectTransform buttonsPanel ;

	// Use this for initialization
	void Awake () {
		rectTransform = GetComponent<RectTransform> ();
		image = transform.Find ("ProfileImage").GetComponent<Image> ();
		text = transform.Find ("CharacterText").GetComponent<Text> ();
		buttonsPanel = transform.Find ("ButtonsPanel").GetComponent<RectTransform>();
		panelWidth = rectTransform.sizeDelta.x;
		panelHeight = rectTransform.sizeDelta.y;	
	}
	
	// Use this for initialization
	void Start () {
		// Until the first scene is set, this shows a random portrait and the placeholder text.
		singleton = this;
		SetImage();
		SetText();
	}

	public static PanelDecisionTemplate getSingleton () {
		return singleton;
	}

	void OnDestroy () {
		if (singleton == this) {
			singleton = null;
		}
	}

	/// <summary>
	/// A null argument picks a random sprite from the portrait folder, and that folder must not be
	/// empty. Otherwise the argument is a Resources path.
	/// </summary>
	public void SetImage (string newImage = null) {
		if (newImage == null){
			// Get all prefab assets from resources folder
			UnityEngine.Object[] sourceImages = Resources.LoadAll(imagePath, typeof(Sprite));
			image.sprite = (Sprite)sourceImages[UnityEngine.Random.Range(0, sourceImages.Length)]; // grabs a random image if no custom image is given
		}else {
			image.sprite =  Resources.Load<Sprite> (newImage);
			Debug.Log("Trying to load " + newImage);
		}
	}
	
	//Method:     SetText(string newText)
	//Properties: string, optional value
	//Notes:      If null, it sets a test text for you
	//Return:     void
	public void SetText (string newText = null) {
		// Null shows the placeholder. An empty string is shown as it is, which blanks the text.
		if (newText == null) {
			text.text = "This is placeholder text";
		}else {
			text.text = newText;
		}
	}
}
