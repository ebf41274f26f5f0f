/*
 * Holds the player's HP, experience and energy for a stage, draws their bars, and handles damage,
 * death, healing, level-up and stage clear. The static class forwards calls to the instance
 * registered in Start and does nothing before then. Each FixedUpdate regenerates HP inside healing
 * triggers and refills or drains energy. CheckDontUI then toggles the skill and running buttons,
 * with isDontUseSkill and isDontRunning making each state change happen once per threshold
 * crossing. isWaitStageClear, set on death or boss kill, freezes both regeneration paths.
 */
using UnityEngine;
using UnityEngine.UI;


public static class StaticValneRia_CharacterStatusController{

	/// <summary>
	/// Assigned in Start; the null checks make calls that arrive earlier no-ops.
	/// </summary>
	public static ValneRia_CharacterStatusController characterStatusController;

	public static void KillEnemy(){
		if( characterStatusController != null )
			characterStatusController.KillEnemy();
	}

	public static void GetDamageFromEnemy( double dmg ){
		if( characterStatusController != null )
			characterStatusController.GetDamageFromEnemy( dmg );
	}

	public static void AttackButton(){
		if( characterStatusController != null )
			characterStatusController.AttackButton();
	}

	public static void UseSkillAttack(){
		if( characterStatusController != null )
			characterStatusController.UseSkillAttack();
	}

	public static void KillBossStageClear(){
		if( characterStatusController != null )
			characterStatusController.KillBossStageClear();
	}

	public static void StopHealing(){
		if( characterStatusController != null )
			characterStatusController.StopHealing();
	}
}

public class ValneRia_CharacterStatusController : MonoBehaviour {

	//=========================================================

	[Header("UI Object")]
	public GameObject HPBar_fill;
	public GameObject ExpBar_fill;
	public GameObject EnergyBar_fill;
	public Text ShowLv_text;
	public Text ShoHP_text;
	public Text ShowName_text;
	public ValneRia_ActionButtonEnergy_Label		actionButton_Skill, actionButton_Running;

	//=========================================================

	[Header("Character Prefab")]
	public GameObject[] allCharacter;

	//=========================================================

	[Header("GameController")]
	public ValneRia_CharacterController_Effect		characterController_Effect;
	public ValneRia_CharacterController				characterController;

	//=========================================================
	// Keep data for calculate and check
	
	[Tooltip("Normal Variable")]
	private int level;
	/// <summary>
	/// The step values are per-second rates, multiplied by Time.fixedDeltaTime where they are
	/// applied.
	/// </summary>
	private double nowHP, maxHP, nowExp, maxExp, nowEnergy, maxEnergy, stepRecoveryHP, stepRecoveryEnergy, stepRunningEnergy, stepSkillEnergy;
	private double minHPBloodEffect, minEnergySkill, minEnergyRunning;
	private bool isHPBloodEffect, isDontUseSkill, isDontRunning, isUsingEnergy, isUsingSkill, isRecoveryHP,isCanUseSkill;
	
	//=========================================================
	// Unity Main Function
	
	void Awake(){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 80;
		// Awake runs before Start, so whatever this loads is in place when LoadData reads the
		// player statics.
		Utility_GameTesting.LoadDataForTesting();
	}

	void Start(){
		StaticValneRia_CharacterStatusController.characterStatusController = this;
		LoadData();
		SetAllBar();
	}

	void Update () {
	}

	void FixedUpdate(){
		CheckHPRecovery();
		CheckEnergyState();
	}

	//=========================================================
	// Set/Load/Save Data
	
	void LoadData(){
		// Clears running, healing and skill state and resets both buttons silently, so a reload
		// after level-up starts from a neutral state.
		StaticStatus_Player.NowPlayer.isRunning = false;
		StaticStatus_Player.NowPlayer.isRecoveryHP = false;
		StaticStatus_Player.NowPlayer.isUsingSkill = false;
		actionButton_Skill.SetStateNoSound(string.Empty);
		actionButton_Running.SetStateNoSound(string.Empty);
		level = StaticStatus_Player.NowPlayer.nowLevel;
		maxHP = StaticStatus_ResultPlayerAbility.resultHP;
		// HP starts full on every load, including the one after a level-up.
		nowHP = maxHP;
		nowExp = StaticStatus_Player.NowPlayer.nowExp;
		maxExp = StaticStatus_Player.NowPlayer.maxExp;
		nowEnergy = StaticStatus_ResultPlayerAbility.resultEnergy;
		maxEnergy = StaticStatus_ResultPlayerAbility.resultEnergy;
		// With maxHP 500: heals 50 per second in a healing zone, and the blood effect shows below
		// 100.
		stepRecoveryHP = maxHP * 0.1f;
		// With maxEnergy 100: refills 4 per second, running costs 2 per second, a skill costs 15,
		// and running is re-enabled at 25.
		stepRecoveryEnergy = maxEnergy * 0.04f;
		stepRunningEnergy = 2;
		stepSkillEnergy = 15;
		minHPBloodEffect = maxHP * 0.2f;
		minEnergySkill = 20;
		minEnergyRunning = maxEnergy * 0.25;
		isCanUseSkill = StaticStatus_Player.NowPlayer.nowLevel >= StaticStatus_Player.NowPlayer.canUseSkillLevel;
	}

