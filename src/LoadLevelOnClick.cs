using UnityEngine;

/// <summary>
/// When attached to a button, starts loading the specified level when the button is pressed.
/// </summary>

[AddComponentMenu("NGUI/Examples/Load Level On Click")]
public class LoadLevelOnClick : MonoBehaviour
{
	public string levelName;

	void OnClick ()
	{
		// An empty name loads nothing, so an unset button does nothing.
		if (!string.IsNullOrEmpty(levelName)) Application.LoadLevel(levelName);
	}
}
