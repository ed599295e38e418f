/*
 * Event handlers for an iGUI menu: iGUI calls methods named after an element and its event. They
 * toggle containers, the options window and buttons, load scenes, and keep quality, volume and
 * sensitivity in step with QualitySettings, AudioListener and PlayerPrefs. Awake stores the
 * component in a static field that getInstance reads, and Start saves the listener volume in vol
 * so that muting can restore it later.
 */
using System;
using UnityEngine;
using iGUI;

[Serializable]
public class iGUICode_menu : MonoBehaviour
{
	[HideInInspector]
	public iGUIButton button8;

	[HideInInspector]
	public iGUIButton button7;

	[HideInInspector]
	public iGUIWindow window2;

	[HideInInspector]
	public iGUIImage image2;

	[HideInInspector]
	public iGUIImage image1;

	[HideInInspector]
	public iGUIContainer container3;

	[HideInInspector]
	public iGUIContainer container2;

	[HideInInspector]
	public iGUILoadingIndicator loadingIndicator1;

	[HideInInspector]
	public iGUIButton button6;

	[HideInInspector]
	public iGUIButton button5;

	[HideInInspector]
	public iGUIGauge gauge1;

	[HideInInspector]
	public iGUIClock clock1;

	[HideInInspector]
	public iGUICountdown countdown1;

	[HideInInspector]
	public iGUISlideShow slideShow1;

	[HideInInspector]
	public iGUIButton button4;

	[HideInInspector]
	public iGUIFloatHorizontalSlider floatHorizontalSlider2;

	[HideInInspector]
	public iGUIFloatHorizontalSlider floatHorizontalSlider1;

	[HideInInspector]
	public iGUIIntHorizontalSlider intHorizontalSlider1;

	[HideInInspector]
	public iGUIProgressBar progressBar1;

	[HideInInspector]
	public iGUISwitch switch1;

	[HideInInspector]
	public iGUIDropDownList dropDownList1;

	[HideInInspector]
	public iGUITextfield textfield1;

	[HideInInspector]
	public iGUILabel label1;

	[HideInInspector]
	public iGUIWindow window1;

	/// <summary>
	/// Listener volume at Start; unmuting restores this, not the slider's current value.
	/// </summary>
	public float vol;

	public object zagruzka;

	[NonSerialized]
	private static iGUICode_menu instance;

	[HideInInspector]
	public iGUIButton button11;

	[HideInInspector]
	public iGUIButton button10;

	[HideInInspector]
	public iGUIButton button9;

	[HideInInspector]
	public iGUIButton button3;

	[HideInInspector]
	public iGUIButton button2;

	[HideInInspector]
	public iGUIButton button1;

	[HideInInspector]
	public iGUIContainer container1;

	[HideInInspector]
	public iGUIRoot root1;

	public iGUICode_menu()
	{
	}

	public virtual void Awake()
	{
		// Each Awake overwrites the static, so with several menus getInstance returns the last
		// one.
		instance = this;
	}

	public static iGUICode_menu getInstance()
	{
		return instance;
	}

	public virtual void Start()
	{
		vol = AudioListener.volume;
	}

	public virtual void button1_Init(iGUIButton caller)
	{
	}

	public virtual void button1_ClickUp(iGUIButton caller)
	{
		// button5_Click undoes this swap; both must change together.
		container1.enabled = false;
		container2.enabled = true;
	}

	public virtual void button2_ClickUp(iGUIButton caller)
	{
		// Disables the four main buttons while window1 is open; button4_ClickUp re-enables the
		// same four.
		window1.enabled = true;
		button1.enabled = false;
		button2.enabled = false;
		button3.enabled = false;
		button6.enabled = false;
	}

	public virtual void dropDownList1_ValueChange(iGUIDropDownList caller)
	{
		// Index 0 to 3 maps to quality level 1 to 4, so index 2 gives level 3; dropDownList1_Init
		// applies the reverse mapping. The true argument applies expensive changes such as
		// anti-aliasing at once.
		if (dropDownList1.selectedIndex == 0)
		{
			QualitySettings.SetQualityLevel(1, true);
		}
		if (dropDownList1.selectedIndex == 1)
		{
			QualitySettings.SetQualityLevel(2, true);
		}
		if (dropDownList1.selectedIndex == 2)
		{
			QualitySettings.SetQualityLevel(3, true);
		}
		if (dropDownList1.selectedIndex == 3)
		{
			QualitySettings.SetQualityLevel(4, true);
		}
	}

