using UnityEngine;

/// <summary>
/// Simple script that lets you adjust the shader level of detail quality.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("Common/Shader Quality")]
public class ShaderQuality : MonoBehaviour
{
	int mCurrent = 600;

	void Update ()
	{
		// Quality level 0 gives LOD 100 and level 5 gives 600.
		int val = (QualitySettings.GetQualityLevel() + 1) * 100;

		if (mCurrent != val)
		{
			mCurrent = val;
			Shader.globalMaximumLOD = mCurrent;
		}
	}
}
