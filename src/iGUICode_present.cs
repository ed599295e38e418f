/*
 * Registers the component in a static field on Awake for getInstance; the loading-indicator
 * handlers that iGUI calls by name do nothing.
 */
using System;
using UnityEngine;
using iGUI;

[Serializable]
public class iGUICode_present : MonoBehaviour
{
	[NonSerialized]
	private static iGUICode_present instance;

	public iGUICode_present()
	{
	}

	public virtual void Awake()
	{
		instance = this;
	}

	public static iGUICode_present getInstance()
	{
		return instance;
	}

	public virtual void loadingIndicator1_Enable(iGUILoadingIndicator caller)
	{
	}

	public virtual void loadingIndicator1_Init(iGUILoadingIndicator caller)
	{
	}

	public virtual void Main()
	{
	}
}
