/*
 * Each frame, copies the main camera's pitch and yaw onto this object but keeps its own roll, so
 * it faces the camera.
 */
using UnityEngine;

public class FixRotateUIWorldSpace : MonoBehaviour
{
	//==============================================================================
	// Monobehavior
	//==============================================================================
	void Update()
	{
		if (Camera.main != null)
		{
			transform.eulerAngles = new Vector3(Camera.main.transform.eulerAngles.x, Camera.main.transform.eulerAngles.y, transform.eulerAngles.z);
		}
	}
}
