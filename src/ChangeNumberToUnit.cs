using UnityEngine;

/// <summary>
/// Shortens a number for labels and counters: under 1000 a whole number, above it two decimals and a
/// unit, e.g. 1250 gives "1.25K" and 3400000 gives "3.40M".
/// </summary>
public class ChangeNumberToUnit : MonoBehaviour {

	private static string[] unit = new string[] {"K", "M", "B", "T"};

	public static string ChangeToUnit(double number){
		if(number < 1000){
			return System.Math.Floor(number).ToString("0");
		}
		int u = -1;
		double size = 1;
		while(number >= size * 1000 && u < unit.Length - 1){
			size = size * 1000;
			u++;
		}
		// Cut, not rounded, so 999999 reads 999.99K and never 1000.00K; counted in whole hundredths
		// of the unit (size / 100), so 1150 reads 1.15K and not 1.14K.
		return (System.Math.Floor(number / (size / 100)) / 100).ToString("0.00") + unit[u];
	}
}
