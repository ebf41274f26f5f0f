/*
 * Each frame, moves the object along direction at speed units per second, in its local space.
 */
using UnityEngine;

public class ValneRia_RewardMove : MonoBehaviour
{
	public Vector3 direction;
	public float speed;

	//==============================================================================
	// Monobehavior
	//==============================================================================
	void Update()
	{
		transform.Translate(direction * speed * Time.deltaTime);
	}
}
