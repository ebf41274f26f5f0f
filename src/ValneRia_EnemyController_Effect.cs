using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Effects of an enemy or a boss: death, the reward that floats up, damage texts and hit effects.
/// dieEffect and rewardEffect are the object's first two children, detached when it dies.
/// </summary>
public class ValneRia_EnemyController_Effect : MonoBehaviour {

	[Header("Effect")]
	public GameObject dieEffect;
	public GameObject rewardEffect;
	public Text reward_text;
	public Text rewardExp_text;
	public GameObject damageText;
	public GameObject normalDamage_effect;
	public GameObject skillDamage_effect;

	[Header("Sound")]
	public AudioClip die_sound;
	public AudioClip normalDamage_sound;
	public AudioClip skillDamage_sound;

	public void DieEffect(){
		dieEffect.SetActive(true);
		AudioSource.PlayClipAtPoint(die_sound, transform.position);
	}

	/// <summary>
	/// kind is "Gold" or "Gem"; amount and exp come already shortened to a unit.
	/// </summary>
	public void ShowRewardEffect(string kind, string amount, string exp){
		reward_text.text = "+" + amount + " " + kind;
		rewardExp_text.text = "+" + exp + " EXP";
		rewardEffect.SetActive(true);
	}

	public void ShowDamageTextEffect(string text){
		GameObject tempText = Instantiate(damageText, damageText.transform.position, damageText.transform.rotation);
		tempText.transform.SetParent(damageText.transform.parent);
		tempText.transform.localScale = damageText.transform.localScale;
		tempText.GetComponent<Text>().text = "-" + text;
		tempText.SetActive(true);
		Destroy(tempText, 1.0f);
	}

	public void NormalDamageEffect(){
		Destroy(Instantiate(normalDamage_effect, transform.position, normalDamage_effect.transform.rotation), 1);
		AudioSource.PlayClipAtPoint(normalDamage_sound, transform.position);
	}

	public void SkillDamageEffect(){
		Destroy(Instantiate(skillDamage_effect, transform.position, skillDamage_effect.transform.rotation), 1);
		AudioSource.PlayClipAtPoint(skillDamage_sound, transform.position);
	}
}
