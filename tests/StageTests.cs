// A mission played from start to end (boss, stage clear, game over), and the progress kept.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays whole missions from the home screen to their end and checks what is kept afterwards. The
/// cases are a boss kill, a boss-only mission, the hero's death, a second run, and saving on pause
/// or quit. Tests raise the hero's level or mark missions cleared through Saved before Start, so
/// the mission buttons they tap are open. They then drive play with Do and follow the boss through
/// Boss. Saved progress is proven by changing memory, or by calling NewRun, and then calling
/// LoadData.
/// </summary>
public class StageTests : GameTest
{
    /// <summary>
    /// Returns the first boss found, or null once none remains; the loops below use null as their
    /// stop condition.
    /// </summary>
    static ValneRia_BossStatusController Boss { get { return Host.FindAll<ValneRia_BossStatusController>().FirstOrDefault(); } }

    /// <summary>A hero strong enough to end mission 1 quickly: level 17 with the skill on.</summary>
    void StartStrongHero()
    {
        Saved(() => StaticStatus_Player.NowPlayer.nowLevel = 17);
        Start();
    }

    [Fact]
    public void KillingTheBossClearsMissionOneAndOpensMissionTwo()
    {
        StartStrongHero();
        // Turns the skill on, then growls. At most nine attacks 0.5 s apart must kill the boss.
        Do("tap Mission_button", "tap Mission_1_button", "wait 1", "tap MissionDetailClose_button", "wait 2", "tap Skill_button", "tap Growl_button", "wait 3");
        for (int i = 0; i < 9 && Boss != null; i++) Do("tap Attack_button", "wait 0.5");
        Assert.Null(Boss);
        // The boss kill slows time to 0.2, marks mission 1 cleared and removes the attack button.
        Assert.Equal(0.2f, Time.timeScale);
        Assert.True(StaticStatus_Mission.Mission_1.isCleared);
        Assert.Null(Find("Attack_button"));
        Do("wait 7");
        Assert.NotNull(Find("StageClear_effect"));
        // Resetting the flag in memory and then loading brings it back, so the clear was already
        // saved, with mission 2 now open.
        StaticStatus_Mission.Mission_1.isCleared = false;
        Utility_SaveLoadGame.LoadData();
        Assert.True(StaticStatus_Mission.Mission_1.isCleared);
        Assert.Equal(2, StaticStatus_Mission.NowMission.nowUnlockMission);

        // Eight more seconds return to home. There mission 1 shows as cleared, mission 2 as a
        // button and mission 3 as locked.
        Do("wait 8");
        Assert.Equal("DinoSimulator_Home", Host.sceneName);
        Do("tap Mission_button");
        Assert.NotNull(Find("Mission_1_clear"));
        Assert.NotNull(Find("Mission_2_button"));
        Assert.NotNull(Find("Mission_3_lock"));
    }

    [Fact]
    public void ABossOnlyMissionSpawnsNoEnemyAndItsBossComesAtTheHero()
    {
        // Clearing missions 1 and 2 opens mission 3, which has a boss and spawns no enemies.
        Saved(() => { StaticStatus_Mission.Mission_1.isCleared = true; StaticStatus_Mission.Mission_2.isCleared = true; });
        Start();
        Do("tap Mission_button", "tap Mission_3_button", "wait 1");
        Assert.Equal("DinoSimulator_Play_3", Host.sceneName);
        Assert.NotNull(Find("WRAITHSPEARMAN_Detail"));
        Do("tap MissionDetailClose_button", "wait 1");
        Assert.Empty(Host.FindAll<ValneRia_EnemyStatusController>());
        // One second after the panel closes, the boss is level 20 and in its Attack state. It is
        // within 3.5 of the hero and has already hurt it.
        Assert.Equal(20, (int)Private(Boss, "level"));
        Assert.Equal("Attack", Private(Boss.bossController, "nowState").ToString());
        Assert.True(Vector3.Distance(Boss.transform.position, StaticStatus_ValneRiaObject.player.transform.position) < 3.5f);
        Assert.True((double)Private(StaticValneRia_CharacterStatusController.characterStatusController, "nowHP") < StaticStatus_ResultPlayerAbility.resultHP);
        // Ten seconds later still no enemy has spawned.
        Do("wait 10");
        Assert.Empty(Host.FindAll<ValneRia_EnemyStatusController>());
    }

