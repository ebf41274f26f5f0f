using UnityEngine;

public class Utility_Player : MonoBehaviour {

	public static bool isLevelUp;

	/// <summary>
	/// As many levels as the EXP pays for, up to maxLevel: the EXP past maxExp is carried into the
	/// new level.
	/// </summary>
	public static void CheckExpLevelUp(){
		isLevelUp = false;
		while(StaticStatus_Player.NowPlayer.nowExp >= StaticStatus_Player.NowPlayer.maxExp
			&& StaticStatus_Player.NowPlayer.nowLevel < StaticStatus_Player.NowPlayer.maxLevel){
			StaticStatus_Player.NowPlayer.nowExp -= StaticStatus_Player.NowPlayer.maxExp;
			StaticStatus_Player.NowPlayer.nowLevel++;
			CalculateStatus();
			isLevelUp = true;
		}
	}

	/// <summary>
	/// Base stats and maxExp from the player's level, and each ability's value, next value and cost
	/// from its own level.
	/// </summary>
	public static void CalculateStatus(){
		int level = StaticStatus_Player.NowPlayer.nowLevel;
		StaticStatus_Player.NowPlayer.baseHP = DinoEquationFormula.DF_Player.HP(level);
		StaticStatus_Player.NowPlayer.baseAttack = DinoEquationFormula.DF_Player.Attack(level);
		StaticStatus_Player.NowPlayer.baseEnergy = DinoEquationFormula.DF_Player.Energy(level);
		StaticStatus_Player.NowPlayer.maxExp = DinoEquationFormula.DF_Player.EXP(level);

		int hp = StaticStatus_Player.Ability_HP.level;
		StaticStatus_Player.Ability_HP.nowAbility = DinoEquationFormula.DF_Ability.HP(hp);
		StaticStatus_Player.Ability_HP.nextAbility = DinoEquationFormula.DF_Ability.HP(hp + 1);
		StaticStatus_Player.Ability_HP.costUpgrade = DinoEquationFormula.DF_Ability.Cost(hp);

		int attack = StaticStatus_Player.Ability_Attack.level;
		StaticStatus_Player.Ability_Attack.nowAbility = DinoEquationFormula.DF_Ability.Attack(attack);
		StaticStatus_Player.Ability_Attack.nextAbility = DinoEquationFormula.DF_Ability.Attack(attack + 1);
		StaticStatus_Player.Ability_Attack.costUpgrade = DinoEquationFormula.DF_Ability.Cost(attack);

		int energy = StaticStatus_Player.Ability_Energy.level;
		StaticStatus_Player.Ability_Energy.nowAbility = DinoEquationFormula.DF_Ability.Energy(energy);
		StaticStatus_Player.Ability_Energy.nextAbility = DinoEquationFormula.DF_Ability.Energy(energy + 1);
		StaticStatus_Player.Ability_Energy.costUpgrade = DinoEquationFormula.DF_Ability.Cost(energy);
	}

	public static float CalculateExpPercent(){
		float percent = (float)(StaticStatus_Player.NowPlayer.nowExp / StaticStatus_Player.NowPlayer.maxExp * 100);
		return Mathf.Clamp(percent, 0, 100);
	}

	/// <summary>
	/// The gem price of the next level: one price for each block of ten levels.
	/// </summary>
	public static int CalculateGemRequired(){
		return StaticWord.buyGem[StaticStatus_Player.NowPlayer.nowLevel / 10];
	}
}
