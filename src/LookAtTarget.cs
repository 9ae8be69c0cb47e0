using UnityEngine;

/// <summary>
/// Attaching this script to an object will make it look at the specified target.
/// </summary>

[AddComponentMenu("NGUI/Examples/Look At Target")]
public class LookAtTarget : MonoBehaviour
{
	public int level = 0;
	public Transform target = null;	// The target to face
	public float speed = 8f;		// Turn speed

	Transform mTrans;

	void Start ()
	{
		mTrans = transform;
	}

	void LateUpdate ()
	{
		if (target != null)
		{
			Vector3 dir = (target.position - mTrans.position);
			float mag = dir.magnitude;

			// Skips near-zero distances, where LookRotation has no defined direction.
			if (mag > 0.001f)
			{
				Quaternion rot = Quaternion.LookRotation(dir);
				// The clamp keeps the blend at most 1 on long frames, so it never overshoots.
				mTrans.rotation = Quaternion.Slerp(mTrans.rotation, rot, Mathf.Clamp01(speed * Time.deltaTime));
			}
		}
	}
}
