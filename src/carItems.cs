using UnityEngine;

public class carItems : MonoBehaviour {
	
	/// <summary>
	/// Set per car item; starsNeed is the star total this car requires.
	/// </summary>
	public int unlocked = 0;
	public int starsNeed = 0;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
