using UnityEngine;
using TouchControlsKit;

public class GuiWheel : MonoBehaviour
{
	public bool move_to_zero; // indicates that steering wheel's returning to the middle (data == 0)
	private float prevData; // previous frame steeringWheel data	
	
	void Start () 
	{
    }
	
    void Update () 
	{
	 float data = InputManager.GetAxis("steeringWheel", "Horizontal");
		// wheel was released: start returning it to the middle
	    if(prevData != 0 && data == 0) move_to_zero = true; 
		// while the wheel is let go, move back towards the middle step by step
	    if(move_to_zero && data == 0) 
		{
			// Moves 0.04 toward the middle each frame, so full lock takes 25 frames. The clamp
			// stops it crossing zero.
			if (prevData < 0) data = Mathf.Clamp(prevData + 0.04f , -1, 0);
			if (prevData > 0) data = Mathf.Clamp(prevData - 0.04f , 0, 1);
		}
		// wheel is back in the middle
	    if(prevData == 0) move_to_zero = false; 
		
		// sending data to player
	    gameObject.SendMessage("GetDataFromWheel", System.Math.Round(data, 3));
		// Stores the eased value, so the next frame continues from it rather than from the raw
		// input.
		prevData = data;
    }
}
