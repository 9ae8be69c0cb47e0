using UnityEngine;

/// <summary>
/// Sample script showing how easy it is to implement a spinning animation.
/// Uses the rigidbody if one is present, otherwise rotates the transform.
/// </summary>

[AddComponentMenu("NGUI/Examples/Spin")]
public class Spin : MonoBehaviour
{
	public Vector3 rotationsPerSecond = new Vector3(0f, 0.1f, 0f);

	Rigidbody mRb;
	Transform mTrans;

	void Start ()
	{
		mTrans = transform;
		mRb = rigidbody;
	}

	void Update () { if (mRb == null) ApplyDelta(Time.deltaTime); }

	/// <summary>
	/// With a rigidbody, rotation runs in the physics step, where Time.deltaTime is the fixed step.
	/// </summary>
	void FixedUpdate () { if (mRb != null) ApplyDelta(Time.deltaTime); }

	public void ApplyDelta (float delta)
	{
		// Converts rotations to degrees: 0.1 rotations per second over 0.5 s gives 18 degrees.
		delta *= 360f;
		Quaternion rot = Quaternion.Euler(rotationsPerSecond * delta);

		if (mRb == null)
		{
			mTrans.rotation = mTrans.rotation * rot;
		}
		else
		{
			mRb.MoveRotation(mRb.rotation * rot);
		}
	}
}
