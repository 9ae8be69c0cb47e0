/*
 * Drives the garage car picker: the Left and Right buttons step MainMenu.CarInGarage through Cars,
 * and the shown car's lock state then sets the start and paint buttons and MainMenu.activeCar.
 */
using UnityEngine;

public class CarChange : MonoBehaviour {
	public GameObject[] Cars;
	public UIButton startLevelButton;
	public GameObject lockSprite;
    public GameObject lockedBanner;
	public UILabel starsLeftToUnlock;
	public UIButton[] paintButtons;
	
	// Use this for initialization
	void Start ()
    {
		//loading save progress for cars
		if (name == "Right")
		{
			// Only the object named Right loads saved state: each car's unlock flag, and its body
			// color from PaintColors at the saved carsColors index.
			for (int i = 0; i < Cars.Length; i++) 
			{
				Cars[i].GetComponent<carItems>().unlocked = MainMenu.carsProgress[i];
				Camera.main.GetComponent<MainMenu>().CarBodies[i].renderer.materials[0].color = Camera.main.GetComponent<MainMenu>().PaintColors[MainMenu.carsColors[i]];
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
	
	void OnClick ()
	{
		// Stepping is blocked while a paint color is still blending and at either end of the
		// array.
		if (name == "Right" && !MainMenu.AllowChangeColors && MainMenu.CarInGarage != MainMenu.carsCount - 1)
        {	
			Cars [MainMenu.CarInGarage].SetActive(false);
			Cars [MainMenu.CarInGarage + 1].SetActive(true);
			MainMenu.CarInGarage ++;
		}	
		
		if (name == "Left" && !MainMenu.AllowChangeColors && MainMenu.CarInGarage != 0)
        {
			Cars [MainMenu.CarInGarage].SetActive(false);
			Cars [MainMenu.CarInGarage - 1].SetActive(true);
			MainMenu.CarInGarage --;
		}
		
		if (Cars[MainMenu.CarInGarage].GetComponent<carItems>().unlocked == 0)
        {
			startLevelButton.isEnabled = false;
			lockSprite.SetActive(true);
			// Shows the stars still needed: with starsNeed 30 and starsTotal 12, the label reads
			// 18.
			starsLeftToUnlock.text = (Cars[MainMenu.CarInGarage].GetComponent<carItems>().starsNeed - levelProgressSet.starsTotal).ToString();
		    lockedBanner.SetActive(true);
		
	    	for (int j = 0; j < paintButtons.Length; j++)
            {
    			paintButtons[j].isEnabled = false;
    		}
		}
        else
        {
		    startLevelButton.isEnabled = true;
    		lockSprite.SetActive(false);
    		lockedBanner.SetActive(false);
			// Only an unlocked car becomes activeCar, so moving onto a locked car keeps the last
			// unlocked one active.
			MainMenu.activeCar = MainMenu.CarInGarage;
	    	for (int j = 0; j < paintButtons.Length; j++)
            {
    			paintButtons[j].isEnabled = true;
    		}
		}	
    }
}
