/*
 * Two-option control picker: clicking a button saves its control type to PlayerPrefs and
 * cross-fades its own highlight in and the other option's out.
 */
using UnityEngine;

public class control_Type : MonoBehaviour {



void OnClick(){

	if(this.name=="right_type_back"){
		PlayerPrefs.SetInt("ControlType", 1);
			TweenAlpha.Begin(thisSprite, 0.3f, 1);
			TweenAlpha.Begin(anotherSprite, 0.3f, 0);
	} else{
		PlayerPrefs.SetInt("ControlType", 0);
			TweenAlpha.Begin(thisSprite, 0.3f, 1);
			TweenAlpha.Begin(anotherSprite, 0.3f, 0);
	}
}

	// Use this for initialization
	void Start () {
		// A missing key reads as 0, so on a first run the left option stays highlighted.
		if(this.name=="right_type_back" && PlayerPrefs.GetInt("ControlType")==0){
			thisSprite.GetComponent<UISprite>().alpha = 0;
		}
		if(this.name=="left_type_back" && PlayerPrefs.GetInt("ControlType")==1){
			thisSprite.GetComponent<UISprite>().alpha = 0;
		}
	}

public GameObject anotherSprite;
public GameObject thisSprite;
}
