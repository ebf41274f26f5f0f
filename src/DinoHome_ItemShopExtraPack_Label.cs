/*
 * Drives a time-limited shop pack panel that shows one of three states: normal with a countdown,
 * expired, or sold out. On enable, CheckNowStatus derives the state from the PlayerPrefs purchase
 * and expiry flags. If neither flag is set, it uses the seconds left since the stored first-play
 * time, and SetLabel then toggles the matching objects and text. While the panel is normal, Update
 * counts the remaining time down by frame time. When it reaches zero, the expiry flag is saved and
 * the panel is redrawn. SetSoldOutUI switches the panel to sold out at once, which also stops the
 * countdown.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DinoHome_ItemShopExtraPack_Label : MonoBehaviour {

	[Header("UI Object")]
	public GameObject Normal;
	public GameObject Expired;
	public GameObject SoldOut;
	public Text countTime_text;
	public Text buttonShow_text;

	[Header("Extra Pack Data")]
	public string packName;
	public float timeExpiredMin;
	/// <summary>
	/// Seconds left before the pack expires. It is recomputed only in CheckNowStatus and then
	/// decremented each frame while the status is Normal.
	/// </summary>
	private double nowTimeExpired;

	[Tooltip("Normal Variable")]
	private string nowStatus = "Normal";

	void Update(){
		CheckTimeToExpired();
	}

	void OnEnable(){
		SetLabel();
	}
	
	private void SetLabel(){
		CheckNowStatus();

		if(nowStatus == "SoldOut"){
			Normal.SetActive(false);
			Expired.SetActive(false);
			SoldOut.SetActive(true);
			countTime_text.text = "00:00:00";
			buttonShow_text.text = "SOLD OUT";
		}
		else if(nowStatus == "Expired"){
			Normal.SetActive(false);
			Expired.SetActive(true);
			SoldOut.SetActive(false);
			countTime_text.text = "00:00:00";
			buttonShow_text.text = "EXPIRED";
		}
		else if(nowStatus == "Normal"){
			Normal.SetActive(true);
			Expired.SetActive(false);
			SoldOut.SetActive(false);
			TimeSpan time = TimeSpan.FromSeconds(nowTimeExpired);
			// Days are folded into hours, so the hours field can exceed 23: 90000 seconds (1 day,
			// 1 hour) shows 25:00:00.
			countTime_text.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (time.Hours + time.Days * 24), time.Minutes, time.Seconds); 
		}
	}

	public void SetSoldOutUI(){
		nowStatus = "SoldOut";
		Normal.SetActive(false);
		Expired.SetActive(false);
		SoldOut.SetActive(true);
		countTime_text.text = "00:00:00";
		buttonShow_text.text = "SOLD OUT";
	}
	
	private void CheckTimeToExpired(){
		if(nowStatus == "Normal"){
			nowTimeExpired -= Time.deltaTime;
			
			if(nowTimeExpired <= 0.0f){//when expired
				nowStatus = "Expired";
				// Only the two named packs save an expiry flag; any other packName just changes
				// state in memory.
				if(packName == "ExtraPack_1"){
					PlayerPrefs.SetInt("expiredExtra_1", 1);
				}
				else if(packName == "ExtraPack_2"){
					PlayerPrefs.SetInt("expiredExtra_2", 1);
				}
				SetLabel();
			}
			else{
				TimeSpan time = TimeSpan.FromSeconds(nowTimeExpired);
			    countTime_text.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (time.Hours + time.Days * 24), time.Minutes, time.Seconds); 
			}
		}
	}
	
	private void CheckNowStatus(){
		//if extraPack_1
		if(packName == "ExtraPack_1"){
			// The purchase flag is checked first, so a bought pack shows sold out even if its
			// expiry flag is also set.
			if(PlayerPrefs.GetInt("buyExtra_1") == 1){//if player buy pack 1
				nowStatus = "SoldOut";
				return;
			}
			if(PlayerPrefs.GetInt("expiredExtra_1") == 1){//if player not buy + expired status is true
				nowStatus = "Expired";
				return;
			}
			
			// Remaining time is minutes times 60 minus the seconds elapsed since firstTimePlay:
			// timeExpiredMin 1440 with 3600 seconds elapsed leaves 82800 seconds, shown as
			// 23:00:00.
			nowTimeExpired = (timeExpiredMin*60.0f) - ((DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("firstTimePlay"))).TotalSeconds);
			if(nowTimeExpired <= 0.0f){
				nowStatus = "Expired";
				PlayerPrefs.SetInt("expiredExtra_1", 1);
			}
			else{//if player not buy + expired status is false -> Only this option is normal status
				nowStatus = "Normal";
			}
		}
		//if extraPack_2
		if(packName == "ExtraPack_2"){
			if(PlayerPrefs.GetInt("buyExtra_2") == 1){//if player buy pack 2
				nowStatus = "SoldOut";
				return;
			}
			if(PlayerPrefs.GetInt("expiredExtra_2") == 1){//if player not buy + expired status is true
				nowStatus = "Expired";
				return;
			}
			
			nowTimeExpired = (timeExpiredMin*60.0f) - ((DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("firstTimePlay"))).TotalSeconds);
			if(nowTimeExpired <= 0.0f){
				nowStatus = "Expired";
				PlayerPrefs.SetInt("expiredExtra_2", 1);
			}
			else{//if player not buy + expired status is false -> Only this option is normal status
				nowStatus = "Normal";
			}
		}
	}
}