	void SaveGameData(){
		Utility_SaveLoadGame.SaveData();
	}

	void OnApplicationPause( bool paused ){
		if( paused )
			SaveGameData();
	}

	void OnApplicationQuit(){
		SaveGameData();
	}

	//=========================================================
	// Set/Change UI Bar

	void SetHPBar(){
		ShoHP_text.text = ChangeNumberToUnit.ChangeToUnit(nowHP);
		float s = (float)(nowHP / maxHP);
		HPBar_fill.transform.localScale = new Vector3( s, 1, 1 );
	}

	void SetExpBar(){
		ShowLv_text.text = "LV." + level;
		float s = 0;
		// At max level the bar is drawn full whatever the experience values are.
		if( level >= StaticStatus_Player.NowPlayer.maxLevel ){
			s = 1;
		}else{
			s = (float)(nowExp / maxExp);
		}
		ExpBar_fill.transform.localScale = new Vector3( s, 1, 1 );
	}

	void SetEnergyBar(){
		float s = (float)(nowEnergy / maxEnergy);
		EnergyBar_fill.transform.localScale = new Vector3( s, 1, 1 );
	}

	void SetAllBar(){
		SetHPBar();
		SetExpBar();
		SetEnergyBar();
		SetName();
	}

	//=========================================================
	// Another Event

	public void KillEnemy(){
		GetExpCalculate();
		characterController_Effect.PlayKillSoundEffect();
	}

	public void AttackButton(){
		characterController.AttackButton();
	}

	public void KillBossStageClear(){
		if( nowHP <= 0 )
			return;
		// Invoke counts scaled time, so at timeScale 0.2 the 1.3 s delay lasts about 6.5 real
		// seconds.
		Time.timeScale = 0.2f;
		StaticStatus_Mission.NowMission.isWaitStageClear = true;
		StaticValneRia_SpecialEffectController.DisableUI();
		// A huge HP keeps hits that land during the delay from reaching the death branch; the bar
		// is not redrawn, so the display doesn't change.
		nowHP = 99999999;
		Invoke("DelayStageClearEffect", 1.3f);
	}

	void DelayStageClearEffect(){
		Time.timeScale = 1f;
		StaticStatus_Mission.NowMission.isGameEnd = true;
		StaticValneRia_SpecialEffectController.PlaySpecialEffect_StageClear();
		// Deactivating stops FixedUpdate, triggers and further Invokes on this component.
		gameObject.SetActive( false );
	}

	void SetName(){
		ShowName_text.text = StaticStatus_Player.NowPlayer.name;
	}

	//=========================================================
	// For get exp and upgrade

	void GetExpCalculate(){
		Utility_Player.CheckExpLevelUp();
		if( Utility_Player.isLevelUp ){
			// Recomputes abilities before LoadData so that the new max HP and energy are read, and
			// both are refilled.
			Utility_ResultPlayerAbility.CalculateResultAbility();
			LoadData();
			SetAllBar();
			// After LoadData HP equals max, so any blood effect from before the level-up is
			// cleared.
			if( nowHP >= minHPBloodEffect ){
				isHPBloodEffect = false;
				characterController_Effect.StopBloodEffect();
			}
			characterController_Effect.LevelUpWithTextEffect();
			Utility_SaveLoadGame.SaveData();
		}else{
			nowExp = StaticStatus_Player.NowPlayer.nowExp;
			SetExpBar();
		}
	}

	//=========================================================
	// For get dmg and check

