/*
 * Shows the control instructions as a full-screen label in the assigned skin, and loads the menu
 * scene while Escape is held.
 */
using UnityEngine;

[System.Serializable]
public class controls : MonoBehaviour {

	public GUISkin skin;
	private string instructions = "\n-Press right arrow key to move right.\n" +
						"-Press left arrow key to move left.\n" +
						"-Press down arrow key to sit. Press up arrow key to stand.\n" +
						"-Press up arrow key while standing to jump.\n" +
						"-Press the punch button to punch.\n" +
						"-Press the kick button to kick.";
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(Input.GetKey(KeyCode.Escape)) {
			Application.LoadLevel("menu");
		}
	}
	
	public virtual void OnGUI() {
		GUI.skin = skin;
		// The label spans the whole screen from its top-left corner, and the text is laid out by
		// the label style of the assigned skin.
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), instructions);
	}
}
