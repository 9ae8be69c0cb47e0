using UnityEngine;

/// <summary>
/// Example script showing how to use a UIPopupList's current selection to set the color of the following widget.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(UIWidget))]
[AddComponentMenu("NGUI/Examples/Set Color on Selection")]
public class SetColorOnSelection : MonoBehaviour
{
	UIWidget mWidget;

	void OnSelectionChange (string val)
	{
		// Cached on first call. RequireComponent guarantees the widget exists.
		if (mWidget == null) mWidget = GetComponent<UIWidget>();

		// Names outside this list leave the colour unchanged, and matching is case-sensitive.
		switch (val)
		{
			case "White":	mWidget.color = Color.white; break;
			case "Red":		mWidget.color = Color.red; break;
			case "Green":	mWidget.color = Color.green; break;
			case "Blue":	mWidget.color = Color.blue; break;
			case "Yellow":	mWidget.color = Color.yellow; break;
			case "Cyan":	mWidget.color = Color.cyan; break;
			case "Magenta":	mWidget.color = Color.magenta; break;
		}
	}
}
