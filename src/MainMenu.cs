using UnityEngine;

public class MainMenu : MonoBehaviour {
	public GameObject main, level, car, sett;
	public static bool mainFrame, levelFrame, carFrame, setFrame, infoFrame;
	public static bool AllowChangeColors, PickNowColor;
	public static int levelsCountOld = 10, levelsCountNew = 16;
	public Color[] PaintColors;
	public GameObject[] CarBodies;
	public Color LerpedColor;
	public static int carsCount = 6, CarInGarage;
	public static int ColorPressed;
	public static int controlType;
	
	public static float lerping_time;
	public static int[] levelsProgressOld;
	public static int[] levelsProgressNew;
	
	public static int[] carsProgress;
	public static int[] carsColors;

	public static int activeLevel, activeCar;	
	public float LerpDuration = 1;
	


	void Paint(Color LerpedC)
	{
		CarBodies[CarInGarage].renderer.materials[0].color = LerpedC;
	}
	
	// Use this for initialization
	void  Start () 
	{
		// Statics outlive scene loads, so every menu state is reset here.
		CarInGarage = 0;
		activeCar = 0;
		mainFrame = true;
		levelFrame = false;
		carFrame = false;
		setFrame = false;
		infoFrame = false;
		activeLevel = 0;	
      
		// A missing key reads as 0.
		controlType = PlayerPrefs.GetInt("ControlType");// Getting initial value of Control type.
		
		//LEVELS
		levelsProgressOld = new int [levelsCountOld];
		levelsProgressOld = PlayerPrefsX.GetIntArray("levelsProgress", 0, levelsCountOld);
		
		levelsProgressNew = new int [levelsCountNew];
		levelsProgressNew = PlayerPrefsX.GetIntArray("levelsProgressNew", 0, levelsCountNew);
	    // If the player is older so the they have progress in 10 level, we are passing this progress to the new array with new number of levels
		// So that player will not lose his achievements. 
		if (levelsProgressOld[0] != 0)
		{
		// Old progress fills the first levelsCountOld entries. It is copied only when the first
		// old level holds progress.
		System.Array.Copy(levelsProgressOld, levelsProgressNew, levelsCountOld);
		}
		// Deleting old array from memory
		PlayerPrefs.DeleteKey("levelsProgress");
		
		// Written back so the new key always exists with levelsCountNew entries.
		PlayerPrefsX.SetIntArray("levelsProgressNew", levelsProgressNew);
		
		//CARS
		// taking care about qty of cars to avoid messing with wrong arrays     
      	if (PlayerPrefsX.GetIntArray("carsColors").Length < carsCount)
		PlayerPrefs.DeleteKey("carsColors");
		
		carsColors = new int [carsCount];
		carsColors = PlayerPrefsX.GetIntArray("carsColors", 0, carsCount);
		// Saved at once so the stored array always has carsCount entries.
		PlayerPrefsX.SetIntArray("carsColors", carsColors);
		
		// deleting old values so that logic will not fail because of used old data.
		PlayerPrefs.DeleteKey("carsProgress");
		
		carsProgress = new int [carsCount];
		
		for (int i = 1; i < carsCount; i++) 
		{
			carsProgress[i] = 0;
     	}
	// Unlocks are rebuilt each launch, and only the first car starts unlocked.
	carsProgress[0] = 1;
	}
	
	// Update is called once per frame
	void  Update () 
	{
		if (PickNowColor == true)
		{
          // The car's current colour becomes the start of the blend.
          LerpedColor = CarBodies[CarInGarage].renderer.materials[0].color;
		  PickNowColor = false;
		}
		
		if (AllowChangeColors == true)
		{
			// lerping_time grows by 0.01/LerpDuration per frame. With the default 1 it reaches 1
			// after 100 frames, and the colour lands exactly on the target.
			LerpedColor = Color.Lerp (LerpedColor, PaintColors[ColorPressed], lerping_time);
			Paint(LerpedColor);
			if (lerping_time < 1) 
			{
			lerping_time += 0.01f/LerpDuration;
			}
		}
		
		// An exact match ends the repaint, which happens once the blend factor reaches 1.
		if (CarBodies[CarInGarage].renderer.materials[0].color == PaintColors[ColorPressed])
		{
			AllowChangeColors = false;
		}
		
		// Escape is ignored while a repaint is running.
		if (Input.GetKeyDown (KeyCode.Escape) && AllowChangeColors == false)
		{
			if (mainFrame == true)
			{
				Application.Quit(); 
			}
			// The order matters: each handler sets the flag for an earlier-checked screen, so one
			// press steps back one screen only.
			if (levelFrame == true)
			{
				level.SetActive(false);
				main.SetActive(true);
				levelFrame = false;
				mainFrame = true;
			}
			if (carFrame == true)
			{
				car.SetActive(false);
				level.SetActive(true);
				carFrame = false;
				levelFrame = true;
				// The garage enables car rotation on entry, so leaving it turns rotation off
				// again.
				Camera.main.GetComponent<CarRotation>().enabled = false;
			}
			if (setFrame == true)
			{
				sett.SetActive(false);
				main.SetActive(true);
				setFrame = false;
				mainFrame = true;
			}
		}
	}
}
