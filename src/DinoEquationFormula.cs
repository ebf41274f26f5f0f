using UnityEngine;

/// <summary>
/// Game balance formulas by level, one line each, all growing with level.
/// </summary>
public class DinoEquationFormula : MonoBehaviour {

	public class DF_Enemy {
		public static double HP(int level){ return 30 + 10 * level; }
		public static double Attack(int level){ return 2 + level; }
		public static double Gold(int level){ return 10 + 5 * level; }
		public static double EXP(int level){ return 10 + 5 * level; }
	}

	/// <summary>
	/// The player's base stats and the EXP needed from one level to the next.
	/// </summary>
	public class DF_Player {
		public static double HP(int level){ return 200 + 40 * level; }
		public static double Attack(int level){ return 20 + 5 * level; }
		public static double Energy(int level){ return 100 + 2 * level; }
		public static double EXP(int level){ return 50 + 50 * level; }
	}

	/// <summary>
	/// What an ability adds at its level, and the gold its next upgrade costs.
	/// </summary>
	public class DF_Ability {
		public static double HP(int level){ return 20 * level; }
		public static double Attack(int level){ return 3 * level; }
		public static double Energy(int level){ return 2 * level; }
		public static double Cost(int level){ return 100 * level; }
	}
}
