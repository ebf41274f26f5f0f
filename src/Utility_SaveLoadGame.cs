/*
 * Stores progress as XML in one file and rebuilds the static game state from it. SaveData collects
 * the stored fields (gold, gems, character index, level, EXP, unlocks, ability levels and the
 * twelve mission flags) into a SaveStatus_DinoGame and serializes it with XmlSerializer. LoadData
 * starts from first-play defaults, replaces them with the file when one exists, and writes the
 * fields back into the statics. It then recomputes everything that is not stored, and sets
 * isLoadData last.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Saves the player's progress as XML under Application.persistentDataPath and loads it back; with
/// no save yet the load gives first-play defaults.
/// </summary>
public class Utility_SaveLoadGame : MonoBehaviour {

	/// <summary>
	/// Save and load both build the path here, so they always use the same file.
	/// </summary>
	private static string SavePath(){
		return Path.Combine(Application.persistentDataPath, "SaveStatus_DinoGame.xml");
	}

	public static void SaveData(){
		SaveStatus_DinoGame data = new SaveStatus_DinoGame();
		data.nowGold = StaticStatus_Game.nowGold;
		data.nowGem = StaticStatus_Game.nowGem;
		data.nowCharacterIndex = StaticStatus_Player.NowPlayer.nowCharacterIndex;
		data.nowLevel = StaticStatus_Player.NowPlayer.nowLevel;
		data.nowExp = StaticStatus_Player.NowPlayer.nowExp;
		data.isUnlockCharacter_1 = StaticStatus_Player.Character_1.isUnlock;
		data.isUnlockCharacter_2 = StaticStatus_Player.Character_2.isUnlock;
		data.abilityHP_level = StaticStatus_Player.Ability_HP.level;
		data.abilityAttack_level = StaticStatus_Player.Ability_Attack.level;
		data.abilityEnergy_level = StaticStatus_Player.Ability_Energy.level;
		data.isClearedMission_1 = StaticStatus_Mission.Mission_1.isCleared;
		data.isClearedMission_2 = StaticStatus_Mission.Mission_2.isCleared;
		data.isClearedMission_3 = StaticStatus_Mission.Mission_3.isCleared;
		data.isClearedMission_4 = StaticStatus_Mission.Mission_4.isCleared;
		data.isClearedMission_5 = StaticStatus_Mission.Mission_5.isCleared;
		data.isClearedMission_6 = StaticStatus_Mission.Mission_6.isCleared;
		data.isClearedMission_7 = StaticStatus_Mission.Mission_7.isCleared;
		data.isClearedMission_8 = StaticStatus_Mission.Mission_8.isCleared;
		data.isClearedMission_9 = StaticStatus_Mission.Mission_9.isCleared;
		data.isClearedMission_10 = StaticStatus_Mission.Mission_10.isCleared;
		data.isClearedMission_11 = StaticStatus_Mission.Mission_11.isCleared;
		data.isClearedMission_12 = StaticStatus_Mission.Mission_12.isCleared;

		// File.Create replaces any earlier save; the using block closes the stream even if
		// serialization throws.
		using(FileStream stream = File.Create(SavePath())){
			new XmlSerializer(typeof(SaveStatus_DinoGame)).Serialize(stream, data);
		}
	}

	/// <summary>
	/// Reads the save (or first-play defaults), then works out what follows from it: base stats,
	/// maxExp, each ability's values and cost, and the first mission not cleared.
	/// </summary>
	public static void LoadData(){
		// Defaults are filled in first, so with no file the same assignments below still run on
		// complete data.
		SaveStatus_DinoGame data = FirstPlayData();
		// If the file exists but cannot be read as XML, Deserialize throws before any static is
		// written, and isLoadData stays false.
		if(File.Exists(SavePath())){
			using(FileStream stream = File.OpenRead(SavePath())){
				data = (SaveStatus_DinoGame)new XmlSerializer(typeof(SaveStatus_DinoGame)).Deserialize(stream);
			}
		}

		StaticStatus_Game.nowGold = data.nowGold;
		StaticStatus_Game.nowGem = data.nowGem;
		StaticStatus_Player.NowPlayer.nowCharacterIndex = data.nowCharacterIndex;
		StaticStatus_Player.NowPlayer.nowLevel = data.nowLevel;
		StaticStatus_Player.NowPlayer.nowExp = data.nowExp;
		StaticStatus_Player.Character_1.isUnlock = data.isUnlockCharacter_1;
		StaticStatus_Player.Character_2.isUnlock = data.isUnlockCharacter_2;
		StaticStatus_Player.Ability_HP.level = data.abilityHP_level;
		StaticStatus_Player.Ability_Attack.level = data.abilityAttack_level;
		StaticStatus_Player.Ability_Energy.level = data.abilityEnergy_level;
		StaticStatus_Mission.Mission_1.isCleared = data.isClearedMission_1;
		StaticStatus_Mission.Mission_2.isCleared = data.isClearedMission_2;
		StaticStatus_Mission.Mission_3.isCleared = data.isClearedMission_3;
		StaticStatus_Mission.Mission_4.isCleared = data.isClearedMission_4;
		StaticStatus_Mission.Mission_5.isCleared = data.isClearedMission_5;
		StaticStatus_Mission.Mission_6.isCleared = data.isClearedMission_6;
		StaticStatus_Mission.Mission_7.isCleared = data.isClearedMission_7;
		StaticStatus_Mission.Mission_8.isCleared = data.isClearedMission_8;
		StaticStatus_Mission.Mission_9.isCleared = data.isClearedMission_9;
		StaticStatus_Mission.Mission_10.isCleared = data.isClearedMission_10;
		StaticStatus_Mission.Mission_11.isCleared = data.isClearedMission_11;
		StaticStatus_Mission.Mission_12.isCleared = data.isClearedMission_12;

		// Runs after nowLevel and the ability levels are restored, because CalculateStatus derives
		// base stats, maxExp and costs from them.
		Utility_Player.CalculateStatus();

		bool[] cleared = {data.isClearedMission_1, data.isClearedMission_2, data.isClearedMission_3, data.isClearedMission_4,
			data.isClearedMission_5, data.isClearedMission_6, data.isClearedMission_7, data.isClearedMission_8,
			data.isClearedMission_9, data.isClearedMission_10, data.isClearedMission_11, data.isClearedMission_12};
		int firstNotCleared = 1;
		// The bound is tested first, so cleared[12] is never read: with missions 1 and 2 cleared
		// the loop stops at 3, and with all twelve cleared it gives 13.
		while(firstNotCleared <= cleared.Length && cleared[firstNotCleared - 1]){
			firstNotCleared++;
		}
		StaticStatus_Mission.NowMission.nowUnlockMission = firstNotCleared;

		// Set last, so Awake and LoadDataForTesting, which both test this flag, only skip loading
		// after a load that has finished.
		StaticStatus_Game.isLoadData = true;
	}

	/// <summary>
	/// Fields left unset keep their type defaults; every mission flag starts false, so
	/// nowUnlockMission comes out as 1.
	/// </summary>
	private static SaveStatus_DinoGame FirstPlayData(){
		SaveStatus_DinoGame data = new SaveStatus_DinoGame();
		data.nowGold = 1000;
		data.nowGem = 2000;
		data.nowLevel = 1;
		data.isUnlockCharacter_1 = true;
		data.abilityHP_level = 1;
		data.abilityAttack_level = 1;
		data.abilityEnergy_level = 1;
		return data;
	}
}
