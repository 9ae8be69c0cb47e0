using UnityEngine;

/// <summary>
/// Attaching this script to your UI will yaw it based on its horizontal position on the screen.
/// </summary>

[AddComponentMenu("NGUI/Examples/Window Auto-Yaw")]
public class WindowAutoYaw : MonoBehaviour
{
	/// <summary>
	/// Camera used to draw the UI. Auto-located if none was specified.
	/// </summary>

	public Camera uiCamera;

	/// <summary>
	/// Maximum yaw angle, reached at the screen's edges.
	/// </summary>

	public float yawAmount = 20f;

	public int updateOrder = 0;

	// Cached transform
	Transform mTrans;

	/// <summary>
	/// Leaves the UI flat while disabled. mTrans is assigned in OnEnable, which runs before this.
	/// </summary>
	void OnDisable () { mTrans.localRotation = Quaternion.identity; }

	void OnEnable ()
	{
		// Falls back to the camera drawing this object's layer.
		if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		mTrans = transform;
	}

	void Update ()
	{
		if (uiCamera != null)
		{
			Vector3 pos = uiCamera.WorldToViewportPoint(mTrans.position);
			// Viewport x from 0 to 1 becomes -1 to 1: the left edge yaws by -yawAmount, the centre
			// by zero.
			mTrans.localRotation = Quaternion.Euler(0f, (pos.x * 2f - 1f) * yawAmount, 0f);
		}
	}
}
