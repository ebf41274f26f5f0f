/*
 * Holds player progress and character data as static fields in nested classes, shared by all code
 * without an instance. NowPlayer is the active character, SelectCharacter is the menu's current
 * choice, Character_1 and Character_2 are fixed entries, and the three Ability classes share one
 * upgrade shape.
 */
using UnityEngine;

public class StaticStatus_Player : MonoBehaviour 
{
	#region Static Status - Player
	public class NowPlayer
	{		
		public static int nowCharacterIndex = 0;
		public static int nowLevel = 1;
		public static int maxLevel = 100;
		/// <summary>
		/// Falls between the starting level of 1 and maxLevel of 100.
		/// </summary>
		public static int canUseSkillLevel = 17;
		/// <summary>
		/// Starts at 0, as do the attack, energy and experience values below. Other code must fill
		/// them before use.
		/// </summary>
		public static double baseHP = 0;
		public static double baseAttack = 0;
		public static double baseEnergy = 0;
		public static double nowExp = 0;
		public static double maxExp = 0;
		public static string name = string.Empty;

		public static bool isUsingSkill = false, isRunning = false;
		public static bool isRecoveryHP = false;
	}		

	public class SelectCharacter
	{
		public static int nowCharacterIndex = 0;
		/// <summary>
		/// Equals the number of character entries, whose indices are 0 and 1.
		/// </summary>
		public static int maxCharacterIndex = 2;
		public static bool isUnlock = false;
		public static double priceGold = 0;
	}		

	public class Character_1
	{
		public static int characterIndex = 0;
		/// <summary>
		/// The first character starts unlocked and the second does not. Both carry a price of 0.
		/// </summary>
		public static bool isUnlock = true;
		public static string name = "LICH MAGE";
		public static double priceGold = 0;
	}

	public class Character_2
	{
		public static int characterIndex = 1;
		public static bool isUnlock = false;
		public static string name = "DEMON LORD";
		public static double priceGold = 0;
	}		

	public class Ability_HP
	{
		public static int level = 1;
		public static int maxLevel = 100;
		/// <summary>
		/// Identical in all three ability classes. Each starts at level 1 of 100 with zero values.
		/// </summary>
		public static int stepLevel = 1000;
		public static double nowAbility = 0;
		public static double nextAbility = 0;
		public static double costUpgrade = 0;
	}		

	public class Ability_Attack
	{
		public static int level = 1;
		public static int maxLevel = 100;
		public static int stepLevel = 1000;
		public static double nowAbility = 0;
		public static double nextAbility = 0;
		public static double costUpgrade = 0;
	}		

	public class Ability_Energy
	{
		public static int level = 1;
		public static int maxLevel = 100;
		public static int stepLevel = 1000;
		public static double nowAbility = 0;
		public static double nextAbility = 0;
		public static double costUpgrade = 0;
	}
	#endregion
}
