// The play scene, run through the example's scene as the player plays it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the play scenes with scripted taps, joystick holds, waits and camera events, then checks
/// the game state that results. It reads the global static status objects and some private fields
/// of live components through Private. Each test starts the game with Start or StartPlay, then
/// alternates Do steps with assertions on objects found by name. Do advances the game and can
/// return the text currently shown. Some tests set static mission or player values before starting,
/// so the scene reads them as it loads. Others poll in bounded loops of short waits until a state
/// appears.
/// </summary>
public class PlayTests : GameTest
{
    /// <summary>
    /// These are read on every access, so each value reflects the hero at that moment and not at
    /// test start.
    /// </summary>
    static GameObject Hero { get { return StaticStatus_ValneRiaObject.player; } }
    /// <summary>
    /// HeroHP and Energy read the status controller's private nowHP and nowEnergy, cast to double.
    /// </summary>
    static double HeroHP { get { return (double)Private(StaticValneRia_CharacterStatusController.characterStatusController, "nowHP"); } }
    static double Energy { get { return (double)Private(StaticValneRia_CharacterStatusController.characterStatusController, "nowEnergy"); } }

    [Fact]
    public void MissionStartSpawnsItsEnemiesAndTheBossPanelPausesUntilClosed()
    {
        Start();
        // Opening mission 1 from the home menu loads its play scene with the boss detail panel
        // open.
        Do("tap Mission_button", "tap Mission_1_button", "wait 1");
        // A time scale of 0 means play is frozen while the panel is up.
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Find("SKELETON_Detail"));
        Assert.Equal("LV.1", TextOf("Level_text"));
        // The panel shows the hero's result HP in unit form, through the same formatter that
        // RulesTests checks.
        Assert.Equal(ChangeNumberToUnit.ChangeToUnit(StaticStatus_ResultPlayerAbility.resultHP), TextOf("HP_text"));
        Assert.Equal("LICH MAGE", TextOf("Name_text"));
        Vector3 heroAt = Hero.transform.position;
        // A one-second joystick hold while frozen must leave the hero exactly where it was.
        Do("hold 0 1", "wait 0.5", "release");
        Assert.Equal(heroAt, Hero.transform.position);

