using UnityEngine;

public class backToMain : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Resets pause state so the menu scene does not start frozen or muted.
	/// </summary>
	void OnClick () {
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Application.LoadLevel("menu");
	}
}
