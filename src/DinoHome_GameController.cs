using UnityEngine;
using System;

/// <summary>
/// The home scene's bookkeeping: loads the progress, pays for level-ups, ability upgrades and gold
/// packs, then refreshes the rows, counters and badge and saves.
/// </summary>
public class DinoHome_GameController : MonoBehaviour {

	[Header("Controller")]
	public DinoHome_GoldGemBuyEffectController goldGemBuyEffectController;
	public DinoHome_NotificationController notificationController;

	[Header("UI Object")]
	// Rows whose labels read the values on OnEnable; they are re-enabled after each change.
	public GameObject[] refreshLabels;

	/// <summary>
	/// Loads in Awake, so every Start in the scene (the main-menu character among them) reads the
	/// loaded progress.
	/// </summary>
	void Awake(){
		if(!StaticStatus_Game.isLoadData){
			Utility_SaveLoadGame.LoadData();
		}
		if(PlayerPrefs.GetString("firstTimePlay") == string.Empty){
			PlayerPrefs.SetString("firstTimePlay", DateTime.Now.ToString());
		}
		Utility_ResultPlayerAbility.CalculateResultAbility();
	}

	void Start(){
		goldGemBuyEffectController.UseGoldEffect();
		goldGemBuyEffectController.UseGemEffect();
		notificationController.CheckNotification();
	}

	public void AbilityButton_Upgrade(string name){
		UpgradeAbility(name);
	}

	public void AbilityButton_Evolve(string name){
		UpgradeAbility(name);
	}

	public void AbilityButton_Ultimate(string name){
		UpgradeAbility(name);
	}

	public void ExpButton_Upgrade(){
		UpgradeLevel();
	}

	public void ExpButton_Ultimate(){
		UpgradeLevel();
	}

	public void BuyGoldPack(string pack){
		Utility_BuyItem.BuyGoldPack(pack);
		goldGemBuyEffectController.SpawnGoldEffect();
		ShowChange();
	}

	private void UpgradeAbility(string name){
		if(name == "HP"){
			StaticStatus_Game.nowGold -= StaticStatus_Player.Ability_HP.costUpgrade;
			StaticStatus_Player.Ability_HP.level++;
		}else if(name == "Attack"){
			StaticStatus_Game.nowGold -= StaticStatus_Player.Ability_Attack.costUpgrade;
			StaticStatus_Player.Ability_Attack.level++;
		}else if(name == "Energy"){
			StaticStatus_Game.nowGold -= StaticStatus_Player.Ability_Energy.costUpgrade;
			StaticStatus_Player.Ability_Energy.level++;
		}
		ShowChange();
	}

	private void UpgradeLevel(){
		// The price is read before the level changes: it is the price of this level's block.
		StaticStatus_Game.nowGem -= Utility_Player.CalculateGemRequired();
		StaticStatus_Player.NowPlayer.nowLevel++;
		// A bought level starts empty, as the EXP bar's effect shows.
		StaticStatus_Player.NowPlayer.nowExp = 0;
		ShowChange();
	}

	private void ShowChange(){
		Utility_Player.CalculateStatus();
		Utility_ResultPlayerAbility.CalculateResultAbility();
		foreach(GameObject label in refreshLabels){
			label.SetActive(false);
			label.SetActive(true);
		}
		goldGemBuyEffectController.UseGoldEffect();
		goldGemBuyEffectController.UseGemEffect();
		notificationController.CheckNotification();
		Utility_SaveLoadGame.SaveData();
	}
}
