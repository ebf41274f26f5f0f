/*
 * Triggers preset shakes through a CameraShake component fetched from the same object in Start, so
 * that component must be present before any method is called. Every preset passes the same
 * magnitude, phase and most other arguments; they differ only in the fifth and seventh values.
 * ShakeSkill_2 instead starts a coroutine that repeats a shake many times.
 */
using UnityEngine;
using System.Collections;
using Thinksquirrel.CShake;

public class ValneRia_CameraShakeEffect : MonoBehaviour
{
	private CameraShake m_Shake;

	//==============================================================================
	// Monobehavior
	//==============================================================================
	void Start()
	{
		m_Shake = GetComponent<CameraShake>();
	}

	//==============================================================================
	// Normal Method
	//==============================================================================
	public void ShakeFootStep()
	{
		Vector3 mag = new Vector3(2, 2, 2);
		Vector3 phase = Vector3.zero;

		m_Shake.Shake(m_Shake.shakeType, 1, mag, phase, 0.008f, 50.0f, 0.3f, 1.0f, true);
	}

	public void ShakeSkill_1()
	{
		Vector3 mag = new Vector3(2, 2, 2);
		Vector3 phase = Vector3.zero;

		m_Shake.Shake(m_Shake.shakeType, 1, mag, phase, 0.025f, 50.0f, 0.3f, 1.0f, true);
	}

	public void ShakeSkill_2()
	{
		// The coroutine is started by name, so this string must match the DurationStorm method
		// below.
		StartCoroutine("DurationStorm");
	}

	public void ShakeSkill_3_Hit()
	{
		Vector3 mag = new Vector3(2, 2, 2);
		Vector3 phase = Vector3.zero;

		m_Shake.Shake(m_Shake.shakeType, 1, mag, phase, 0.0015f, 50.0f, 0.1f, 1.0f, true);
	}

	public void ShakeSkill_3_Critical()
	{
		Vector3 mag = new Vector3(2, 2, 2);
		Vector3 phase = Vector3.zero;

		m_Shake.Shake(m_Shake.shakeType, 1, mag, phase, 0.0022f, 50.0f, 0.1f, 1.0f, true);
	}

	private void StormShake()
	{
		Vector3 mag = new Vector3(2, 2, 2);
		Vector3 phase = Vector3.zero;

		m_Shake.Shake(m_Shake.shakeType, 1, mag, phase, 0.004f, 50.0f, 0.1f, 1.0f, true);
	}

	//==============================================================================
	// Normal Method
	//==============================================================================
	private IEnumerator DurationStorm()
	{
		// 25 shakes spaced 0.2 s apart keep the storm going for about 5 seconds. Calling
		// ShakeSkill_2 again runs a second loop alongside the first.
		for (int i = 0; i < 25; i++)
		{
			StormShake();
			yield return new WaitForSeconds(0.2f);
		}
	}
}
