/*
 * Holds mission settings as static fields in nested classes, so any script can read or change them
 * without an instance of this component. NowMission holds the live state of the mission being
 * played: spawn limits and counters, the boss name, the scene name and end-of-game flags.
 * Mission_1 to Mission_12 are fixed presets with one shared shape: a number, an enemy level range,
 * follower and boss names, spawn caps, a cleared flag and a scene name. Presets repeat in groups
 * of three: two missions with ten followers, then one with only the boss.
 */
using UnityEngine;

public class StaticStatus_Mission : MonoBehaviour 
{
	#region Static Status - Mission
	/// <summary>
	/// All fields are static, so every reader shares one copy. Its level fields are named minLevel
	/// and maxLevel, while the presets use minLevelEnemy and maxLevelEnemy.
	/// </summary>
	public class NowMission
	{
		//Mission
		public static int missionNumber = 1;
		public static int minLevel = 1;
		public static int maxLevel = 10;

		//Mission Enemy Followers
		public static string[] enemyName = {"GHOST", "GHOST", "GHOST", "GHOST"};
		public static int maxEnemyNumber = 10;
		/// <summary>
		/// Starts at 0 against a cap of 10 in maxEnemyNumber. Nothing in this class resets it
		/// between missions.
		/// </summary>
		public static int nowEnemyNumber = 0;
		/// <summary>
		/// Stored as a whole number. Its unit is not stated here.
		/// </summary>
		public static int timeToSpawnEnemy = 5;

		//Mission Enemy Boss
		public static string[] bossName = {"GHOST_Boss"};
		public static int maxBossNumber = 1;
		/// <summary>
		/// Boss counter starting at 0 against a cap of 1 in maxBossNumber.
		/// </summary>
		public static int nowBossNumber = 0;
		public static int timeToSpawnBoss = 5;

		//Mission Reward
		public static bool isCleared = false;

		/// <summary>
		/// Starts at 0. It is a plain int, unlike the per-mission isCleared flags.
		/// </summary>
		public static int nowUnlockMission = 0;
		/// <summary>
		/// Has no initializer, so it is null until some code assigns it.
		/// </summary>
		public static string sceneName;
        /// <summary>
        /// Has no initializer, so it defaults to false, as does isWaitStageClear below.
        /// </summary>
        public static bool isGameEnd;
        public static bool isWaitStageClear;
	}

	/// <summary>
	/// The first follower name is listed twice, so it fills two of the four entries.
	/// </summary>
	public class Mission_1
	{
		//Mission
		public static int missionNumber = 1;
		/// <summary>
		/// Follower missions take level bands of ten, such as 1–10, 11–20 and 21–30. Each boss-only
		/// mission pins both bounds to the top of the band before it: 20, 40, 60 or 80.
		/// </summary>
		public static int minLevelEnemy = 1;
		public static int maxLevelEnemy = 10;
		//Mission Enemy Followers
		public static string[] enemyName = {"SKELETON", "SKELETON", "GHOST", "ONEEYEDBAT"};
		public static string[] bossName = {"SKELETON_Boss"};
		public static int maxEnemyNumber = 10;
		public static int maxBossNumber = 1;

		//Mission Reward
		public static bool isCleared = false;
		/// <summary>
		/// Scenes rotate by mission number. Missions 1, 4, 7 and 10 use _Play_1, missions 2, 5, 8
		/// and 11 use _Play_2, and missions 3, 6, 9 and 12 use _Play_3.
		/// </summary>
		public static string sceneName = "DinoSimulator_Play_1";
    }

    public class Mission_2
	{
		//Mission
		public static int missionNumber = 2;
		public static int minLevelEnemy = 11;
		public static int maxLevelEnemy = 20;
		//Mission Enemy Followers
		public static string[] enemyName = {"SPIDERVENOM", "SPIDERVENOM", "ONEEYEDWIZARD", "GHOST"};
		public static string[] bossName = {"SPIDERVENOM_Boss"};
		public static int maxEnemyNumber = 10;
		public static int maxBossNumber = 1;

		//Mission Reward
		public static bool isCleared = false;
		public static string sceneName = "DinoSimulator_Play_2";
	}	

	/// <summary>
	/// Boss-only preset. enemyName still holds one GHOST entry, so the array is not empty even
	/// though no followers are allowed.
	/// </summary>
	public class Mission_3
	{
		//Mission
		public static int missionNumber = 3;
		/// <summary>
		/// Both bounds are 20, which is also Mission_2's upper bound.
		/// </summary>
		public static int minLevelEnemy = 20;
		public static int maxLevelEnemy = 20;
		//Mission Enemy Followers
		public static string[] enemyName = {"GHOST"};
		public static string[] bossName = {"WRAITHSPEARMAN_Boss"};
		/// <summary>
		/// A cap of zero allows no followers, leaving only the single boss.
		/// </summary>
		public static int maxEnemyNumber = 0;
		public static int maxBossNumber = 1;

		//Mission Reward
		public static bool isCleared = false;
		public static string sceneName = "DinoSimulator_Play_3";
	}	

    public class Mission_4
	{
		//Mission
		public static int missionNumber = 4;
		public static int minLevelEnemy = 21;
		public static int maxLevelEnemy = 30;
		//Mission Enemy Followers
		public static string[] enemyName = {"DARKTREANT", "DARKTREANT", "SKELETON", "SPIDERVENOM"};
		public static string[] bossName = {"DARKTREANT_Boss"};
		public static int maxEnemyNumber = 10;
		public static int maxBossNumber = 1;

