/*
 * Routes the home scene's menu taps, all working on shared static state in StaticStatus_Player and
 * StaticStatus_Mission. Entering character select fills the SelectCharacter browse state from the
 * character in use and starts the camera move. Next and Previous step that index around a ring and
 * copy the matching preset's lock state and price into it; Choose commits the index to NowPlayer,
 * recomputes and saves. SelectMission copies one numbered Mission preset into NowMission and then
 * loads the scene named there, so NowMission must be complete before the load.
 */
using UnityEngine;

/// <summary>
/// Menu taps of the home scene: main menu and character select (with the camera move between
/// them), character browse and choose, the mini gem shop and the mission start.
/// </summary>
public class DinoHome_ButtonController : MonoBehaviour {

	/// <summary>
	/// Public fields, so they show in the Inspector under these headers; the methods call them
	/// directly, so they must be assigned before any tap.
	/// </summary>
	[Header("Controller")]
	public DinoHome_CameraMove cameraMove;
	public DinoHome_SelectCharacterController selectCharacterController;

	/// <summary>
	/// ShowMainMenu and ShowSelectChar set these two panels opposite each other, while miniShop_UI
	/// is only ever opened by this class, never closed.
	/// </summary>
	[Header("UI Object")]
	public GameObject mainMenu_UI;
	public GameObject selectChar_UI;
	public GameObject miniShop_UI;

	public void ShowMainMenu(){
		mainMenu_UI.SetActive(true);
		selectChar_UI.SetActive(false);
	}

	public void ShowSelectChar(){
		mainMenu_UI.SetActive(false);
		selectChar_UI.SetActive(true);
	}

	/// <summary>
	/// Opens the shop on top of the main menu without hiding it, unlike the panel swaps above.
	/// </summary>
	public void MainMenu_MiniShop(){
		miniShop_UI.SetActive(true);
	}

	/// <summary>
	/// The menus go while the camera moves; DinoHome_CameraMove shows the select menu on arrival.
	/// </summary>
	public void MainMenu_SelectCharacter(){
		// The browse state is seeded from the character in use, so the select screen opens on that
		// character rather than on the last one browsed.
		mainMenu_UI.SetActive(false);
		BrowseCharacter(StaticStatus_Player.NowPlayer.nowCharacterIndex);
		cameraMove.MoveToSelect();
	}

	public void SelectChar_Back(){
		selectChar_UI.SetActive(false);
		cameraMove.MoveToMainMenu();
	}

	public void SelectChar_Next(){
		// Wraps to the first index past the last one: with maxCharacterIndex 2 and index 1, (1 +
		// 1) % 2 gives 0.
		BrowseCharacter((StaticStatus_Player.SelectCharacter.nowCharacterIndex + 1) % StaticStatus_Player.SelectCharacter.maxCharacterIndex);
	}

	public void SelectChar_Previous(){
		// maxCharacterIndex is added before subtracting 1 because C# % keeps the sign of the left
		// operand, so (0 - 1) % 2 would give -1; with max 2 and index 0, (0 + 2 - 1) % 2 gives 1.
		BrowseCharacter((StaticStatus_Player.SelectCharacter.nowCharacterIndex + StaticStatus_Player.SelectCharacter.maxCharacterIndex - 1) % StaticStatus_Player.SelectCharacter.maxCharacterIndex);
	}

	/// <summary>
	/// Reached only through the select button, which shows for an unlocked character alone.
	/// </summary>
	public void SelectChar_Choose(){
		// Set first, since SaveData below reads nowCharacterIndex from NowPlayer and would
		// otherwise store the old choice.
		StaticStatus_Player.NowPlayer.nowCharacterIndex = StaticStatus_Player.SelectCharacter.nowCharacterIndex;
		Utility_ResultPlayerAbility.CalculateResultAbility();
		selectCharacterController.SetMainMenuCharacter();
		// Saved at once, so the choice survives a restart without any further action.
		Utility_SaveLoadGame.SaveData();
	}

	private void BrowseCharacter(int index){
		// Only the two presets are matched; for an index that matches neither, isUnlock and
		// priceGold keep the values of the previous browse.
		StaticStatus_Player.SelectCharacter.nowCharacterIndex = index;
		if(index == StaticStatus_Player.Character_1.characterIndex){
			StaticStatus_Player.SelectCharacter.isUnlock = StaticStatus_Player.Character_1.isUnlock;
			StaticStatus_Player.SelectCharacter.priceGold = StaticStatus_Player.Character_1.priceGold;
		}else if(index == StaticStatus_Player.Character_2.characterIndex){
			StaticStatus_Player.SelectCharacter.isUnlock = StaticStatus_Player.Character_2.isUnlock;
			StaticStatus_Player.SelectCharacter.priceGold = StaticStatus_Player.Character_2.priceGold;
		}
		// Called last, once the index, lock state and price are all in SelectCharacter.
		selectCharacterController.SetSelectCharacter();
	}

