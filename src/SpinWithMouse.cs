using UnityEngine;

/// <summary>
/// Rotates the target (or this object) around the vertical axis when dragged.
/// </summary>

[AddComponentMenu("NGUI/Examples/Spin With Mouse")]
public class SpinWithMouse : MonoBehaviour
{
	/// <summary>
	/// Target object that will be rotated.
	/// </summary>

	public Transform target;

	/// <summary>
	/// Speed of object rotation. Can be negative to invert.
	/// </summary>

	public float speed = 1f;

	// Cached transform
	Transform mTrans;

	void Start ()
	{
		mTrans = transform;
	}

	void OnDrag (Vector2 delta)
	{
		// Cancels the click, so releasing after a drag doesn't also fire OnClick.
		UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;

		if (target != null)
		{
			// Pre-multiplying turns around the parent's Y axis. Each pixel dragged turns half a
			// degree times speed.
			target.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * target.localRotation;
		}
		else
		{
			mTrans.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * mTrans.localRotation;
		}
	}
}