		//Mission Reward
		public static bool isCleared = false;
		/// <summary>
		/// Same scene as Mission_1. The two missions differ only in the values above.
		/// </summary>
		public static string sceneName = "DinoSimulator_Play_1";
	}

	public class Mission_5
	{
		//Mission
		public static int missionNumber = 5;
		public static int minLevelEnemy = 31;
		public static int maxLevelEnemy = 40;
		//Mission Enemy Followers
		public static string[] enemyName = {"DEMONWOLF", "DEMONWOLF", "KINGCOBRA", "ONEEYEDBAT"};
		public static string[] bossName = {"DEMONWOLF_Boss"};
		public static int maxEnemyNumber = 10;
		public static int maxBossNumber = 1;

		//Mission Reward
		public static bool isCleared = false;
		public static string sceneName = "DinoSimulator_Play_2";
	}

    public class Mission_6
	{
		//Mission
		public static int missionNumber = 6;
		/// <summary>
		/// Both bounds are 40, matching Mission_5's top.
		/// </summary>
		public static int minLevelEnemy = 40;
		public static int maxLevelEnemy = 40;
		//Mission Enemy Followers
		public static string[] enemyName = {"GHOST"};
		public static string[] bossName = {"WRAITHSWORDSMAN_Boss"};
		/// <summary>
		/// No followers; only the boss counts for this mission.
		/// </summary>
		public static int maxEnemyNumber = 0;
		public static int maxBossNumber = 1;

		//Mission Reward
		public static bool isCleared = false;
		public static string sceneName = "DinoSimulator_Play_3";
	}

    public class Mission_7
	{
		//Mission
		public static int missionNumber = 7;
		public static int minLevelEnemy = 41;
		public static int maxLevelEnemy = 50;
		//Mission Enemy Followers
		public static string[] enemyName = {"SCARECROW", "SCARECROW", "DARKTREANT", "SPIDERVENOM"};
		public static string[] bossName = {"SCARECROW_Boss"};
		public static int maxEnemyNumber = 10;
		public static int maxBossNumber = 1;

		//Mission Reward
		public static bool isCleared = false;
		public static string sceneName = "DinoSimulator_Play_1";
	}

    public class Mission_8
	{
		//Mission
		public static int missionNumber = 8;
		public static int minLevelEnemy = 51;
		public static int maxLevelEnemy = 60;
		//Mission Enemy Followers
		public static string[] enemyName = {"KINGCOBRA", "KINGCOBRA", "DEMONWOLF", "ONEEYEDWIZARD"};
		public static string[] bossName = {"KINGCOBRA_Boss"};
		public static int maxEnemyNumber = 10;
		public static int maxBossNumber = 1;

		//Mission Reward
		public static bool isCleared = false;
		public static string sceneName = "DinoSimulator_Play_2";
	}

    public class Mission_9
	{
		//Mission
		public static int missionNumber = 9;
		/// <summary>
		/// Both bounds are 60, matching Mission_8's top.
		/// </summary>
		public static int minLevelEnemy = 60;
		public static int maxLevelEnemy = 60;
		//Mission Enemy Followers
		public static string[] enemyName = {"GHOST"};
		public static string[] bossName = {"WRAITHMAGE_Boss"};
		public static int maxEnemyNumber = 0;
		public static int maxBossNumber = 1;

		//Mission Reward
		public static bool isCleared = false;
		public static string sceneName = "DinoSimulator_Play_3";
	}

    public class Mission_10
	{
		//Mission
		public static int missionNumber = 10;
		public static int minLevelEnemy = 61;
		public static int maxLevelEnemy = 70;
		//Mission Enemy Followers
		public static string[] enemyName = {"WERERATSOLDIER", "WERERATSOLDIER", "SPIDERVENOM", "KINGCOBRA"};
		public static string[] bossName = {"WERERATSOLDIER_Boss"};
		public static int maxEnemyNumber = 10;
		public static int maxBossNumber = 1;

		//Mission Reward
		public static bool isCleared = false;
		public static string sceneName = "DinoSimulator_Play_1";
	}

    public class Mission_11
	{
		//Mission
		public static int missionNumber = 11;
		public static int minLevelEnemy = 71;
		public static int maxLevelEnemy = 80;
		//Mission Enemy Followers
		public static string[] enemyName = {"ORCSLINGER", "ORCSLINGER", "WERERATSOLDIER", "DEMONWOLF"};
		public static string[] bossName = {"ORCSLINGER_Boss"};
		public static int maxEnemyNumber = 10;
		public static int maxBossNumber = 1;

		//Mission Reward
		public static bool isCleared = false;
		public static string sceneName = "DinoSimulator_Play_2";
	}

    public class Mission_12
	{
		//Mission
		public static int missionNumber = 12;
		/// <summary>
		/// Both bounds are 80, the highest enemy level in these presets and below the player cap of
		/// 100.
		/// </summary>
		public static int minLevelEnemy = 80;
		public static int maxLevelEnemy = 80;
		//Mission Enemy Followers
		public static string[] enemyName = {"GHOST"};
		public static string[] bossName = {"LICH_Boss"};
		/// <summary>
		/// No followers, as in the other boss-only presets.
		/// </summary>
		public static int maxEnemyNumber = 0;
		public static int maxBossNumber = 1;

		//Mission Reward
		public static bool isCleared = false;
		public static string sceneName = "DinoSimulator_Play_3";
	}		
	#endregion
}
