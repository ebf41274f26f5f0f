/*
 * Holds the game's global currency, audio and session state as static fields. It also defines a
 * serializable record of saved progress: currency, character, level, experience, unlocks, ability
 * levels and a cleared flag for each of the twelve missions.
 */
using UnityEngine;

public class StaticStatus_Game : MonoBehaviour {
	
	public static double nowGold;
	public static double nowGem;
	public static bool isMuteBG;
	public static bool isMuteSFX;
	public static bool isLoadData;
	public static int dieCount;

	//value GOLD
	public static double valueGoldLevelPlayer = 9;

	//value Gold&Gem
	public static double valueGoldReward = 9;
	public static double valueGemReward = 1;
}

/// <summary>
/// Marked Serializable so Unity's serializers, such as JsonUtility, can write and read its public
/// fields.
/// </summary>
[System.Serializable]
public class SaveStatus_DinoGame {

	//first status
	public double nowGold;
	public double nowGem;
	public int nowCharacterIndex;
	public int nowLevel;
	public double nowExp;
	public bool isUnlockCharacter_1;
	public bool isUnlockCharacter_2;
	
	//ability
	public int abilityHP_level;
	public int abilityAttack_level;
	public int abilityEnergy_level;
	
	//mission
	public bool isClearedMission_1;
	public bool isClearedMission_2;
	public bool isClearedMission_3;
	public bool isClearedMission_4;
	public bool isClearedMission_5;
	public bool isClearedMission_6;
	public bool isClearedMission_7;
	public bool isClearedMission_8;
	public bool isClearedMission_9;
	public bool isClearedMission_10;
	public bool isClearedMission_11;
	public bool isClearedMission_12;

}
