using UnityEngine;

/// <summary>
/// Sample script showing how easy it is to change a sprite's color based on slider's value.
/// </summary>

[RequireComponent(typeof(UISlider))]
[AddComponentMenu("NGUI/Examples/Slider Colors")]
public class UISliderColors : MonoBehaviour
{
	public UISprite sprite;	// Sprite to change the color of
	public Color[] colors = new Color[] { Color.red, Color.yellow, Color.green };

	UISlider mSlider;

	void Start ()
	{
		mSlider = GetComponent<UISlider>();
		// Runs once right away, so the sprite is coloured before the first frame.
		Update();
	}

	void Update ()
	{
		if (sprite == null || colors.Length == 0) return;

		// The alpha must be preserved
		float alpha = sprite.color.a;

		float val = mSlider.value;
		// Maps the slider onto the colour stops. With three colours, 0.75 becomes 1.5, halfway
		// between the second and third.
		val *= (colors.Length - 1);

		int floor = Mathf.FloorToInt(val);

		Color c = colors[0];

		// A negative value keeps the first colour. A full slider picks the last colour without
		// blending.
		if (floor >= 0)
		{
			if (floor + 1 < colors.Length)
			{
				float blend = val - floor;
				c = Color.Lerp(colors[floor], colors[floor + 1], blend);
			}
			else if (floor < colors.Length)
			{
				c = colors[floor];
			}
			else c = colors[colors.Length - 1];
		}

		c.a = alpha;
		sprite.color = c;
	}
}