    [Fact]
    public void AHeroKilledByEnemiesEndsTheGameAndGoesHomeWithTheDeathCounted()
    {
        Start();
        // A starting-level hero growls in mission 1 to draw the enemies, then polls up to 30 s for
        // the death effect.
        Do("tap Mission_button", "tap Mission_1_button", "wait 1", "tap MissionDetailClose_button", "wait 1", "tap Growl_button");
        for (int i = 0; i < 300 && Find("Die_effect") == null; i++) Do("wait 0.1");
        Assert.Contains("Die_effect: HERO DOWN", Do("show"));
        Do("wait 0.3");
        // By 0.3 s after death the game over effect is on, the player object is gone and a save
        // file exists.
        Assert.NotNull(Find("GameOver_effect"));
        Assert.Null(Find("Player"));
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(dataDir, "SaveStatus_DinoGame.xml")));
        // By 7.1 s dieCount is 1 and the fade overlay's color has a w component above zero. After
        // the move home, dieCount is still 1 and mission 1 is still not cleared.
        Do("wait 7.1");
        Assert.Equal(1, StaticStatus_Game.dieCount);
        Assert.True(Find("Fade_overlay").GetComponent<UnityEngine.UI.Image>().color.w > 0);
        Do("wait 1");
        Assert.Equal("DinoSimulator_Home", Host.sceneName);
        Assert.Equal(1, StaticStatus_Game.dieCount);
        Assert.False(StaticStatus_Mission.Mission_1.isCleared);
    }

    [Fact]
    public void ABossKillAfterTheHerosDeathDoesNotClear()
    {
        StartStrongHero();
        Do("tap Mission_button", "tap Mission_1_button", "wait 1", "tap MissionDetailClose_button", "wait 1");
        // A million damage kills the hero before three skill bullets reach the boss. The boss must
        // survive, and neither clear flag may be set.
        StaticValneRia_CharacterStatusController.GetDamageFromEnemy(1e6);
        GameObject skillBullet = StaticStatus_ValneRiaObject.player.GetComponent<ValneRia_CharacterAttackController>().skillBullet;
        for (int i = 0; i < 3; i++) Object.Instantiate(skillBullet, Boss.transform.position, Quaternion.identity);
        Do("wait 0.1");
        Assert.NotNull(Boss);
        Assert.False(StaticStatus_Mission.NowMission.isCleared);
        Assert.False(StaticStatus_Mission.Mission_1.isCleared);
    }

    [Fact]
    public void TheClearMarksThePlayedMissionAndOpensTheNext()
    {
        // Level 40 with missions 1 to 3 cleared opens mission 4, and nowUnlockMission reads 4
        // while it is played.
        Saved(() => { StaticStatus_Player.NowPlayer.nowLevel = 40; StaticStatus_Mission.Mission_1.isCleared = StaticStatus_Mission.Mission_2.isCleared = StaticStatus_Mission.Mission_3.isCleared = true; });
        Start();
        Do("tap Mission_button", "tap Mission_4_button", "wait 1", "tap MissionDetailClose_button", "wait 1");
        Assert.Equal(4, StaticStatus_Mission.NowMission.nowUnlockMission);
        Assert.Equal(30, (int)Private(Boss, "level"));
        // The level-30 boss has three times the enemy HP formula: maxHP = 3 × HP(30).
        Assert.Equal(DinoEquationFormula.DF_Enemy.HP(30) * 3, (double)Private(Boss, "maxHP"));
        GameObject skillBullet = StaticStatus_ValneRiaObject.player.GetComponent<ValneRia_CharacterAttackController>().skillBullet;
        // Fires up to twenty skill bullets 0.25 s apart. The kill marks mission 4 and NowMission
        // cleared and opens mission 5, which stays uncleared.
        for (int i = 0; i < 20 && Boss != null; i++) { Object.Instantiate(skillBullet, Boss.transform.position, Quaternion.identity); Do("wait 0.25"); }
        Assert.True(StaticStatus_Mission.Mission_4.isCleared && StaticStatus_Mission.NowMission.isCleared);
        Assert.False(StaticStatus_Mission.Mission_5.isCleared);
        Assert.Equal(5, StaticStatus_Mission.NowMission.nowUnlockMission);
    }

    [Fact]
    public void ASecondRunStartsWithWhatTheFirstLeft()
    {
        Start();
        // Buys the gem pack, upgrades EXP twice and attack once, and selects the next character.
        // It then records the text of the home screen and the upgrade screen.
        Utility_BuyItem.BuyGemPack("ultimateCharacter");
        Do("tap Upgrade_button", "tap ExpUpgrade_button", "tap ExpUpgrade_button", "tap AttackUpgrade_button", "tap UpgradeClose_button",
           "tap Character_button", "wait 2", "tap Next_button", "tap Select_button", "tap Back_button", "wait 2");
        // The SelectStage model line differs between runs, DEMON LORD before and LICH MAGE after,
        // so it is removed from each snapshot. Everything else must match, including the main-menu
        // model, attack level 2 and LV. 3.
        string before = Do("show", "tap Upgrade_button", "show").Replace("SelectStage/Model: DEMON LORD", "");

        NewRun();
        Start();
        Assert.Equal(before, Do("show", "tap Upgrade_button", "show").Replace("SelectStage/Model: LICH MAGE", ""));
        Assert.Contains("MainMenuStage/Model: DEMON LORD", before);
        Assert.Contains("AttackLevel_text: 2", before);
        Assert.Contains("Level_text: LV. 3", before);
    }

    [Fact]
    public void PausingAndQuittingThePlaySceneSave()
    {
        Start("DinoSimulator_Play_1");
        StaticStatus_Game.nowGold = 4321;
        // The pause command saves: gold set after the scene started is read back after a new run.
        Do("pause");
        NewRun();
        Utility_SaveLoadGame.LoadData();
        Assert.Equal(4321, StaticStatus_Game.nowGold);

        Start("DinoSimulator_Play_1");
        StaticStatus_Game.nowGold = 5678;
        // Sending OnApplicationQuit saves in the same way.
        Host.Send("OnApplicationQuit");
        NewRun();
        Utility_SaveLoadGame.LoadData();
        Assert.Equal(5678, StaticStatus_Game.nowGold);
    }
}
