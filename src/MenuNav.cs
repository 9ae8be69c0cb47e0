/*
 * Handles menu clicks by the clicked object's name, swapping the active panel and setting the
 * MainMenu frame flags that MainMenu's Escape handling reads.
 */
using UnityEngine;

public class MenuNav : MonoBehaviour {
	public GameObject main, level, car, sett;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnClick ()
	{
		if (name == "Start")
		{
			main.SetActive(false);
			level.SetActive(true);
			MainMenu.mainFrame = false;
			MainMenu.levelFrame = true;
		}
		
		if (name == "Settings")
		{
			main.SetActive(false);
			sett.SetActive(true);
			MainMenu.mainFrame = false;
			MainMenu.setFrame = true;
		}
		
		if (name == "Save")
		{
			MainMenu.mainFrame = true;
			MainMenu.setFrame = false;
			main.SetActive(true);
			sett.SetActive(false);
		}
		if (name == "Go")
		{
		// Scenes are numbered from one, so activeLevel 0 loads lvl_1.
		Application.LoadLevel("lvl_" + (MainMenu.activeLevel + 1).ToString() );
		}
		
		
		if (name == "Quit")
		{
		Application.Quit(); 
		}
		
        if (name == "Next")
        {
        	level.SetActive (false);
        	car.SetActive (true);
			MainMenu.levelFrame = false;
			MainMenu.carFrame = true;
			// MainMenu's Escape handler turns this rotation off again when it leaves the car
			// panel.
			Camera.main.GetComponent<CarRotation>().enabled = true;
		}
	}
}
