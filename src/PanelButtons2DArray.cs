using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a grid of square buttons, one row for each prefab found under the resources path and a
/// fixed number of columns.
/// </summary>
public class PanelButtons2DArray : MonoBehaviour {
	
	// 2D list/array of buttons
	public List<List<GameObject>> button2DArray = new List<List<GameObject>>();

	// List of random text to use on buttons
	private List<string> randomStringList = new List<string>() { "first", "second", "third", "fourth", "fifth", "sixth", "seventh", "eigth" };

	// Button and UI Variables
	private string squareButtonsPath = "Prefabs/Buttons/Square";
	private int rows;
	private int cols;
	private float panelWidth;
	private float panelHeight;
	private RectTransform rectTransform;

	// Use this for initialization
	void Awake () {
		// There are always three columns. Rows are counted as prefabs load, so they are only known
		// after loading.
		cols = 3;
		rectTransform = GetComponent<RectTransform> ();
		panelWidth = rectTransform.sizeDelta.x;
		panelHeight = rectTransform.sizeDelta.y;
	}

	// Use this for initialization
	void Start () {
		LoadButtons ();
		PlaceButtons ();
		InsertButtonText ();
	}
	
	private void LoadButtons () {
		// Get all prefab assets from resources folder
		Object[] sourceButtons = Resources.LoadAll(squareButtonsPath, typeof(GameObject));

		// Loop through the list of prefab assets
		foreach (GameObject button in sourceButtons) {
			// Add a new row to the 2D button array
			rows++;
			button2DArray.Add(new List<GameObject>());
			// If the prefab asset has the appropriate tag,
			// Fill the row with a #number of buttons equal to the cols variable
			if (button.gameObject.tag == "Square") {
				for (int j = 0; j < cols; j++) {
					GameObject prefabButton = Instantiate(button, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity) as GameObject;	
					// Set the button as a child of the panel
					prefabButton.gameObject.transform.SetParent(transform);
					// Add the button prefab to the 2D Button array
					button2DArray[button2DArray.Count-1].Add(prefabButton);
				}
			}
			
		}
	}
	private void InsertButtonText () {
		// Loop through the 2D button array
		for (int i = 0; i < button2DArray.Count; i++) {
			for (int j = 0; j < button2DArray[i].Count; j++) {
				// Insert a random text into the buttons
				button2DArray[i][j].GetComponentInChildren<Text>().text = randomStringList[Random.Range (0, randomStringList.Count)];
			}
		}
	}
	/// <summary>
	/// The panel is split evenly. Example: a 300x300 panel with 2 rows and 3 columns gives cells of
	/// 150x100. Their centres are at x 75 and 225, and at y 50, 150 and 250.
	/// </summary>
	private void PlaceButtons () {
		// Calculate the size for the buttons
		// The buttons share the panel's size equally
		float panelXSegment = panelWidth / rows;
		float panelYSegment = panelHeight / cols;
		Debug.Log(panelXSegment + " " + panelYSegment);
		// Loop through the 2D button array
		for (int i = 0; i < rows; i++) {
			for (int j = 0; j < button2DArray[i].Count; j++) {
				button2DArray[i][j].GetComponent<RectTransform>().sizeDelta = new Vector2(panelXSegment, panelYSegment);
				// This sets the world position, measured from the origin rather than from the
				// panel.
				button2DArray[i][j].GetComponent<RectTransform>().position = new Vector3((i * panelXSegment)+(panelXSegment * 0.5f), (j* panelYSegment)+(panelYSegment * 0.5f), 
				                                                                         button2DArray[i][j].GetComponent<RectTransform>().position.z);
				
			}
		}
	}
}
