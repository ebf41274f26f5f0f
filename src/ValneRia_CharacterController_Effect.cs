using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hero's sounds and effects: growl and kill (with their camera shakes), the low-HP blood
/// overlay, floating damage text, level up, death and healing.
/// </summary>
public class ValneRia_CharacterController_Effect : MonoBehaviour {

	[Header("Effect")]
	public GameObject bloodEffect;
	public GameObject healEffect;
	public GameObject dieEffect;
	public GameObject levelUpEffect;
	public GameObject damageText;
	public FadeEffectShowText_Effect levelUpText;

	[Header("Sound")]
	public AudioClip growl_sound;
	public AudioClip kill_sound;
	public AudioClip levelUp_sound;
	public AudioClip die_sound;

	public void PlayGrowlSoundEffect(){
		AudioSource.PlayClipAtPoint(growl_sound, transform.position);
		StaticValneRia_CameraEffect.GrowlShake();
	}

	public void PlayKillSoundEffect(){
		AudioSource.PlayClipAtPoint(kill_sound, transform.position);
		StaticValneRia_CameraEffect.KillEnemyShake();
	}

	public void StartBloodEffect(){
		bloodEffect.SetActive(true);
	}

	public void StopBloodEffect(){
		bloodEffect.SetActive(false);
	}

	/// <summary>
	/// Copies the hidden damage text under the same parent, so the template stays reusable.
	/// </summary>
	public void ShowDamageEffect(string text){
		GameObject tempText = Instantiate(damageText, damageText.transform.position, damageText.transform.rotation);
		tempText.transform.SetParent(damageText.transform.parent);
		tempText.transform.localScale = damageText.transform.localScale;
		tempText.GetComponent<Text>().text = "-" + text;
		tempText.SetActive(true);
		Destroy(tempText, 1.0f);
		StaticValneRia_CameraBloodEffect.ShowBloodEffect();
	}

	public void LevelUpWithTextEffect(){
		Destroy(Instantiate(levelUpEffect, transform.position, levelUpEffect.transform.rotation), 2);
		levelUpText.StartShowText("LEVEL UP " + StaticStatus_Player.NowPlayer.nowLevel);
		AudioSource.PlayClipAtPoint(levelUp_sound, transform.position);
	}

	public void DieEffect(){
		dieEffect.SetActive(true);
		AudioSource.PlayClipAtPoint(die_sound, transform.position);
	}

	public void StartHealEffect(){
		healEffect.SetActive(true);
	}

	public void StopHealEffect(){
		healEffect.SetActive(false);
	}
}
