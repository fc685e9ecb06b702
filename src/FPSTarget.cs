/*
 * Turns off vSync so Application.targetFrameRate takes effect, and reapplies target each frame if
 * anything changes it.
 */
using UnityEngine;

public class FPSTarget : MonoBehaviour
{
	public int target = 30;
	
	void Awake()
	{
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = target;
	}
	
	void Update()
	{
		if (Application.targetFrameRate != target)
		{
			Application.targetFrameRate = target;
		}
	}
}