	public virtual void dropDownList1_ListActivate(iGUIDropDownList caller)
	{
	}

	public virtual void switch1_Init(iGUISwitch caller)
	{
		Debug.Log(PlayerPrefs.GetInt("Volume") + "mrnu");
		// Volume 1 turns the switch on; any other stored value, including 0 when the key is
		// missing, leaves it off.
		if (PlayerPrefs.GetInt("Volume") == 1)
		{
			switch1.value = true;
		}
		else
		{
			switch1.value = false;
		}
	}

	public virtual void switch1_DragEnd(iGUISwitch caller)
	{
		if (switch1.value)
		{
			// On restores vol and unlocks the slider; off silences the listener and makes the
			// slider passive, and either state is saved as 1 or 0.
			AudioListener.volume = vol;
			floatHorizontalSlider2.passive = false;
			PlayerPrefs.SetInt("Volume", 1);
		}
		else
		{
			AudioListener.volume = 0;
			floatHorizontalSlider2.passive = true;
			PlayerPrefs.SetInt("Volume", 0);
		}
	}

	public virtual void floatHorizontalSlider2_ValueChange(iGUIFloatHorizontalSlider caller)
	{
		// Sets the listener volume directly and does not save it to PlayerPrefs.
		AudioListener.volume = floatHorizontalSlider2.value;
	}

	public virtual void floatHorizontalSlider2_Init(iGUIFloatHorizontalSlider caller)
	{
		floatHorizontalSlider2.value = vol;
	}

	public virtual void floatHorizontalSlider1_Init(iGUIFloatHorizontalSlider caller)
	{
		// A stored 0 counts as unset, so the slider's current value is saved as the default
		// instead.
		if (PlayerPrefs.GetFloat("Player_sensative") != 0)
		{
			floatHorizontalSlider1.value = PlayerPrefs.GetFloat("Player_sensative");
		}
		else
		{
			PlayerPrefs.SetFloat("Player_sensative", floatHorizontalSlider1.value);
		}
	}

	public virtual void floatHorizontalSlider1_ValueChange(iGUIFloatHorizontalSlider caller)
	{
		PlayerPrefs.SetFloat("Player_sensative", floatHorizontalSlider1.value);
	}

	public virtual void button4_ClickUp(iGUIButton caller)
	{
		window1.enabled = false;
		button1.enabled = true;
		button2.enabled = true;
		button3.enabled = true;
		button6.enabled = true;
	}

	public virtual void button3_ClickUp(iGUIButton caller)
	{
		Application.Quit();
	}

	public virtual void dropDownList1_Init(iGUIDropDownList caller)
	{
		// Quality levels outside 1 to 4 leave the selection as it was.
		if (QualitySettings.GetQualityLevel() == 1)
		{
			dropDownList1.selectedIndex = 0;
		}
		if (QualitySettings.GetQualityLevel() == 2)
		{
			dropDownList1.selectedIndex = 1;
		}
		if (QualitySettings.GetQualityLevel() == 3)
		{
			dropDownList1.selectedIndex = 2;
		}
		if (QualitySettings.GetQualityLevel() == 4)
		{
			dropDownList1.selectedIndex = 3;
		}
	}

	public virtual void image1_Click(iGUIImage caller)
	{
		// Loads by build index here, while button7 and button8 load by scene name.
		Application.LoadLevel(6);
	}

	public virtual void image2_Click(iGUIImage caller)
	{
		Application.LoadLevel(6);
	}

	public virtual void button5_Click(iGUIButton caller)
	{
		container1.enabled = true;
		container2.enabled = false;
	}

	public virtual void button7_Click(iGUIButton caller)
	{
		Application.LoadLevel("level_3");
	}

	public virtual void button8_Click(iGUIButton caller)
	{
		Application.LoadLevel("level_1_2");
	}

	public virtual void Main()
	{
	}
}
