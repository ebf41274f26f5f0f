/*
 * Gives each spawned enemy a level and stats, tracks its HP against player hits, and pays out
 * rewards when it dies. Start rolls the level from the player's and mission's levels and fills HP,
 * attack and rewards from the DF_Enemy formulas. Trigger contacts then subtract damage, run the
 * death check and redraw the HP bar, in that order. Death updates shared static game, player and
 * spawn state, detaches two child effects so they outlive the enemy, and destroys the object.
 * Every frame the enemy also destroys itself once the mission reports that the game has ended.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Xml.Serialization;

public class ValneRia_EnemyStatusController : MonoBehaviour
{
    [Header("Controller")]
    public ValneRia_EnemyController enemyController;
    public ValneRia_EnemyController_Effect enemyControllerEffect;

    [Header("UI Object")]
	public GameObject		enemyCanvas;
    public Text				name_text;
	public Text				lv_text;
	public GameObject		HP_fill;
    
    //Public parameter
    [Header("Public parameter")]
    public string           name;
    [Tooltip("Normal Variable")]
    private int             level;
    private double           HP;
    private double           maxHP;
    private double           attackDmg;
    private double           rewardGold;
    private double           rewardGem;
    private double           rewardExp;
    private float			delayAttack;
    private bool            isDie;

	void Start () {
		LoadData();
	}
    void Update () {
        CheckGameEnd();
	}

	void LoadData (){
		// The level window is the player's level plus or minus three, cut to the mission range:
		// with player level 10 and mission range 5 to 12, minLV is max(5, 7) = 7 and maxLV is
		// min(13, 12) = 12.
		int minLV = Mathf.Max (StaticStatus_Mission.NowMission.minLevel, StaticStatus_Player.NowPlayer.nowLevel - 3);
		int maxLV = Mathf.Min (StaticStatus_Player.NowPlayer.nowLevel + 3, StaticStatus_Mission.NowMission.maxLevel);
        
		// A 0 to 9 roll below 2 (20%) pins the level to the player's own, capped at the mission
		// maximum. Otherwise the level is drawn from the window; Random.Range with ints excludes
		// its upper bound, hence maxLV+1, giving 7 to 12 in the example.
		int randValue = UnityEngine.Random.Range(0, 10);
		if (randValue < 2)
		{
            level = Mathf.Min(StaticStatus_Player.NowPlayer.nowLevel, StaticStatus_Mission.NowMission.maxLevel);
        }
		else
		{
			level = UnityEngine.Random.Range(minLV,maxLV+1);
		}
        // These clamps pull any result back into the mission range, for example when the player's
        // level lies outside it and minLV ends up above maxLV.
        if (level < StaticStatus_Mission.NowMission.minLevel)
        {
            level = StaticStatus_Mission.NowMission.minLevel;
        }
        if (level > StaticStatus_Mission.NowMission.maxLevel)
        {
            level = StaticStatus_Mission.NowMission.maxLevel;
        }
		maxHP               = DinoEquationFormula.DF_Enemy.HP(level);
		HP       		    = maxHP;
		attackDmg           = DinoEquationFormula.DF_Enemy.Attack(level);
        rewardGold          = DinoEquationFormula.DF_Enemy.Gold(level);
        rewardExp           = DinoEquationFormula.DF_Enemy.EXP(level);
    }

    void SetHPBar (){
		lv_text.text = "[LV." + level + "]";
	    name_text.text = name;

		//Set Color by Level
		if (level < StaticStatus_Player.NowPlayer.nowLevel)
		{
			lv_text.color = new Vector4(0.282352f, 1.0f, 0.0f, 1.0f);
			name_text.color = new Vector4(0.282352f, 1.0f, 0.0f, 1.0f);
		}
		else if (level == StaticStatus_Player.NowPlayer.nowLevel)
		{
			lv_text.color = Vector4.one;
			name_text.color = Vector4.one;
		}
		else
		{
			lv_text.color = new Vector4(0.933333f, 0.0f, 0.0f, 1.0f);
			name_text.color = new Vector4(0.933333f, 0.0f, 0.0f, 1.0f);
		}
		// Bar width is the remaining HP fraction: 300 of 1200 HP scales the fill to 0.25 on x.
		HP_fill.transform.localScale = new Vector3((float)(HP/maxHP), 1f, 1f);
	}

    void CheckGameEnd()
    {
        if(StaticStatus_Mission.NowMission.isGameEnd == true)
        {
            Destroy(this.gameObject);
        }
    }

    void CheckHPDie()
    {
		// Runs after every hit; Destroy acts only at the frame's end, so isDie keeps a second hit in
		// the same frame from paying the rewards again.
		if(HP <= 0 && !isDie)
		{
            isDie = true;
            StaticStatus_Game.nowGold += rewardGold;
            StaticStatus_Game.nowGem += rewardGem;
            StaticStatus_Player.NowPlayer.nowExp += rewardExp;
            StaticValneRia_CharacterStatusController.KillEnemy();
            this.gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
            StaticValneRia_SpawnEnemyAndBossController.EnemyDie();

            enemyController.SetDieAnimation();
            enemyControllerEffect.DieEffect();
			StaticValneRia_ButtonController.CheckRate();
            if (rewardGold > 0)
            {
                enemyControllerEffect.ShowRewardEffect("Gold", ChangeNumberToUnit.ChangeToUnit(rewardGold), ChangeNumberToUnit.ChangeToUnit(rewardExp));
            }
            else
            {
                enemyControllerEffect.ShowRewardEffect("Gem", ChangeNumberToUnit.ChangeToUnit(rewardGem), ChangeNumberToUnit.ChangeToUnit(rewardExp));
            }

			lv_text.gameObject.SetActive(false);
			name_text.gameObject.SetActive(false);
			HP_fill.transform.parent.parent.gameObject.SetActive(false);
            
            // Detaching the first child shifts the next one to index 0, so the second GetChild(0)
            // picks up what was the second child. Each effect then lives on its own timer after
            // the enemy is gone.
            GameObject dieEffect = this.gameObject.transform.GetChild(0).gameObject;
            dieEffect.transform.SetParent(null);
            Destroy(dieEffect, 1.5f);
            
			GameObject rewardEffect = this.gameObject.transform.GetChild(0).gameObject;
            rewardEffect.transform.SetParent(null);
            Destroy(rewardEffect, 3);

            Destroy(this.gameObject);
		}
	}

    public void SendDMGtoPlayer()
    {
        StaticValneRia_CharacterStatusController.GetDamageFromEnemy(attackDmg);
    }

    void OnTriggerEnter(Collider col)
    {
        // While the stage waits to clear, every trigger is ignored: no damage, no HP bar and no
        // healing.
        if(StaticStatus_Mission.NowMission.isWaitStageClear == true)
        {
            return;
        }

		if (col.tag == "NormalBullet")
		{
			double playerNormalDmg = StaticStatus_ResultPlayerAbility.resultAttack;//normal
			HP = HP - playerNormalDmg;
			enemyControllerEffect.ShowDamageTextEffect(ChangeNumberToUnit.ChangeToUnit(playerNormalDmg));
			enemyControllerEffect.NormalDamageEffect();
			CheckHPDie ();
			SetHPBar ();
		}
		if (col.tag == "SkillBullet")
		{
            // Skill damage counts as two hits, or three on a 20% roll: with resultAttack 100 that
            // is 200 or 300.
            int hitTime = 2;
            int critSkill = UnityEngine.Random.Range(0, 10);
            if(critSkill < 2)
            {
                hitTime = 3;
            }

            double playerSkillDmg = StaticStatus_ResultPlayerAbility.resultAttack * hitTime;//skill
			HP = HP - playerSkillDmg;
			enemyControllerEffect.ShowDamageTextEffect(ChangeNumberToUnit.ChangeToUnit(playerSkillDmg));
			enemyControllerEffect.SkillDamageEffect();
			CheckHPDie ();
			SetHPBar ();
		}
		if (col.tag == "ShowEnemyHP")
		{
			enemyCanvas.SetActive(true);
			SetHPBar(); 
            // While maxHP is zero, the first draw divides by zero, so the bar is drawn again 0.1 s
            // later.
            if(maxHP == 0)
            {
                Invoke("SetHPBar", 0.1f);
            }
        }

        if (col.tag == "AwayHealingZone")
        {
            HP = maxHP;
            SetHPBar();
        }
    }

    void OnTriggerExit(Collider col)
	{
		if (col.tag == "ShowEnemyHP")
		{
			enemyCanvas.SetActive(false);
			// Leaving the display zone hides the bar and restores full HP, so damage does not
			// carry over between visits.
			HP = maxHP;
		}
	}
}
