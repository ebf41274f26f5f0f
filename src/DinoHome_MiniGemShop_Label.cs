/*
 * Checks the global gem count every frame and spawns a gem effect whenever it differs from the
 * last value seen. OnEnable syncs that value and the text without an effect.
 */
using UnityEngine;
using TextFx;

public class DinoHome_MiniGemShop_Label : MonoBehaviour {

	public DinoHome_GoldGemBuyEffectController goldGemBuyEffectController;
	public TextFxUGUI showMiniGem_text;
	private double showGem;

	void Update(){
		CheckGemChange();
	}
	
	void OnEnable(){
		showGem = StaticStatus_Game.nowGem;
		showMiniGem_text.text = showGem + string.Empty;
	}
	
	private void CheckGemChange(){
		if(showGem != StaticStatus_Game.nowGem ){
			showGem = StaticStatus_Game.nowGem;
			goldGemBuyEffectController.SpawnMiniGemEffect(); 
		}
	}
}
