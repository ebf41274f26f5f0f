/*
 * Handles a gold pack button: it looks up the pack's gem price, buys through the game controller
 * when gems suffice, otherwise opens the mini shop.
 */
using UnityEngine;

public class DinoHome_BuyGoldButtonController : MonoBehaviour {

	// Declare Variable
	public DinoHome_GameController gameController;
	public DinoHome_ButtonController buttonController;
	public AudioClip click_sound;

	public void BuyGoldPack (string pack) {
		int nowPrice = Utility_BuyItem.CheckPriceGold(pack);
		// A pack named "cannotBuy" does nothing, neither buying nor opening the shop.
		if(pack != "cannotBuy")
		{
			if(StaticStatus_Game.nowGem >= nowPrice)
			{
				// Play Sound
				AudioSource.PlayClipAtPoint(click_sound, transform.position);
				gameController.BuyGoldPack(pack);
			} else {
				buttonController.MainMenu_MiniShop();
			}
		}
	}
		
}
