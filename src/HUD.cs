/*
 * Dispatches named button events through a switch, where "StartGame" takes no action.
 */
using UnityEngine;
using System.Collections.Generic;
 
public class HUD : MonoBehaviour {	
	private static Dictionary<string, int> cg;
	void Start () {
		
	}
 
	void ButtonActions (string evnt) {
		switch (evnt) {
			case "StartGame" :
				break;
	
		}
	}

	
	
}
