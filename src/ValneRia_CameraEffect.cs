/*
 * Moves the camera for two effects that run in FixedUpdate: a decaying shake applied to the
 * parent's local position, and a circular sway of the camera's own local position. Start registers
 * the instance in StaticValneRia_CameraEffect and records the parent's resting position. This lets
 * the static wrappers trigger shakes and toggle the sway or the Camera component from anywhere.
 * Shake only sets the force and the decay speed; the motion happens on later physics steps.
 */
using UnityEngine;

public class ValneRia_CameraEffect : MonoBehaviour
{
	private Vector3 restPosition;
	private Vector3 forcePower;
	private float speedShake;

	private bool isCameraCircle;

	//==============================================================================
	// Monobehavior
	//==============================================================================
	void Start()
	{
		StaticValneRia_CameraEffect.CameraEffect = this;

		// Shake offsets are added to this saved position, so any move of the parent made after
		// Start is overwritten while a shake runs.
		restPosition = transform.parent.localPosition;
	}

	//==============================================================================
	// Normal Method
	//==============================================================================
	public void Shake(Vector3 power, float newSpeed)
	{
		forcePower = -power;
		speedShake = newSpeed;
	}

	private void ShakeEffect()
	{
		// Once the force length is 0.01 or less, the parent is no longer written, so it keeps its
		// last offset.
		if (Vector3.Distance(forcePower, Vector3.zero) > 0.01f)
		{
			// Each physics step moves the force toward zero by the fraction fixedDeltaTime *
			// speedShake. For example, with a 0.02 s step, GrowlShake's speed 2 removes 4% per
			// step.
			forcePower = Vector3.Lerp(forcePower, Vector3.zero, Time.fixedDeltaTime * speedShake);
			transform.parent.localPosition = restPosition +
				new Vector3(Mathf.Cos(Time.fixedTime * 80) * forcePower.x,
				Mathf.Cos(Time.fixedTime * 80) * forcePower.y,
				Mathf.Cos(Time.fixedTime * 80) * forcePower.z);
		}
	}

	public void StartMoveCameraCircle()
	{
		isCameraCircle = true;
	}

	public void StoptMoveCameraCircle()
	{
		isCameraCircle = false;
	}

	public void DisableCameraComponent()
	{
		gameObject.GetComponent<Camera>().enabled = false;
	}

	public void EnableCameraComponent()
	{
		gameObject.GetComponent<Camera>().enabled = true;
	}

	private void MoveCameraCircle()
	{
		if (isCameraCircle)
		{
			// Traces a circle of radius 0.4 in local x-y, one turn about every 6.28 seconds, and
			// keeps z unchanged.
			transform.localPosition = new Vector3(Mathf.Sin(Time.fixedTime) * 0.4f, Mathf.Cos(Time.fixedTime) * 0.4f, transform.localPosition.z);
		}
	}
	
	//==============================================================================
	// Fix Update
	//==============================================================================
	void FixedUpdate()
	{
		ShakeEffect();
		MoveCameraCircle();
	}
}

public static class StaticValneRia_CameraEffect
{
	//==============================================================================
	// Object
	//==============================================================================
	public static ValneRia_CameraEffect CameraEffect;

	//==============================================================================
	// Normal Method
	//==============================================================================
	public static void FootStepShake()
	{
	}

	public static void GrowlShake()
	{
		// These wrappers do not check for null, so they fail if no ValneRia_CameraEffect has
		// started yet.
		CameraEffect.Shake(Vector3.one, 2);
	}

	public static void AttackShake()
	{
	}

	public static void AttackSkillShake()
	{
	}

	public static void KillEnemyShake()
	{
		CameraEffect.Shake(new Vector3(1.5f, 1.5f, 1.5f), 3);
	}

	public static void StartMoveCameraCircle()
	{
		CameraEffect.StartMoveCameraCircle();
	}

	public static void StoptMoveCameraCircle()
	{
		CameraEffect.StoptMoveCameraCircle();
	}

	public static void EnableCameraComponent()
	{
		CameraEffect.EnableCameraComponent();
	}

	public static void DisableCameraComponent()
	{
		CameraEffect.DisableCameraComponent();
	}
}
