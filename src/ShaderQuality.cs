using UnityEngine;

/// <summary>
/// This script manages the shader's level of detail value based on the selected quality settings.
/// You can also set the quality yourself by changing Shader.globalMaximumLOD = yourValue.
/// You can alternatively use Shader.maximumLOD, but then you won't be able to reset it by changing your quality settings.
/// </summary>

[AddComponentMenu("NGUI/Examples/Shader Quality")]
[ExecuteInEditMode]
public class ShaderQuality : MonoBehaviour
{
	/// <summary>
	/// Starts at 600, so the first Update writes the LOD unless quality level 5 is active.
	/// </summary>
	int mCurrent = 600;

	void Update ()
	{
		// Quality level 0 maps to LOD 100, level 2 to 300, and so on.
		int current = (QualitySettings.GetQualityLevel() + 1) * 100;

		if (mCurrent != current)
		{
			mCurrent = current;
			Shader.globalMaximumLOD = mCurrent;
		}
	}
}
