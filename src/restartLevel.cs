/*
 * Reloads the current scene, first undoing any pause of time and sound.
 */
using UnityEngine;

public class restartLevel : MonoBehaviour {
	
	
void OnClick(){
	Time.timeScale = 1;
	AudioListener.volume = 1;
	Application.LoadLevel(Application.loadedLevel);
}

}
