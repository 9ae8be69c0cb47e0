/*
 * Advances to the next level scene, or to scene 0 after the last level.
 */
using UnityEngine;

public class next_level : MonoBehaviour {
	
	void OnClick(){
		
		if (MainMenu.activeLevel != MainMenu.levelsCountNew-1) {
			MainMenu.activeLevel++;
			// Scene names are 1-based: activeLevel 0 loads lvl_1.
			Application.LoadLevel("lvl_" + (MainMenu.activeLevel+1));
		}else {
			Application.LoadLevel(0);
		}
	}

}
