using UnityEngine;

/// <summary>
/// Static relay so the hero's controller can fire without a reference; calls do nothing until Start
/// has registered the attack controller.
/// </summary>
public static class StaticValneRia_CharacterAttackController {

	public static ValneRia_CharacterAttackController characterAttackController;

	public static void Attack(){
		if( characterAttackController != null )
			characterAttackController.Attack();
	}

	public static void Growl(){
		if( characterAttackController != null )
			characterAttackController.Growl();
	}
}

/// <summary>
/// Fires the hero's bullets: copies of trigger prefabs tagged NormalBullet, SkillBullet or
/// GrowlBullet, which the enemies they touch react to, removed shortly after.
/// </summary>
public class ValneRia_CharacterAttackController : MonoBehaviour {

	[Header("Bullet Prefab")]
	public GameObject normalBullet;
	public GameObject skillBullet;
	public GameObject growlBullet;

	[Header("Bullet Pos")]
	public Transform bulletPos;

	void Start(){
		StaticValneRia_CharacterAttackController.characterAttackController = this;
	}

	public void Attack(){
		if( StaticStatus_Player.NowPlayer.isUsingSkill ){
			Fire( skillBullet, bulletPos );
			StaticValneRia_CharacterStatusController.UseSkillAttack();
		}else{
			Fire( normalBullet, bulletPos );
		}
	}

	/// <summary>
	/// The growl bullet sits on the hero itself and reaches every enemy around.
	/// </summary>
	public void Growl(){
		Fire( growlBullet, transform );
	}

	void Fire( GameObject bullet, Transform pos ){
		Destroy( Instantiate( bullet, pos.position, pos.rotation ), 0.2f );
	}
}
