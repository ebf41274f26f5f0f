using UnityEngine;

/// <summary>
/// Lets the play scene run on its own: with nothing loaded yet (the home scene did not run), it
/// loads the save and computes the player's results.
/// </summary>
public class Utility_GameTesting : MonoBehaviour {

	public static void LoadDataForTesting(){
		if(!StaticStatus_Game.isLoadData){
			Utility_SaveLoadGame.LoadData();
			Utility_ResultPlayerAbility.CalculateResultAbility();
		}
	}
}