	/// <summary>
	/// Copies the chosen stage into NowMission (the level range is named minLevelEnemy/maxLevelEnemy
	/// there and minLevel/maxLevel here) and loads its scene.
	/// </summary>
	public void SelectMission(int mission){
		// Missions 1 to 12 each map to their own preset; any other number matches no branch, so
		// NowMission keeps what it held and the load below uses its previous sceneName.
		if(mission == 1){
			SetNowMission(StaticStatus_Mission.Mission_1.missionNumber, StaticStatus_Mission.Mission_1.minLevelEnemy, StaticStatus_Mission.Mission_1.maxLevelEnemy,
				StaticStatus_Mission.Mission_1.enemyName, StaticStatus_Mission.Mission_1.bossName, StaticStatus_Mission.Mission_1.maxEnemyNumber,
				StaticStatus_Mission.Mission_1.maxBossNumber, StaticStatus_Mission.Mission_1.isCleared, StaticStatus_Mission.Mission_1.sceneName);
		}else if(mission == 2){
			SetNowMission(StaticStatus_Mission.Mission_2.missionNumber, StaticStatus_Mission.Mission_2.minLevelEnemy, StaticStatus_Mission.Mission_2.maxLevelEnemy,
				StaticStatus_Mission.Mission_2.enemyName, StaticStatus_Mission.Mission_2.bossName, StaticStatus_Mission.Mission_2.maxEnemyNumber,
				StaticStatus_Mission.Mission_2.maxBossNumber, StaticStatus_Mission.Mission_2.isCleared, StaticStatus_Mission.Mission_2.sceneName);
		}else if(mission == 3){
			SetNowMission(StaticStatus_Mission.Mission_3.missionNumber, StaticStatus_Mission.Mission_3.minLevelEnemy, StaticStatus_Mission.Mission_3.maxLevelEnemy,
				StaticStatus_Mission.Mission_3.enemyName, StaticStatus_Mission.Mission_3.bossName, StaticStatus_Mission.Mission_3.maxEnemyNumber,
				StaticStatus_Mission.Mission_3.maxBossNumber, StaticStatus_Mission.Mission_3.isCleared, StaticStatus_Mission.Mission_3.sceneName);
		}else if(mission == 4){
			SetNowMission(StaticStatus_Mission.Mission_4.missionNumber, StaticStatus_Mission.Mission_4.minLevelEnemy, StaticStatus_Mission.Mission_4.maxLevelEnemy,
				StaticStatus_Mission.Mission_4.enemyName, StaticStatus_Mission.Mission_4.bossName, StaticStatus_Mission.Mission_4.maxEnemyNumber,
				StaticStatus_Mission.Mission_4.maxBossNumber, StaticStatus_Mission.Mission_4.isCleared, StaticStatus_Mission.Mission_4.sceneName);
		}else if(mission == 5){
			SetNowMission(StaticStatus_Mission.Mission_5.missionNumber, StaticStatus_Mission.Mission_5.minLevelEnemy, StaticStatus_Mission.Mission_5.maxLevelEnemy,
				StaticStatus_Mission.Mission_5.enemyName, StaticStatus_Mission.Mission_5.bossName, StaticStatus_Mission.Mission_5.maxEnemyNumber,
				StaticStatus_Mission.Mission_5.maxBossNumber, StaticStatus_Mission.Mission_5.isCleared, StaticStatus_Mission.Mission_5.sceneName);
		}else if(mission == 6){
			SetNowMission(StaticStatus_Mission.Mission_6.missionNumber, StaticStatus_Mission.Mission_6.minLevelEnemy, StaticStatus_Mission.Mission_6.maxLevelEnemy,
				StaticStatus_Mission.Mission_6.enemyName, StaticStatus_Mission.Mission_6.bossName, StaticStatus_Mission.Mission_6.maxEnemyNumber,
				StaticStatus_Mission.Mission_6.maxBossNumber, StaticStatus_Mission.Mission_6.isCleared, StaticStatus_Mission.Mission_6.sceneName);
		}else if(mission == 7){
			SetNowMission(StaticStatus_Mission.Mission_7.missionNumber, StaticStatus_Mission.Mission_7.minLevelEnemy, StaticStatus_Mission.Mission_7.maxLevelEnemy,
				StaticStatus_Mission.Mission_7.enemyName, StaticStatus_Mission.Mission_7.bossName, StaticStatus_Mission.Mission_7.maxEnemyNumber,
				StaticStatus_Mission.Mission_7.maxBossNumber, StaticStatus_Mission.Mission_7.isCleared, StaticStatus_Mission.Mission_7.sceneName);
		}else if(mission == 8){
			SetNowMission(StaticStatus_Mission.Mission_8.missionNumber, StaticStatus_Mission.Mission_8.minLevelEnemy, StaticStatus_Mission.Mission_8.maxLevelEnemy,
				StaticStatus_Mission.Mission_8.enemyName, StaticStatus_Mission.Mission_8.bossName, StaticStatus_Mission.Mission_8.maxEnemyNumber,
				StaticStatus_Mission.Mission_8.maxBossNumber, StaticStatus_Mission.Mission_8.isCleared, StaticStatus_Mission.Mission_8.sceneName);
		}else if(mission == 9){
			SetNowMission(StaticStatus_Mission.Mission_9.missionNumber, StaticStatus_Mission.Mission_9.minLevelEnemy, StaticStatus_Mission.Mission_9.maxLevelEnemy,
				StaticStatus_Mission.Mission_9.enemyName, StaticStatus_Mission.Mission_9.bossName, StaticStatus_Mission.Mission_9.maxEnemyNumber,
				StaticStatus_Mission.Mission_9.maxBossNumber, StaticStatus_Mission.Mission_9.isCleared, StaticStatus_Mission.Mission_9.sceneName);
		}else if(mission == 10){
			SetNowMission(StaticStatus_Mission.Mission_10.missionNumber, StaticStatus_Mission.Mission_10.minLevelEnemy, StaticStatus_Mission.Mission_10.maxLevelEnemy,
				StaticStatus_Mission.Mission_10.enemyName, StaticStatus_Mission.Mission_10.bossName, StaticStatus_Mission.Mission_10.maxEnemyNumber,
				StaticStatus_Mission.Mission_10.maxBossNumber, StaticStatus_Mission.Mission_10.isCleared, StaticStatus_Mission.Mission_10.sceneName);
		}else if(mission == 11){
			SetNowMission(StaticStatus_Mission.Mission_11.missionNumber, StaticStatus_Mission.Mission_11.minLevelEnemy, StaticStatus_Mission.Mission_11.maxLevelEnemy,
				StaticStatus_Mission.Mission_11.enemyName, StaticStatus_Mission.Mission_11.bossName, StaticStatus_Mission.Mission_11.maxEnemyNumber,
				StaticStatus_Mission.Mission_11.maxBossNumber, StaticStatus_Mission.Mission_11.isCleared, StaticStatus_Mission.Mission_11.sceneName);
		}else if(mission == 12){
			SetNowMission(StaticStatus_Mission.Mission_12.missionNumber, StaticStatus_Mission.Mission_12.minLevelEnemy, StaticStatus_Mission.Mission_12.maxLevelEnemy,
				StaticStatus_Mission.Mission_12.enemyName, StaticStatus_Mission.Mission_12.bossName, StaticStatus_Mission.Mission_12.maxEnemyNumber,
				StaticStatus_Mission.Mission_12.maxBossNumber, StaticStatus_Mission.Mission_12.isCleared, StaticStatus_Mission.Mission_12.sceneName);
		}
		// Loads by the name just copied; NowMission is static, so its values are still there in
		// the new scene.
		Application.LoadLevel(StaticStatus_Mission.NowMission.sceneName);
	}

	/// <summary>
	/// enemyName and bossName are arrays, so NowMission ends up holding the same arrays as the
	/// preset, not copies of them.
	/// </summary>
	private void SetNowMission(int missionNumber, int minLevelEnemy, int maxLevelEnemy, string[] enemyName, string[] bossName,
		int maxEnemyNumber, int maxBossNumber, bool isCleared, string sceneName){
		StaticStatus_Mission.NowMission.missionNumber = missionNumber;
		StaticStatus_Mission.NowMission.minLevel = minLevelEnemy;
		StaticStatus_Mission.NowMission.maxLevel = maxLevelEnemy;
		StaticStatus_Mission.NowMission.enemyName = enemyName;
		StaticStatus_Mission.NowMission.bossName = bossName;
		StaticStatus_Mission.NowMission.maxEnemyNumber = maxEnemyNumber;
		StaticStatus_Mission.NowMission.maxBossNumber = maxBossNumber;
		// The preset's flag comes along, so a stage that was cleared before starts with
		// NowMission.isCleared already true.
		StaticStatus_Mission.NowMission.isCleared = isCleared;
		StaticStatus_Mission.NowMission.sceneName = sceneName;
	}
}
