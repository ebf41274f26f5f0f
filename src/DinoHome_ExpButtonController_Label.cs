/*
 * Shows the player's level, experience bar and upgrade button when the object is enabled, and
 * turns a press of that button into a normal or final level-up. SetLabel reads the level, max
 * level, gem cost and experience percent in OnEnable and caches them in fields. Upgrade_Button
 * uses those cached values, so they are only as fresh as the last enable. At or above max level
 * the button is hidden and the medal is shown. Otherwise the button art switches between two
 * sprite pairs, depending on whether the current gem count covers the cost.
 */
using UnityEngine;
using UnityEngine.UI;


public class DinoHome_ExpButtonController_Label : MonoBehaviour {
	
	[Header("UI Object")]
	public GameObject Exp_fill;
	public Text ShowLv_text;
	public Text ShowExp_text;
	public GameObject Upgrade_button;
	public GameObject Medel;
	
	[Header("Pic Change")]
	public Sprite Foreground_upgrade;
	public Sprite Foreground_notUpgrade;
	public Sprite FrameButton_upgrade;
	public Sprite FrameButton_notupgrade;
	
	[Header("GameCalculator")]
	public DinoHome_GameController gameController;
	public DinoHome_ExpButtonController_Effect expButtonEffect;

	[Tooltip("Normal Variable")]
	private int nowLevel;
	private int maxLevel;
	private int gemRequired;
	private float percentExp;
	
	void OnEnable(){
		SetLabel();
	}
	
	private void SetLabel(){
		nowLevel = StaticStatus_Player.NowPlayer.nowLevel;
		maxLevel = StaticStatus_Player.NowPlayer.maxLevel;
		
		gemRequired = Utility_Player.CalculateGemRequired();
		percentExp = Utility_Player.CalculateExpPercent();
		
		if(nowLevel >= maxLevel){
			SetFillExpBar(100.0f);
			ShowLv_text.text = "LV. " + nowLevel;	
			ShowExp_text.text = "EXP : MAX";
			Upgrade_button.SetActive(false);
			Medel.SetActive(true);
		}
		else{
			SetFillExpBar(percentExp);
			ShowLv_text.text = "LV. " + nowLevel;
			ShowExp_text.text = "EXP : " + percentExp.ToString("0.00") + "%";
			Upgrade_button.SetActive(true);
			
			if(StaticStatus_Game.nowGem >= gemRequired){
				Upgrade_button.transform.GetChild(0).GetComponent<Image>().sprite = Foreground_upgrade;
				Upgrade_button.GetComponent<Image>().sprite = FrameButton_upgrade;
			}
			else{
				Upgrade_button.transform.GetChild(0).GetComponent<Image>().sprite = Foreground_notUpgrade;
				Upgrade_button.GetComponent<Image>().sprite = FrameButton_notupgrade;
			}
			// Child 0 of the button is the foreground image, and its own first child holds the
			// cost text.
			Upgrade_button.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = gemRequired + string.Empty;
			Medel.SetActive(false);
		}
	}
	
	private void SetFillExpBar(float percent){
		// percent is on a 0 to 100 scale: 42.5 gives an x scale of 0.425, and 100 fills the bar.
		Exp_fill.transform.localScale = new Vector3((percent/100.0f), 1.0f, 1.0f);
	}
	
	public void Upgrade_Button(){
		if(nowLevel >= maxLevel){
			return;
		}
		
		bool haveEnoughGem = StaticStatus_Game.nowGem >= gemRequired;
		
		// A step from maxLevel-1 reaches the max level, so it takes the ultimate path. With too
		// few gems neither branch runs and the press does nothing.
		if(nowLevel == maxLevel-1 && haveEnoughGem){//if ultimate upgrade
			gameController.ExpButton_Ultimate();
			expButtonEffect.UltimateEffect();
			expButtonEffect.StartFillEffect(percentExp);
		}
		else if(haveEnoughGem){//if not ultimate upgrade
			gameController.ExpButton_Upgrade();
			expButtonEffect.UpgradeEffect();
			expButtonEffect.StartFillEffect(percentExp);
		}
	}
}
