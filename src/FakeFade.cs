/*
 * Each frame, places this object under the active car's fade parent, copying its x, z and yaw
 * while keeping its own height and a 90° tilt.
 */
using UnityEngine;

public class FakeFade : MonoBehaviour {
    public GameObject[] fadeParents;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(fadeParents [MainMenu.activeCar].transform.position.x, transform.position.y, fadeParents [MainMenu.activeCar].transform.position.z);
		transform.localEulerAngles = new Vector3(90, fadeParents [MainMenu.activeCar].transform.eulerAngles.y, 0);
	}
}
