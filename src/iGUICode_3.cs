/*
 * iGUI handler class whose only handler, the loading indicator's init, does nothing.
 */
using UnityEngine;
using iGUI;

public class iGUICode_3 : MonoBehaviour {
	public iGUICode_3()
		: base () {
	}
	
        public void loadingIndicator1_Init(iGUILoadingIndicator caller) {
		} 
}
