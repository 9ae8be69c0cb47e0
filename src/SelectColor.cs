using UnityEngine;

public class SelectColor : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// The button's GameObject name must be an integer colour index, or int.Parse throws.
	/// </summary>
	void OnClick () {
		MainMenu.AllowChangeColors = true;
		MainMenu.ColorPressed = int.Parse(this.name);
		MainMenu.carsColors[MainMenu.activeCar] = MainMenu.ColorPressed;
		PlayerPrefsX.SetIntArray("carsColors", MainMenu.carsColors);
		MainMenu.PickNowColor = true;
		MainMenu.lerping_time = 0;
	}
}
