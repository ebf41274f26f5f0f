/*
 * Turns damage into an on-screen blood overlay by setting BleedBehavior's static blood values.
 * Start registers the instance with the static holder so that ShowBloodEffect can reach it. Each
 * hit removes 20 HP and adds a burst of blood, and Update regains HP over time. Both paths keep a
 * lasting minimum blood level that rises as HP falls.
 */
using UnityEngine;

public class ValneRia_CameraBloodEffect : MonoBehaviour
{
	private float maxHP = 100;
	private float HP = 100;
	[SerializeField]
	private float damageBloodAmount = 3.0f;
	[SerializeField]
	private float maxBloodIndication = 0.5f;
	[SerializeField]
	private float recoverSpeed = 1.0f;

	//==============================================================================
	// Monobehavior
	//==============================================================================
	void Start()
	{
		StaticValneRia_CameraBloodEffect.cameraBloodEffect = this;
		HP = maxHP;
	}

	void Update()
	{
		// ==> Recover
		HP += recoverSpeed * Time.deltaTime;
		if (HP > maxHP)
		{
			HP = maxHP;
		}
		// At HP 50 of 100 the floor is 0.5 * 50 / 100 = 0.25; at full HP it is 0.
		BleedBehavior.minBloodAmount = maxBloodIndication * (maxHP - HP) / maxHP;
	}

	//==============================================================================
	// Normal Method
	//==============================================================================
	public void Damage()
	{
		// The burst grows as HP drops, and HP is read before it is lowered: at HP 100 it adds 3 *
		// 20 / 100 = 0.6, and from HP 60 down it clamps to 1.
		BleedBehavior.BloodAmount += Mathf.Clamp01((damageBloodAmount * 20) / HP);
		HP -= 20;
		if (HP <= 0)
		{
			HP = 0;
		}
		BleedBehavior.minBloodAmount = maxBloodIndication * (maxHP - HP) / maxHP;
	}
}

public static class StaticValneRia_CameraBloodEffect
{
	//==============================================================================
	// Object
	//==============================================================================
	public static ValneRia_CameraBloodEffect cameraBloodEffect;

	//==============================================================================
	// Normal Method
	//==============================================================================
	public static void ShowBloodEffect()
	{
		if (cameraBloodEffect != null)
		{
			cameraBloodEffect.Damage();
		}
	}
}
