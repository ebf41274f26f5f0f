/*
 * Shows a sold-out overlay on a one-time shop item when it is enabled, choosing by packName. The
 * ultimate character counts as sold once that character is unlocked, and the remove-ads item once
 * its PlayerPrefs flag is 1. SetSoldOutUI applies the same state right after a purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class DinoHome_ItemShopNonConsume_Label : MonoBehaviour {

	[Header("UI Object")]
	public GameObject SoldOut;
	public Text buttonShow_text;

	[Header("Pack Data")]
	public string packName;

	[Tooltip("Normal Variable")]
	private string nowStatus = "Normal";
	
	void OnEnable(){
		SetLabel();
	}
	
	private void SetLabel(){
		CheckNowStatus();
		
		if(nowStatus == "SoldOut"){
			SoldOut.SetActive(true);
			buttonShow_text.text = "SOLD OUT";
		}
		else if(nowStatus == "Normal"){
			SoldOut.SetActive(false);
		}
	}
	
	public void SetSoldOutUI(){
		nowStatus = "SoldOut";
		SoldOut.SetActive(true);
		buttonShow_text.text = "SOLD OUT";
	}
	
	private void CheckNowStatus(){
		if(packName == "ultimateCharacter"){
			if(StaticStatus_Player.Character_2.isUnlock){
				nowStatus = "SoldOut";
			}
			else{
				nowStatus = "Normal";
			}
		}
		
		if(packName == "removeAds"){
			if(PlayerPrefs.GetInt("removeAds") == 1){
				nowStatus = "SoldOut";
			}
			else{
				nowStatus = "Normal";
			}
		}
	}
}