	public void GetDamageFromEnemy( double dmg ){
		// A hero already down takes no more hits, so the game over (and the death count) happens once.
		if( StaticStatus_Mission.NowMission.isGameEnd || nowHP <= 0 )
			return;
		nowHP -= dmg;
		// With maxHP 500, taking 450 damage at full HP leaves 50, which is under the threshold of
		// 100 and starts the blood effect.
		if( nowHP < minHPBloodEffect ){
			isHPBloodEffect = true;
			characterController_Effect.StartBloodEffect();
		}
		if( nowHP <= 0 ){
			nowHP = 0;
			// Freezes regeneration at once; the game-over screen follows 0.3 s later in scaled
			// time.
			StaticStatus_Mission.NowMission.isWaitStageClear = true;
			characterController_Effect.DieEffect();
			Invoke("GameOverEffect",0.3f);
		}
		// The damage number is shown for the killing hit as well.
		characterController_Effect.ShowDamageEffect( ChangeNumberToUnit.ChangeToUnit(dmg) );
		SetHPBar();
	}

	void GameOverEffect(){
		StaticStatus_Mission.NowMission.isGameEnd = true;
		StaticValneRia_SpecialEffectController.PlaySpecialEffect_GameOver();
		gameObject.SetActive( false );
	}

	void CheckHPRecovery(){
		if( isRecoveryHP && ! StaticStatus_Mission.NowMission.isWaitStageClear ){
			// For example, a 0.02 s fixed step with a step of 50 per second adds 1 HP per tick.
			nowHP += stepRecoveryHP * Time.fixedDeltaTime;
			if( nowHP >= minHPBloodEffect ){
				isHPBloodEffect = false;
				characterController_Effect.StopBloodEffect();
			}
			if( nowHP > maxHP ){
				nowHP = maxHP;
			}
			SetHPBar();
		}
	}

	/// <summary>
	/// Only leaving or re-entering a healing trigger changes the flag again, so healing stays off
	/// until the player enters a trigger again.
	/// </summary>
	public void StopHealing(){
		isRecoveryHP = false;
		characterController_Effect.StopHealEffect();
	}

	void OnTriggerEnter( Collider col ){
		if( col.tag == "Healing" ){
			isRecoveryHP = true;
			characterController_Effect.StartHealEffect();
		}
	}

	void OnTriggerExit( Collider col ){
		if( col.tag == "Healing" ){
			isRecoveryHP = false;
			characterController_Effect.StopHealEffect();
		}
	}

	//=========================================================
	// For Skill and Running State

	public void UseSkillAttack(){
		// Deducts a flat cost per use; CheckDontUI then disables the skill button once energy
		// falls below one skill's cost.
		nowEnergy -= stepSkillEnergy;
		CheckDontUI();
		SetEnergyBar();
	}

	void CheckEnergyState(){
		if( StaticStatus_Mission.NowMission.isWaitStageClear )
			return;
		// Energy refills only when the player is neither running nor using a skill, and drains
		// only while running. When only a skill is active, it neither refills nor drains.
		if( ! StaticStatus_Player.NowPlayer.isRunning && ! StaticStatus_Player.NowPlayer.isUsingSkill && nowEnergy < maxEnergy ){
			nowEnergy += stepRecoveryEnergy * Time.fixedDeltaTime;
			if( nowEnergy > maxEnergy )
				nowEnergy = maxEnergy;
		}else if( StaticStatus_Player.NowPlayer.isRunning ){
			nowEnergy -= stepRunningEnergy * Time.fixedDeltaTime;
			if( nowEnergy < 0 )
				nowEnergy = 0;
		}
		CheckDontUI();
		SetEnergyBar();
	}

	/// <summary>
	/// The thresholds leave a gap between off and on: the skill turns off below 15 and back on at
	/// 20, and running turns off at 0 and back on at a quarter of max. With maxEnergy 100, running
	/// comes back after about 6.25 s of regeneration.
	/// </summary>
	void CheckDontUI(){
		if( isCanUseSkill ){
			if( nowEnergy >= minEnergySkill && isDontUseSkill ){
				actionButton_Skill.SetState(string.Empty);
				isDontUseSkill = false;
			}
		}
		if( nowEnergy >= minEnergyRunning && isDontRunning ){
			actionButton_Running.SetState(string.Empty);
			isDontRunning = false;
		}

		if( isCanUseSkill ){
			if( nowEnergy < stepSkillEnergy && ! isDontUseSkill ){
				// Also ends any active skill use, so energy regeneration can resume on the next
				// tick.
				StaticStatus_Player.NowPlayer.isUsingSkill = false;
				actionButton_Skill.SetState("cannotUsing");
				isDontUseSkill = true;
			}
		}
		if( nowEnergy <= 0 && ! isDontRunning ){
			StaticStatus_Player.NowPlayer.isRunning = false;
			actionButton_Running.SetState("cannotUsing");
			isDontRunning = true;
		}
	}
}
