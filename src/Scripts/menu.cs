/*
 * Draws a main menu whose button and label rectangles are sized from the screen once in Start. The
 * Start button plays the punch clip, resets fighterControls' static round and win counters, then
 * loads the "main" scene. The Controls button loads "controls", and holding Escape quits.
 */
using UnityEngine;

[System.Serializable]
public class menu : MonoBehaviour
{
	public GUISkin skin;
	
	public Rect startButtonPos;
	public Rect ctrlButtonPos;
	public Rect logoPos;
	
	public AudioClip punch;
	
	public void  Start (){
		
		// Uses integer division, so at 1920x1080 this gives x 640, y 54+108=162, width 640 and
		// height 216.
		startButtonPos = new Rect(Screen.width/2 - Screen.width /6, Screen.height / 20 + Screen.height / 10, Screen.width / 3, Screen.height / 5);
		ctrlButtonPos = new Rect(Screen.width/2 - Screen.width /6, Screen.height / 20 + Screen.height / 10 * 3, Screen.width / 3, Screen.height / 5);
		logoPos = new Rect(Screen.width/2 - Screen.width /6, Screen.height / 20 + Screen.height / 10 * 7.3f, Screen.width / 3, Screen.height / 3);
		
	}
	
	public void Update () {
		if(Input.GetKey(KeyCode.Escape))
			Application.Quit();
	}
	
	public void  OnGUI (){
		
		
		
		GUI.skin = skin;
		skin.button.fontSize = 48;
		
		if(GUI.Button(startButtonPos, "Start")){
			audio.clip = punch;
			audio.Play();
			// The counters are static, so they are reset here, before the scene loads.
			fighterControls.round = 1;
			fighterControls.fighterWins = 0;
            fighterControls.enemyWins = 0;
			Application.LoadLevel("main");
		}
		if(GUI.Button(ctrlButtonPos, "Controls")){
			audio.clip = punch;
			audio.Play();
			Application.LoadLevel("controls");
		}
		
		GUI.Label(logoPos, "Sample Studios");
		
	}
}
