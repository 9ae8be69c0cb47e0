/*
 * Drives the level select: shortly after start it hands each tile its saved star count, then sums
 * all stars and marks cars unlocked in MainMenu.carsProgress by threshold.
 */
using UnityEngine;

public class levelProgressSet : MonoBehaviour {
	public static int starsTotal = 0;
	
	public levelItems[] levels;
	public UILabel levelNum;
	public GameObject lockSprite;
	public UIButton NextButton;
	
	
	// Use this for initialization
	void Start () {
		// starsTotal is static and grows with +=, so it must be cleared each time the screen
		// starts.
		starsTotal = 0;
		Invoke("InvokedSetStars", 0.01f);
	}
	
	void InvokedSetStars () {
		for (int i = 0; i < levels.Length; i++) {
			levels[i].SetStars(MainMenu.levelsProgressNew[i]);
		}
		InvokedUnlockCars();
	}
	
	void InvokedUnlockCars(){
		for (int i = 0; i < levels.Length; i++) {
			starsTotal += MainMenu.levelsProgressNew[i];
		}
		
		// Thresholds are checked highest first; for example 40 stars fails 48 and 43 but passes
		// 36, so all cars but the last two unlock, and below 12 nothing changes.
		if (starsTotal == 48) {
			//for all cars
			for (int i = 0; i < MainMenu.carsCount; i++) {
				MainMenu.carsProgress[i] = 1;
			}
		}else if (starsTotal >= 43) {
			for (int i = 0; i < MainMenu.carsCount-1; i++) {
				MainMenu.carsProgress[i] = 1;
			}
		}else if (starsTotal >= 36) {
			for (int i = 0; i < MainMenu.carsCount-2; i++) {
				MainMenu.carsProgress[i] = 1;
			}
		}else if (starsTotal >= 24) {
			for (int i = 0; i < MainMenu.carsCount-3; i++) {
				MainMenu.carsProgress[i] = 1;
			}
		}else if (starsTotal >= 12) {
			MainMenu.carsProgress[0] = 1;
			MainMenu.carsProgress[1] = 1;
		}
	}
}
