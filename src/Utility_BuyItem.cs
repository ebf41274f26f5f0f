/*
 * Turns purchase identifiers into changes to shared static game state. Gem packs add a fixed gem
 * amount and record it in valueGemReward. Gold packs first spend a gem price looked up by
 * CheckPriceGold, then add gold scaled from the player's current level.
 */
using UnityEngine;

public class Utility_BuyItem : MonoBehaviour {
	
	/// <summary>
	/// Each matched id sets valueGemReward and adds it to nowGem; for example, "pack_3" turns 100
	/// gems into 650. Ids that match no branch change nothing.
	/// </summary>
	public static void BuyGemPack(string pack){
		if (pack == "pack_1") {
			StaticStatus_Game.valueGemReward = 80;
			StaticStatus_Game.nowGem = StaticStatus_Game.nowGem + StaticStatus_Game.valueGemReward;
		}else if (pack == "pack_2") {
			StaticStatus_Game.valueGemReward = 200;
			StaticStatus_Game.nowGem = StaticStatus_Game.nowGem + StaticStatus_Game.valueGemReward;
		}else if (pack == "pack_3") {
			StaticStatus_Game.valueGemReward = 550;
			StaticStatus_Game.nowGem = StaticStatus_Game.nowGem + StaticStatus_Game.valueGemReward;
		}else if (pack == "pack_4") {
			StaticStatus_Game.valueGemReward = 1300;
			StaticStatus_Game.nowGem = StaticStatus_Game.nowGem + StaticStatus_Game.valueGemReward;
		}else if (pack == "pack_5") {
			StaticStatus_Game.valueGemReward = 3000;
			StaticStatus_Game.nowGem = StaticStatus_Game.nowGem + StaticStatus_Game.valueGemReward;
		}else if (pack == "pack_6") {
			StaticStatus_Game.valueGemReward = 7000;
			StaticStatus_Game.nowGem = StaticStatus_Game.nowGem + StaticStatus_Game.valueGemReward;
		}else if (pack == "packExtra_1") {
			StaticStatus_Game.valueGemReward = 800;
			StaticStatus_Game.nowGem = StaticStatus_Game.nowGem + StaticStatus_Game.valueGemReward;
			// Extra packs also save a PlayerPrefs flag of 1 under their own key, besides granting
			// gems.
			PlayerPrefs.SetInt("buyExtra_1",1);
		}else if (pack == "packExtra_2") {
			StaticStatus_Game.valueGemReward = 2000;
			StaticStatus_Game.nowGem = StaticStatus_Game.nowGem + StaticStatus_Game.valueGemReward;
			PlayerPrefs.SetInt("buyExtra_2",1);
		}else if (pack == "ultimateCharacter") {
			// This unlocks a character only; gems and valueGemReward are left untouched.
			StaticStatus_Player.Character_2.isUnlock =true;
		}else if (pack == "removeAds") {
			PlayerPrefs.SetInt("removeAds",1);
		}
	}

	/// <summary>
	/// Gives the gem price of a gold pack, or 0 for any id it does not know.
	/// </summary>
	public static int CheckPriceGold(string pack){
		int checkNumber = 0;
		if (pack == "moreGold_pack1") {
			checkNumber = 40;
		}else if (pack == "moreGold_pack2") {
			checkNumber = 70;
		}else if (pack == "moreGold_pack3") {
			checkNumber = 100;
		}
		return checkNumber;
	}

	public static void BuyGoldPack(string pack){
		int priceBuy = CheckPriceGold(pack);
		// The price comes off before the reward branches, so an unknown id takes 0 gems and adds
		// no gold.
		StaticStatus_Game.nowGem = StaticStatus_Game.nowGem - priceBuy;

		if (pack == "moreGold_pack1") {
			// Pack rewards are the level-based gold value times 20, 50 or 80; if Gold returns 10,
			// pack1 grants 200.
			StaticStatus_Game.valueGoldReward = DinoEquationFormula.DF_Enemy.Gold(StaticStatus_Player.NowPlayer.nowLevel) * 20;
			StaticStatus_Game.nowGold = StaticStatus_Game.nowGold + StaticStatus_Game.valueGoldReward;
		}else if (pack == "moreGold_pack2") {
			StaticStatus_Game.valueGoldReward = DinoEquationFormula.DF_Enemy.Gold(StaticStatus_Player.NowPlayer.nowLevel) * 50;
			StaticStatus_Game.nowGold = StaticStatus_Game.nowGold + StaticStatus_Game.valueGoldReward;
		}else if (pack == "moreGold_pack3") {
			StaticStatus_Game.valueGoldReward = DinoEquationFormula.DF_Enemy.Gold(StaticStatus_Player.NowPlayer.nowLevel) * 80;
			StaticStatus_Game.nowGold = StaticStatus_Game.nowGold + StaticStatus_Game.valueGoldReward;
		}
	}

}
