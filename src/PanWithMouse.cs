using UnityEngine;

/// <summary>
/// Component that allows the camera to rotate based on the mouse position.
/// </summary>

[AddComponentMenu("NGUI/Examples/Pan With Mouse")]
public class PanWithMouse : MonoBehaviour
{
	/// <summary>
	/// Degrees of freedom to pan through.
	/// </summary>

	public Vector2 degrees = new Vector2(5f, 3f);

	/// <summary>
	/// "Dead zone" of the pan with the mouse. The values are normalized in 0 to 1 range relative to screen's dimensions.
	/// </summary>

	public float range = 1f;

	Transform mTrans;
	Quaternion mStart;
	Vector2 mRot = Vector2.zero;

	void Start ()
	{
		mTrans = transform;
		// Panning is applied on top of this starting rotation, so it never accumulates.
		mStart = mTrans.localRotation;
	}

	void Update ()
	{
		float delta = RealTime.deltaTime;
		Vector3 pos = Input.mousePosition;
		float halfWidth = Screen.width * 0.5f;
		float halfHeight = Screen.height * 0.5f;
		// The floor of 0.1 bounds the division below. With range 0.5, a cursor halfway to the edge
		// already gives full pan.
		if (range < 0.1f) range = 0.1f;

		// Calculate the normalized delta mouse position based on the "dead zone" zone
		float x = Mathf.Clamp((pos.x - halfWidth) / halfWidth / range, -1f, 1f);
		float y = Mathf.Clamp((pos.y - halfHeight) / halfHeight / range, -1f, 1f);

		// Calculate the current mouse-based rotation
		mRot = Vector2.Lerp(mRot, new Vector2(x, y), delta * 5f);

		// Pan the camera
		mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * degrees.y, mRot.x * degrees.x, 0f);
	}
}
