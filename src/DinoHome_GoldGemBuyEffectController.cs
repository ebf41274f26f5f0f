/*
 * Plays on-screen feedback for gold and gem changes: it refreshes the animated totals, spawns a
 * floating reward text and a short effect, and plays a sound. Start registers the instance in a
 * static holder so code without a scene reference can trigger the restore text. Until Start runs,
 * the holder is null and its call does nothing. Gold amounts go through ChangeNumberToUnit; gem
 * amounts are shown as plain integers.
 */
using UnityEngine;
using TextFx;

public class DinoHome_GoldGemBuyEffectController : MonoBehaviour {

	[Header("Spawn Mark")]
	public GameObject Gold_Mark;
	public GameObject Gem_Mark;
	public GameObject MiniGem_Mark;

	[Header("Spawn Text")]
	public GameObject GoldText;
	public GameObject GemText;
	public GameObject MiniGemText;

	[Header("TextFxUGUI")]
	public TextFxUGUI showGold_text;
	public TextFxUGUI showGem_text;
	public TextFxUGUI showMiniGem_text;

	[Header("Spawn Effect")]
	public GameObject Gold_effect;
	public GameObject Gem_effect;

	[Header("GameObject Effect")]
	public FadeEffectShowText_Effect FadeEffectShowText_Effect;
	public FadeEffectShowText_Effect FadeEffectRestore_Effect;

	// Sound
	[Tooltip("Sound")]
	public AudioClip gold_sound;
	public AudioClip gem_sound;
	public AudioClip fade_sound;

	void Start()
	{
		// An instance that starts later overwrites an earlier one, so the holder points at the
		// most recent.
		StaticDinoHome_GoldGemBuyEffectController.goldGemBuyEffectController = this;
	}

	/// <summary>
	/// Reads totals and the reward from StaticStatus_Game, so the caller must update them first.
	/// </summary>
	public void SpawnGoldEffect() {
		
		// Set Text
		showGold_text.text = ChangeNumberToUnit.ChangeToUnit(StaticStatus_Game.nowGold);
		showGold_text.AnimationManager.PlayAnimation(0);

		// SpawnText
		GameObject text = Instantiate(GoldText,GoldText.transform.position,GoldText.transform.rotation);
		text.transform.SetParent (GoldText.transform.parent);
		text.transform.localScale = GoldText.transform.localScale;
		text.transform.localPosition = GoldText.transform.localPosition;
		// The clone copies the template's active state, so it is activated explicitly.
		text.SetActive(true);
		// SendMessage needs a SetStartMove receiver on the clone, or Unity logs an error.
		text.SendMessage("SetStartMove",ChangeNumberToUnit.ChangeToUnit(StaticStatus_Game.valueGoldReward));
		
		// Set Effect
		Destroy(Instantiate(Gold_effect,Gold_Mark.transform.position,Gold_effect.transform.rotation),0.5f);


		// Play Sound
		AudioSource.PlayClipAtPoint(gold_sound,transform.position);

	}

	public void SpawnGemEffect() {

		// Set Text
		showGem_text.text = StaticStatus_Game.nowGem+"";
		showGem_text.AnimationManager.PlayAnimation(0);

		// SpawnText
		GameObject text = Instantiate(GemText,GemText.transform.position,GemText.transform.rotation);
		text.transform.SetParent (GemText.transform.parent);
		text.transform.localScale = GemText.transform.localScale;
		text.transform.localPosition = GemText.transform.localPosition;
		text.SetActive(true);
		text.SendMessage("SetStartMove",StaticStatus_Game.valueGemReward+"");

		// Set Effect
		Destroy(Instantiate(Gem_effect,Gem_Mark.transform.position,Gem_effect.transform.rotation),0.5f);


		// Play Sound
		AudioSource.PlayClipAtPoint(gem_sound,transform.position);
	}

	/// <summary>
	/// Like SpawnGemEffect, but uses the mini gem display and mark with the same reward value and
	/// effect prefab.
	/// </summary>
	public void SpawnMiniGemEffect() {
		
		// Set Text
		showMiniGem_text.text = StaticStatus_Game.nowGem+"";
		showMiniGem_text.AnimationManager.PlayAnimation(0);

		// SpawnText
		GameObject text = Instantiate(MiniGemText,MiniGemText.transform.position,MiniGemText.transform.rotation);
		text.transform.SetParent (MiniGemText.transform.parent);
		text.transform.localScale = MiniGemText.transform.localScale;
		text.transform.localPosition = MiniGemText.transform.localPosition;
		text.SetActive(true);
		text.SendMessage("SetStartMove",StaticStatus_Game.valueGemReward+"");
		
		// Set Effect
		Destroy(Instantiate(Gem_effect,MiniGem_Mark.transform.position,Gem_effect.transform.rotation),0.5f);


		// Play Sound
		AudioSource.PlayClipAtPoint(gem_sound,transform.position);
	}

	/// <summary>
	/// Refreshes only the total, with no floating text, effect or sound.
	/// </summary>
	public void UseGoldEffect() {
		
		// Set Text
		showGold_text.text = ChangeNumberToUnit.ChangeToUnit(StaticStatus_Game.nowGold);
		showGold_text.AnimationManager.PlayAnimation(0);
	}

	public void UseGemEffect() {
		
		// Set Text
		showGem_text.text = StaticStatus_Game.nowGem+"";
		showGem_text.AnimationManager.PlayAnimation(0);
	}

	public void UseMiniGemEffect() {
		
		// Set Text
		showMiniGem_text.text = StaticStatus_Game.nowGem+"";
		showMiniGem_text.AnimationManager.PlayAnimation(0);
	}

	/// <summary>
	/// Only this message plays a sound; the restore text shows silently.
	/// </summary>
	public void SpawnBuyEffect(string word) {
		FadeEffectShowText_Effect.StartShowText(word);

		// Play Sound
		AudioSource.PlayClipAtPoint(fade_sound,transform.position);
	}

	public void SpawnRestoreEffect(string word) {
		FadeEffectRestore_Effect.StartShowText(word);
	}

}

/// <summary>
/// The null check lets callers run safely in scenes without the controller.
/// </summary>
public static class StaticDinoHome_GoldGemBuyEffectController {

	public static DinoHome_GoldGemBuyEffectController goldGemBuyEffectController;

	public static void SpawnRestoreEffect(string word) {
		if(goldGemBuyEffectController != null)
		{
			goldGemBuyEffectController.SpawnRestoreEffect(word);
		}
	}

}