        // Closing the panel restores time. Twenty-five seconds later the mission holds exactly ten
        // enemies, matched by nowEnemyNumber.
        Do("tap MissionDetailClose_button", "wait 25");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("MissionDetail"));
        List<ValneRia_EnemyStatusController> enemies = Host.FindAll<ValneRia_EnemyStatusController>();
        Assert.Equal(10, enemies.Count);
        Assert.Equal(10, StaticStatus_Mission.NowMission.nowEnemyNumber);
        foreach (ValneRia_EnemyStatusController e in enemies)
        {
            // Every enemy's object name must appear in mission 1's enemy name list, and its
            // private level must lie between 1 and 4 inclusive.
            Assert.Contains(e.gameObject.name, StaticStatus_Mission.Mission_1.enemyName);
            Assert.InRange((int)Private(e, "level"), 1, 4);
        }
        // Exactly one boss exists, named SKELETON_Boss.
        Assert.Single(Host.FindAll<ValneRia_BossStatusController>());
        Assert.Equal("SKELETON_Boss", Host.FindAll<ValneRia_BossStatusController>()[0].gameObject.name);
    }

    [Fact]
    public void AClearedMissionShowsNoBossPanel()
    {
        // The mission is marked cleared before the scene loads, so starting straight in Play_1
        // shows no panel and time keeps running.
        StaticStatus_Mission.NowMission.isCleared = true;
        Start("DinoSimulator_Play_1");
        Do("wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("MissionDetail"));
    }

    [Fact]
    public void JoystickWalksAndRunningIsFasterAndDrainsEnergy()
    {
        StartPlay();
        // Walking for 0.2 s with a forward hold brings the hero to z = 3, compared to two
        // decimals.
        Do("hold 0 1", "wait 0.2");
        Assert.Equal(3f, Hero.transform.position.z, 2);
        // With running on, the next 0.2 s ends at z = 11.25. That is 8.25 covered in the same time
        // in which walking covered 3.
        Do("tap Run_button", "wait 0.2");
        Assert.Equal(3f + 0.75f + 7.5f, Hero.transform.position.z, 2);
        Do("hold 0 1", "wait 2", "release");
        // full is the maximum result energy, not a reading taken during the test.
        double full = StaticStatus_ResultPlayerAbility.resultEnergy;
        Do("wait 10");
        // After the two-second held run and ten more seconds, energy is 24.4 below full. Precision
        // 0 compares both values rounded to whole numbers.
        Assert.Equal(full - 2 * 12.2, Energy, 0);
        // After forty more seconds the run button is off. Tapping it is reported as off and leaves
        // isRunning false.
        Assert.Contains("Run_button is off", Do("wait 40", "tap Run_button"));
        Assert.False(StaticStatus_Player.NowPlayer.isRunning);
        // Polls at most 200 steps of 0.1 s, 20 s in all, for the run button to become interactable
        // again.
        for (int i = 0; i < 200 && !Find("Run_button").GetComponent<Button>().interactable; i++) Do("wait 0.1");
        Assert.True(Find("Run_button").GetComponent<Button>().interactable);
        // When the button returns, energy lies between a quarter of full and one more than that.
        Assert.InRange(Energy, full * 0.25, full * 0.25 + 1);
        Do("tap Run_button");
        Assert.True(StaticStatus_Player.NowPlayer.isRunning);
    }

    [Fact]
    public void TheHeroStopsBeforeAnEnemyInFront()
    {
        StartPlay();
        GameObject enemy = Host.FindAll<ValneRia_EnemyStatusController>()[0].gameObject;
        // Disabling the agent keeps the enemy fixed two units in front of the hero.
        enemy.GetComponent<NavMeshAgent>().enabled = false;
        enemy.transform.position = Hero.transform.position + Hero.transform.forward * 2f;
        Vector3 heroAt = Hero.transform.position;
        Do("hold 0 1", "wait 0.1");
        // With the enemy blocking the way, a 0.1 s hold moves the hero less than 0.01.
        Assert.True(Vector3.Distance(heroAt, Hero.transform.position) < 0.01f);
        // Moving the enemy five units to the side clears the path, and the hero then covers more
        // than one unit in 0.1 s.
        enemy.transform.position += Vector3.right * 5;
        Do("wait 0.1");
        Assert.True(Vector3.Distance(heroAt, Hero.transform.position) > 1f);
    }

    [Fact]
    public void GrowlBringsEnemiesAndAttacksKillThemForGoldExpARespawnAndOneRating()
    {
        StartPlay();
        List<ValneRia_EnemyStatusController> roaming = Host.FindAll<ValneRia_EnemyStatusController>();
        // Three seconds after the growl, every enemy that existed at start is within 3 units of
        // the hero.
        Do("tap Growl_button", "wait 3");
        foreach (ValneRia_EnemyStatusController e in roaming)
            Assert.True(Vector3.Distance(e.transform.position, Hero.transform.position) < 3f);
        double gold = StaticStatus_Game.nowGold;
        Do("tap Attack_button", "wait 0.5");
        string attack = ChangeNumberToUnit.ChangeToUnit(StaticStatus_ResultPlayerAbility.resultAttack);
        // One attack shows a damage text of exactly the hero's attack in unit form. It also drops
        // at least one HP bar below full scale.
        Assert.Contains("Damage_text: -" + attack, Do("show"));
        Assert.Contains(Host.FindAll<ValneRia_EnemyStatusController>(), e => e.HP_fill.transform.localScale.x < 1);
        // Two more attacks kill, which raises gold and EXP, shows the death and reward texts, and
        // opens the rating panel.
        Do("tap Attack_button", "wait 0.5", "tap Attack_button", "wait 0.5");
        Assert.True(StaticStatus_Game.nowGold > gold);
        Assert.True(StaticStatus_Player.NowPlayer.nowExp > 0);
        string shown = Do("show");
        Assert.Contains("Die_effect: ", shown);
        Assert.Contains("Reward_text: +", shown);
        Assert.NotNull(Find("RatePanel"));
        // Once the panel is closed, further kills in the same run must not open it again.
        Do("tap RateClose_button", "tap Attack_button", "wait 0.5", "tap Attack_button", "wait 0.5");
        Assert.Null(Find("RatePanel"));
        // Within 5.5 s the enemy count rises above what was left, so killed enemies are replaced.
        int left = StaticStatus_Mission.NowMission.nowEnemyNumber;
        Do("wait 5.5");
        Assert.True(StaticStatus_Mission.NowMission.nowEnemyNumber > left);
    }

    [Fact]
    public void ASkillBulletHitsTwoOrThreeTimes()
    {
        // Level-80 enemies survive many hits, so each bullet's damage can be read as an HP
        // difference.
        StaticStatus_Mission.NowMission.minLevel = StaticStatus_Mission.NowMission.maxLevel = 80;
        StartPlay();
        ValneRia_EnemyStatusController enemy = Host.FindAll<ValneRia_EnemyStatusController>()[0];
        GameObject skillBullet = Hero.GetComponent<ValneRia_CharacterAttackController>().skillBullet;
        double attack = StaticStatus_ResultPlayerAbility.resultAttack;
        var hits = new HashSet<double>();
        // Fires twelve bullets and measures each over 0.3 s. The set of distinct drops must be
        // exactly 2 × attack and 3 × attack, so both amounts must occur and no other may.
        for (int i = 0; i < 12; i++)
        {
            double hp = (double)Private(enemy, "HP");
            Object.Instantiate(skillBullet, enemy.transform.position, Quaternion.identity);
            Do("wait 0.3");
            hits.Add(hp - (double)Private(enemy, "HP"));
        }
        Assert.Equal(new[] { 2 * attack, 3 * attack }, hits.OrderBy(h => h));
    }

    [Fact]
    public void TwoBulletsInOneFrameKillAnEnemyOnce()
    {
        // Level-1 enemies die from one bullet, so two bullets at one spot in one frame check that
        // a death is rewarded only once.
        StaticStatus_Mission.NowMission.minLevel = StaticStatus_Mission.NowMission.maxLevel = 1;
        StartPlay();
        List<ValneRia_EnemyStatusController> all = Host.FindAll<ValneRia_EnemyStatusController>();
        GameObject skillBullet = Hero.GetComponent<ValneRia_CharacterAttackController>().skillBullet;
        double gold = StaticStatus_Game.nowGold;
        int enemies = StaticStatus_Mission.NowMission.nowEnemyNumber;
        Object.Instantiate(skillBullet, all[0].transform.position, Quaternion.identity);
        Object.Instantiate(skillBullet, all[0].transform.position, Quaternion.identity);
        Do("wait 0.1");
        // Destroyed Unity objects compare equal to null, so this counts the enemies removed in
        // that 0.1 s.
        int killed = all.Count(e => e == null);
        Assert.InRange(killed, 1, all.Count);
        // Gold rises by exactly Gold(1) per dead enemy, and the enemy count falls by the same
        // number. For example, two kills add 2 × Gold(1) and remove two.
        Assert.Equal(gold + killed * DinoEquationFormula.DF_Enemy.Gold(1), StaticStatus_Game.nowGold);
        Assert.Equal(enemies - killed, StaticStatus_Mission.NowMission.nowEnemyNumber);
    }

    [Fact]
    public void SkillGoesOutBelowOneSkillsEnergyAndComesBackAtTwenty()
    {
        // Level 17 lets the skill turn on, unlike the starting level used in
        // SkillButtonDoesNothingBelowItsLevel.
        Saved(() => StaticStatus_Player.NowPlayer.nowLevel = 17);
        StartPlay();
        Do("tap Skill_button");
        double full = Energy;
        // Eight skill attacks take 15 energy each, 120 in all, compared after rounding to whole
        // numbers.
        for (int i = 0; i < 8; i++) Do("tap Attack_button", "wait 0.4");
        Assert.True(StaticStatus_Player.NowPlayer.isUsingSkill);
        Assert.Equal(full - 8 * 15, Energy, 0);
        // The ninth attack leaves too little energy, so the skill switches off and the button
        // reports off.
        Do("tap Attack_button", "wait 0.4");
        Assert.False(StaticStatus_Player.NowPlayer.isUsingSkill);
        Assert.Contains("Skill_button is off", Do("tap Skill_button"));
        // Two seconds later the button is still disabled. After four seconds energy is at least 20
        // and the skill can be turned on again.
        Do("wait 2");
        Assert.False(Find("Skill_button").GetComponent<Button>().interactable);
        Do("wait 2");
        Assert.True(Energy >= 20);
        Do("tap Skill_button");
        Assert.True(StaticStatus_Player.NowPlayer.isUsingSkill);
    }

    [Fact]
    public void SkillButtonDoesNothingBelowItsLevel()
    {
        StartPlay();
        // At the starting level the skill tap has no effect: the attack runs without the skill and
        // energy stays at its maximum.
        Do("tap Skill_button", "tap Attack_button", "wait 0.5");
        Assert.False(StaticStatus_Player.NowPlayer.isUsingSkill);
        Assert.Equal(StaticStatus_ResultPlayerAbility.resultEnergy, Energy);
    }

    [Fact]
    public void EnemiesStrikeAfterTheirSpeciesDelayAndTheHeroBleedsBelowAFifth()
    {
        StartPlay();
        // Calls the non-public CalculateDelayAttackTime through reflection on every prefab in each
        // spawner's enemy and boss lists. A prefab without an enemy controller uses its boss
        // controller instead. Every delay must lie between 0.5 and 0.9 s.
        foreach (ValneRia_SpawnEnemyAndBossController s in Host.FindAll<ValneRia_SpawnEnemyAndBossController>())
            foreach (GameObject prefab in s.enemyList.Concat(s.bossList))
            {
                MonoBehaviour controller = (MonoBehaviour)prefab.GetComponent<ValneRia_EnemyController>() ?? prefab.GetComponent<ValneRia_BossController>();
                float delay = (float)controller.GetType().GetMethod("CalculateDelayAttackTime", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(controller, null);
                Assert.InRange(delay, 0.5f, 0.9f);
            }
        double full = HeroHP;
        // By 1.2 s after the growl an enemy hit has landed and a hero damage text is shown.
        Do("tap Growl_button", "wait 1.2");
        Assert.True(HeroHP < full);
        Assert.Contains("HeroDamage_text: -", Do("show"));
        // Waits up to 20 s for HP to fall below a fifth of full. After that the blood overlay must
        // exist and BleedBehavior must report blood.
        for (int i = 0; i < 200 && HeroHP >= full * 0.2; i++) Do("wait 0.1");
        Assert.NotNull(Find("Blood_overlay"));
        Assert.True(BleedBehavior.BloodAmount > 0);
    }

    [Fact]
    public void TheFountainHealsAndGoesAfter25SecondsOfUseAndEnemiesFleeIt()
    {
        StartPlay();
        GameObject fountain = Find("HealingFountain");
        // The hero is damaged first so that healing can be seen, then placed on the fountain.
        StaticValneRia_CharacterStatusController.GetDamageFromEnemy(200);
        double hurt = HeroHP;
        Hero.transform.position = fountain.transform.position;
        Do("wait 1");
        Assert.True(HeroHP > hurt);
        Assert.NotNull(Find("Heal_effect"));
        // Nine seconds on the fountain restore the full result HP.
        Do("wait 8");
        Assert.Equal(StaticStatus_ResultPlayerAbility.resultHP, HeroHP);

        ValneRia_EnemyStatusController enemy = Host.FindAll<ValneRia_EnemyStatusController>()[0];
        // An enemy placed 4 units from the fountain runs: its agent speed equals the controller's
        // run speed.
        enemy.transform.position = fountain.transform.position + Vector3.right * 4;
        Do("wait 0.1");
        Assert.Equal(enemy.enemyController.speedRun, enemy.GetComponent<NavMeshAgent>().speed);

        // Timing starts when the hero arrived. At 24.1 s the fountain is still there, and at 25.6
        // s both it and the heal effect are gone, which brackets 25 s of use.
        Do("wait 15");
        Assert.NotNull(Find("HealingFountain"));
        Do("wait 1.5");
        Assert.Null(Find("HealingFountain"));
        Assert.Null(Find("Heal_effect"));
    }

    [Fact]
    public void AnExpLevelUpInPlayHealsFullyAndSaves()
    {
        // The hero starts with 99 EXP and takes 100 damage, then kills until it leaves level 1,
        // trying at most 20 attacks.
        Saved(() => StaticStatus_Player.NowPlayer.nowExp = 99);
        StartPlay();
        StaticValneRia_CharacterStatusController.GetDamageFromEnemy(100);
        Do("tap Growl_button", "wait 3");
        for (int i = 0; i < 20 && StaticStatus_Player.NowPlayer.nowLevel == 1; i++) Do("tap Attack_button", "wait 0.5");
        Assert.Equal("LV.2", TextOf("Level_text"));
        // The level-up restores HP to the new full result HP.
        Assert.Equal(StaticStatus_ResultPlayerAbility.resultHP, HeroHP);
        // A new run that loads the save still sees level 2.
        NewRun();
        Utility_SaveLoadGame.LoadData();
        Assert.Equal(2, StaticStatus_Player.NowPlayer.nowLevel);
    }

    [Fact]
    public void CameraAndWorldEffects()
    {
        StartPlay();
        // The skybox rotation is set to 330 degrees.
        Assert.Equal(330f, RenderSettings.skybox.GetFloat("_Rotation"));
        // Two shake events within a second raise the camera's shake count to at least six.
        Do("event MainCamera ShakeFootStep", "event MainCamera ShakeSkill_2", "wait 1");
        Assert.True(Find("MainCamera").GetComponent<Thinksquirrel.CShake.CameraShake>().shakeCount >= 6);

        Vector3 rest = Find("CameraRig").transform.localPosition;
        // By 0.45 s after a growl the camera rig has left its resting local position.
        Do("tap Growl_button", "wait 0.45");
        Assert.NotEqual(rest, Find("CameraRig").transform.localPosition);

        // After the circle starts, the camera's local x and y offset has length 0.4, checked to
        // three decimals, and z is ignored.
        Do("event MainCamera StartMoveCameraCircle", "wait 0.3");
        Vector3 circle = Find("MainCamera").transform.localPosition;
        Assert.Equal(0.4f, new Vector3(circle.x, circle.y, 0).magnitude, 3);

        Do("wait 2");
        // The HP canvas turns with the camera: both y angles match to one decimal.
        GameObject canvas = Host.ActiveObjects().First(g => g.name == "HPCanvas");
        Assert.Equal(Find("MainCamera").transform.eulerAngles.y, canvas.transform.eulerAngles.y, 1);

        // Even one point of damage makes the hero bleed and creates a hero damage text. The last
        // one found rises during the next 0.1 s.
        StaticValneRia_CharacterStatusController.GetDamageFromEnemy(1);
        Assert.True(BleedBehavior.BloodAmount > 0);
        GameObject damage = Host.ActiveObjects().Last(g => g.name == "HeroDamage_text");
        float y = damage.transform.position.y;
        Do("wait 0.1");
        Assert.True(damage.transform.position.y > y);
    }
}
