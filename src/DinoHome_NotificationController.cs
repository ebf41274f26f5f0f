/*
 * Shows or hides the upgrade-ability badge depending on whether the HP, attack or energy ability
 * can be upgraded now. The badge only changes when CheckNotification runs.
 */
using UnityEngine;

public class DinoHome_NotificationController : MonoBehaviour {

	[Header("UI Object")]
	public GameObject Notification_UpgradeAbility;

	// Normal
	[Tooltip("Normal Variable")]
	bool isCanUpgradeAbility;

	public void CheckNotification() {
		CheckUpgradeAbility();
		SetNotification();
 	}

	/// <summary>
	/// An ability qualifies when it is below its max level and the player's current level, and its
	/// cost is affordable with current gold. The first match ends the chain. For example, with HP
	/// at level 3 and the player at level 3, HP is skipped even with enough gold.
	/// </summary>
	void CheckUpgradeAbility() {
		isCanUpgradeAbility = false;
		if(StaticStatus_Player.Ability_HP.level < StaticStatus_Player.Ability_HP.maxLevel
			&& StaticStatus_Player.Ability_HP.level < StaticStatus_Player.NowPlayer.nowLevel
			&& StaticStatus_Game.nowGold >= StaticStatus_Player.Ability_HP.costUpgrade)
		{
			isCanUpgradeAbility = true;
		} else if (StaticStatus_Player.Ability_Attack.level < StaticStatus_Player.Ability_Attack.maxLevel
			&& StaticStatus_Player.Ability_Attack.level < StaticStatus_Player.NowPlayer.nowLevel
			&& StaticStatus_Game.nowGold >= StaticStatus_Player.Ability_Attack.costUpgrade)
		{
			isCanUpgradeAbility = true;
		} else if (StaticStatus_Player.Ability_Energy.level < StaticStatus_Player.Ability_Energy.maxLevel
			&& StaticStatus_Player.Ability_Energy.level < StaticStatus_Player.NowPlayer.nowLevel
			&& StaticStatus_Game.nowGold >= StaticStatus_Player.Ability_Energy.costUpgrade)
		{
			isCanUpgradeAbility = true;
		}
	}

	void SetNotification() {
		if(isCanUpgradeAbility)
		{
			Notification_UpgradeAbility.SetActive(true);
		} else {
			Notification_UpgradeAbility.SetActive(false);
		}
	}
}
