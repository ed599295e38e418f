/*
 * Handles an iGUI pause and settings menu. Awake stores the instance for getInstance, and Start
 * caches the listener volume for the volume slider. Other handlers map a drop-down to quality
 * levels and keep a sensitivity slider in PlayerPrefs. Opening the window pauses with timeScale 0,
 * and timeScale is set back to 1 before resuming, restarting or loading the menu scene.
 */
using System;
using iGUI;
using UnityEngine;

[Serializable]
public class iGUICode_MobileDemoScene : MonoBehaviour
{
	[HideInInspector]public iGUIFloatHorizontalSlider floatHorizontalSlider2;
	[HideInInspector]public iGUISwitch switch1;
	[HideInInspector]public iGUIDropDownList dropDownList1;
	[HideInInspector]public iGUIButton button7;
	[HideInInspector]public iGUIFloatHorizontalSlider floatHorizontalSlider1;
	[HideInInspector]public iGUIPanel panel1;
	[HideInInspector]public iGUIButton button6;
	[HideInInspector]public iGUIButton button5;
	[HideInInspector]public iGUIButton button4;
	[HideInInspector]public iGUIButton button3;
	[HideInInspector]public iGUIButton button2;
	[HideInInspector]public iGUIWindow window1;
	[NonSerialized]public static object slid;
	[NonSerialized]private static iGUICode_MobileDemoScene instance;
	[HideInInspector]public iGUIIntVerticalSlider intVerticalSlider1;
	[HideInInspector]public iGUIButton button1;
	[HideInInspector]public iGUIContainer container1;
	[HideInInspector]public iGUIRoot root1;
	public int lvl;
	public float vol;
	public iGUICode_MobileDemoScene()
		: base () {
	}
	
        /// <summary>
        /// getInstance returns null until an Awake has run, and returns the most recently awakened
        /// component if there are several.
        /// </summary>
        public void Awake() {
    		instance = this;
        }
    	
    		public static iGUICode_MobileDemoScene getInstance() {
    		return instance;
        }
    	public void Start() {
		vol = AudioListener.volume;
    	}
    	
		public void dropDownList1_Init(iGUIDropDownList caller) {
		// Drop-down entries 0–3 stand for quality levels 1–4; any other current level leaves the
		// selection unchanged.
		if (QualitySettings.GetQualityLevel() == 1)dropDownList1.selectedIndex = 0;
		if (QualitySettings.GetQualityLevel() == 2)dropDownList1.selectedIndex = 1;
		if (QualitySettings.GetQualityLevel() == 3)dropDownList1.selectedIndex = 2;
		if (QualitySettings.GetQualityLevel() == 4)dropDownList1.selectedIndex = 3;
		} 
		
		public void dropDownList1_ValueChange(iGUIDropDownList caller) {
		// The true argument also applies expensive quality changes.
		if (dropDownList1.selectedIndex == 0){QualitySettings.SetQualityLevel(1,true);}
		if (dropDownList1.selectedIndex == 1){QualitySettings.SetQualityLevel(2,true);}
		if (dropDownList1.selectedIndex == 2){QualitySettings.SetQualityLevel(3,true);}
		if (dropDownList1.selectedIndex == 3){QualitySettings.SetQualityLevel(4,true);}
		} 
		
		public void floatHorizontalSlider1_ValueChange(iGUIFloatHorizontalSlider caller) {
		AudioListener.volume = floatHorizontalSlider1.value;
		} 
		
		public void floatHorizontalSlider1_Init(iGUIFloatHorizontalSlider caller) {
		floatHorizontalSlider1.value = vol;
		} 
		
		public void floatHorizontalSlider2_Init(iGUIFloatHorizontalSlider caller) {
		// GetFloat returns 0 for a missing key, so a stored 0 is treated as unset and overwritten
		// with the slider's current value.
		if(PlayerPrefs.GetFloat("Player_sensative") != 0) floatHorizontalSlider2.value = PlayerPrefs.GetFloat("Player_sensative"); else PlayerPrefs.SetFloat("Player_sensative", floatHorizontalSlider2.value); 
		} 
		
		public void floatHorizontalSlider2_ValueChange(iGUIFloatHorizontalSlider caller) {
		PlayerPrefs.SetFloat("Player_sensative", floatHorizontalSlider2.value); 
		} 
		
		public void button1_Init(iGUIButton caller) {
		// The scene index recorded here is what button2 reloads.
		PlayerPrefs.SetInt("Player_Scene",Application.loadedLevel);
		lvl = Application.loadedLevel;
		} 
		
		public void button1_Click(iGUIButton caller) {
		// timeScale 0 freezes time-scaled updates while the menu is open; button6, button3 and
		// button2 set it back to 1.
		Time.timeScale = 0;
		window1.enabled = true;
		button1.enabled = false;
		} 
		
		public void button6_Click(iGUIButton caller) {
		Time.timeScale = 1;
		window1.enabled = false;
		button1.enabled = true;
		} 
		
		public void button5_Click(iGUIButton caller) {
		Application.Quit();
		} 
		
		public void button3_Click(iGUIButton caller) {
		Time.timeScale = 1;
		// timeScale is global and persists across scene loads, so it is reset before loading.
		Application.LoadLevel("menu");
		} 
		
		public void button2_Click(iGUIButton caller) {
		Time.timeScale = 1;
		Application.LoadLevel(lvl);
		} 
		
		/// <summary>
		/// Swaps the window for panel1, which button7 swaps back; time stays paused meanwhile.
		/// </summary>
		public void button4_Click(iGUIButton caller) {
		window1.enabled = false;
		button1.enabled = false;
		panel1.enabled = true;
		} 
		
		public void button7_Click(iGUIButton caller) {
		panel1.enabled = false;
		window1.enabled = true;
		} 
		
}
