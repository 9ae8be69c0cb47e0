using UnityEngine;

public class CarRotation : MonoBehaviour {
	public Transform target;	// the garage turntable that holds the cars
	public float speed = 20f;	// degrees a second
	
	// Turns the target about the vertical axis while enabled (MenuNav and MainMenu switch it).
	void Update () {
		target.localRotation = Quaternion.Euler(0f, speed * Time.deltaTime, 0f) * target.localRotation;
	}
}
