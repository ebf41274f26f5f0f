/*
 * Runs one boss: Start takes its stats from the mission's top level, scaled up from the enemy
 * formulas. Trigger contacts drive the rest: bullets lower HP, show the hit and test for death;
 * the ShowEnemyHP zone shows or hides the bar; the healing zone refills HP. Death pays gold and
 * EXP, records kill and boss counts, marks the mission cleared, plays the effects and removes the
 * boss. Update removes it as well once NowMission.isGameEnd is set.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The boss's twin of ValneRia_EnemyStatusController: at the mission's top level and stronger than an
/// enemy of that level. Its death clears the mission and ends the stage.
/// </summary>
public class ValneRia_BossStatusController : MonoBehaviour
{
    /// <summary>
    /// The boss's own controllers, used here to play the die animation and the hit, death and
    /// reward effects.
    /// </summary>
    [Header("Controller")]
    public ValneRia_BossController bossController;
    public ValneRia_EnemyController_Effect enemyControllerEffect;

    [Header("UI Object")]
    public GameObject       enemyCanvas;
    public Text             name_text;
    public Text             lv_text;
    public GameObject       HP_fill;

    [Header("Public parameter")]
    public string           name;
    [Tooltip("Normal Variable")]
    private int             level;
    private double          HP;
    private double          maxHP;
    private double          attackDmg;
    private double          rewardGold;
    private double          rewardExp;

    void Start () {
        LoadData();
    }

    void Update () {
        if(StaticStatus_Mission.NowMission.isGameEnd == true)
        {
            Destroy(this.gameObject);
        }
    }

    void LoadData (){
        // With maxLevel 10: maxHP (30 + 100) * 3 = 390, attack (2 + 10) * 2 = 24, gold (10 + 50) *
        // 5 = 300, and EXP is also 300.
        level       = StaticStatus_Mission.NowMission.maxLevel;
        maxHP       = DinoEquationFormula.DF_Enemy.HP(level) * 3;
        HP          = maxHP;
        attackDmg   = DinoEquationFormula.DF_Enemy.Attack(level) * 2;
        rewardGold  = DinoEquationFormula.DF_Enemy.Gold(level) * 5;
        rewardExp   = DinoEquationFormula.DF_Enemy.EXP(level) * 5;
    }

    void SetHPBar (){
        lv_text.text = "[LV." + level + "]";
        name_text.text = name;
        // The bar is scaled on x by the share of HP left: 195 of 390 gives 0.5.
        HP_fill.transform.localScale = new Vector3((float)(HP/maxHP), 1f, 1f);
    }

    void CheckHPDie()
    {
        // Also true for overkill, when a hit drives HP below zero.
        if(HP <= 0)
        {
            StaticStatus_Game.nowGold += rewardGold;
            StaticStatus_Player.NowPlayer.nowExp += rewardExp;
            StaticValneRia_CharacterStatusController.KillEnemy();
            this.gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
            StaticValneRia_SpawnEnemyAndBossController.BossDie();
            // Marked cleared before KillBossStageClear at the end, so that call already sees the
            // mission cleared.
            SetMissionCleared();

            bossController.SetDieAnimation();
            enemyControllerEffect.DieEffect();
            enemyControllerEffect.ShowRewardEffect("Gold", ChangeNumberToUnit.ChangeToUnit(rewardGold), ChangeNumberToUnit.ChangeToUnit(rewardExp));
            // Hides the bar's container two levels above the fill.
            HP_fill.transform.parent.parent.gameObject.SetActive(false);

            // Die and reward effects are the first two children, detached so they outlive the boss.
            GameObject dieEffect = this.gameObject.transform.GetChild(0).gameObject;
            dieEffect.transform.SetParent(null);
            Destroy(dieEffect, 1.5f);
            // Once the first child is detached the second moves to index 0, which is why
            // GetChild(0) is used twice.
            GameObject rewardEffect = this.gameObject.transform.GetChild(0).gameObject;
            rewardEffect.transform.SetParent(null);
            Destroy(rewardEffect, 3);

            Destroy(this.gameObject);
            // Destroy takes effect at the end of the frame, so this call still runs.
            StaticValneRia_CharacterStatusController.KillBossStageClear();
        }
    }

    /// <summary>
    /// Marks the stage being played cleared, here and in its preset, and opens the next one.
    /// </summary>
    void SetMissionCleared()
    {
        int mission = StaticStatus_Mission.NowMission.missionNumber;
        StaticStatus_Mission.NowMission.isCleared = true;
        if (mission == 1) { StaticStatus_Mission.Mission_1.isCleared = true; }
        else if (mission == 2) { StaticStatus_Mission.Mission_2.isCleared = true; }
        else if (mission == 3) { StaticStatus_Mission.Mission_3.isCleared = true; }
        else if (mission == 4) { StaticStatus_Mission.Mission_4.isCleared = true; }
        else if (mission == 5) { StaticStatus_Mission.Mission_5.isCleared = true; }
        else if (mission == 6) { StaticStatus_Mission.Mission_6.isCleared = true; }
        else if (mission == 7) { StaticStatus_Mission.Mission_7.isCleared = true; }
        else if (mission == 8) { StaticStatus_Mission.Mission_8.isCleared = true; }
        else if (mission == 9) { StaticStatus_Mission.Mission_9.isCleared = true; }
        else if (mission == 10) { StaticStatus_Mission.Mission_10.isCleared = true; }
        else if (mission == 11) { StaticStatus_Mission.Mission_11.isCleared = true; }
        else if (mission == 12) { StaticStatus_Mission.Mission_12.isCleared = true; }
        // Max keeps replays from lowering the unlock: with nowUnlockMission 5, clearing mission 2
        // gives max(5, 3) = 5, while clearing mission 5 gives 6.
        StaticStatus_Mission.NowMission.nowUnlockMission = Mathf.Max(StaticStatus_Mission.NowMission.nowUnlockMission, mission + 1);
    }

    public void SendDMGtoPlayer()
    {
        // Sends the fixed attackDmg from LoadData to the hero.
        StaticValneRia_CharacterStatusController.GetDamageFromEnemy(attackDmg);
    }

    void OnTriggerEnter(Collider col)
    {
        // As for enemies: no hit lands while the stage waits to end, after a death among others.
        if(StaticStatus_Mission.NowMission.isWaitStageClear == true)
        {
            return;
        }

        if (col.tag == "NormalBullet")
        {
            double playerNormalDmg = StaticStatus_ResultPlayerAbility.resultAttack;
            HP = HP - playerNormalDmg;
            enemyControllerEffect.ShowDamageTextEffect(ChangeNumberToUnit.ChangeToUnit(playerNormalDmg));
            enemyControllerEffect.NormalDamageEffect();
            CheckHPDie ();
            SetHPBar ();
        }
        if (col.tag == "SkillBullet")
        {
            // Range(0, 10) on ints gives 0 to 9, so 2 rolls out of 10 hit three times: with
            // resultAttack 50 that deals 150, otherwise 100.
            int hitTime = UnityEngine.Random.Range(0, 10) < 2 ? 3 : 2;
            double playerSkillDmg = StaticStatus_ResultPlayerAbility.resultAttack * hitTime;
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
        }
        if (col.tag == "AwayHealingZone")
        {
            // Refills HP without touching whether the canvas is shown.
            HP = maxHP;
            SetHPBar();
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.tag == "ShowEnemyHP")
        {
            enemyCanvas.SetActive(false);
            // Leaving the range undoes any damage not finished: the boss is back at full HP on the
            // next approach.
            HP = maxHP;
        }
    }
}
