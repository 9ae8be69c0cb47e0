using UnityEngine;

public class PauseInGame : MonoBehaviour {
	public GameObject paused, retry, backToMenu, glass;
		 public static bool pauseFrame = false;
	private bool gameFinished;
	
	// Use this for initialization
	void Start () 
	{
		// Reset because the static flag survives scene loads.
		pauseFrame = false;
	}
	
	void DisablePauseOption()
	{
		// Once set, Escape neither pauses nor unpauses.
		gameFinished = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape) && pauseFrame == false && gameFinished == false)	// Paused
		{
			TweenPosition.Begin(retry, 0.6f, new Vector3(0, 0, 0));
			TweenPosition.Begin(backToMenu, 0.65f, new Vector3(0, -95, 0));

			TweenAlpha.Begin (paused, 0.5f, 1);
			TweenAlpha.Begin (glass, 0.7f, 0.7f);
			
			// Pausing freezes the game, mutes audio and shows the overlay (its tweens run on unscaled time).
			Time.timeScale = 0;
			AudioListener.volume = 0;
			pauseFrame = true;
		}
		else if (Input.GetKeyDown(KeyCode.Escape) && pauseFrame == true && gameFinished == false)// Unpaused
		{
			// Buttons slide back off-screen to -450.
			TweenPosition.Begin(retry, 0.6f, new Vector3(0, -450, 0));
			TweenPosition.Begin(backToMenu, 0.65f, new Vector3(0, -450, 0));
			TweenAlpha.Begin (paused, 0.5f, 0);
			// The glass hides instantly, with zero duration.
			TweenAlpha.Begin (glass, 0, 0);
			Time.timeScale = 1;
			AudioListener.volume = 1;
			pauseFrame = false;
		}
	}
}
