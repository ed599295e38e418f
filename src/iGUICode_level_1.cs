/*
 * iGUI handlers for an in-level pause menu. Button1 pauses with timeScale 0 and shows container1,
 * and button5 resumes. Button2 reloads the scene index recorded when button1 initialised, button6
 * returns to the "menu" scene, and button4 quits.
 */
using System;
using iGUI;
using UnityEngine;

[Serializable]
public class iGUICode_level_1 : MonoBehaviour
{
	[HideInInspector]public iGUIButton button6;
	[HideInInspector]public iGUIButton button5;
	[HideInInspector]public iGUIButton button4;
	[HideInInspector]public iGUIButton button3;
	[HideInInspector]public iGUIButton button2;
	[HideInInspector]public iGUIPanel panel1;
	[HideInInspector]public iGUIWindow window1;
	[NonSerialized]private static iGUICode_level_1 instance;
	[HideInInspector]public iGUIContainer container1;
	[HideInInspector]public iGUIButton button1;
	[HideInInspector]public iGUIRoot root1;
	public int lvl;
	public GameObject player;
	public GameObject ui;
	public iGUICode_level_1()
		: base () {
	}
	
        public void Awake() {
    		instance = this;
        }
    	
    		public static iGUICode_level_1 getInstance() {
    		return instance;
        }
    	public void Start()
    	{
		// FindWithTag returns the first active object with the tag, or null if there is none.
		player = GameObject.FindWithTag("Player");
		ui = GameObject.FindWithTag("ui");
    	}
    	
		public void button1_Init(iGUIButton caller) {
		PlayerPrefs.SetInt("Player_Scene",Application.loadedLevel);
		lvl = Application.loadedLevel;
		} 
		
		public void button1_Click(iGUIButton caller) {
		// Freezes time-scaled updates until button5, button2 or button6 sets the scale back to 1.
		Time.timeScale =  0;
		container1.enabled = true;
		button1.enabled =   false;
		} 
		
		public void button6_Click(iGUIButton caller) {
		// timeScale survives scene loads, so it is restored before the cached player and ui
		// objects are removed and the menu scene is loaded.
		Time.timeScale = 1;
		Destroy(ui);
		Destroy(player);
		Application.LoadLevel("menu");
		} 

		public void button6_Init(iGUIButton caller) {
		} 
		
		public void button2_Click(iGUIButton caller) {
		Time.timeScale = 1;
		Application.LoadLevel(lvl);
		} 
		
		public void button4_Click(iGUIButton caller) {
		Application.Quit();
		} 
		
		public void button5_Click(iGUIButton caller) {
		Time.timeScale = 1;
		container1.enabled = false;
		button1.enabled = true;
		} 
		
}
