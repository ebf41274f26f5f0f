// The home scene, run through the example's scene as the player taps it.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests : GameTest
{
    [Fact]
    public void FirstStartShowsDefaultsAndASecondStartRestoresThem()
    {
        Start();
        Assert.Contains("MainMenuStage/Model: LICH MAGE", Do("show"));
        // The first start gives 1000 gold, shown as "1.00K", and 2000 gems.
        Assert.Equal("1.00K", TextOf("Gold_text"));
        Assert.Equal("2000", TextOf("Gem_text"));
        Assert.NotEqual("", PlayerPrefs.GetString("firstTimePlay"));
        Do("tap Mission_button");
        Assert.NotNull(Find("Mission_1_button"));
        Assert.Null(Find("Mission_2_button"));
        Assert.NotNull(Find("Mission_2_lock"));
        Do("tap MissionClose_button", "tap Upgrade_button");
        Assert.Equal("LV. 1", TextOf("Level_text"));
        Do("tap ExpUpgrade_button", "tap UpgradeClose_button", "tap Setting_button", "tap Music_toggle");
        Assert.True(Find("Music").GetComponent<AudioSource>().mute);

        // A new run with the same data folder, so mute and level 2 must come back from the saved
        // data alone.
        NewRun();
        Start();
        Assert.True(Find("Music").GetComponent<AudioSource>().mute);
        Do("tap Upgrade_button");
        Assert.Equal("LV. 2", TextOf("Level_text"));
        Do("tap UpgradeClose_button", "tap Setting_button");
        Assert.False(Find("Music_toggle").GetComponent<Toggle>().isOn);
    }

    [Fact]
    public void EffectsToggleMutesAndTheStoreButtonsOpenTheirAddresses()
    {
        Start();
        Do("tap Setting_button", "tap Sound_toggle");
        Assert.True(AudioListener.pause);
        Assert.Equal(1, PlayerPrefs.GetInt("isMuteSFX"));
        string printed = Do("tap Rate_button", "tap MoreGames_button");
        Assert.Contains("OpenURL: " + StaticWord.androidMarket, printed);
        Assert.Contains("OpenURL: market://search?q=pub:", printed);
    }

    [Fact]
    public void LevelUpWithGemsUpToMaxAndTheMedal()
    {
        // From level 98 the price is 600 gems. Two level-ups take 1300 to 700 and then to 100.
        Saved(() => { StaticStatus_Player.NowPlayer.nowLevel = 98; StaticStatus_Player.NowPlayer.nowExp = 50; StaticStatus_Game.nowGem = 1300; });
        Start();
        Do("tap Upgrade_button");
        Assert.Equal("600", TextOf("ExpUpgradeButton_text"));
        Do("tap ExpUpgrade_button");
        Assert.Equal("LV. 99", TextOf("Level_text"));
        Assert.Equal("EXP : 99.99%", TextOf("Exp_text"));
        // Levelling up with gems sets exp back to 0.
        Assert.Equal(0, StaticStatus_Player.NowPlayer.nowExp);
        Assert.Equal("700", TextOf("Gem_text"));
        Do("wait 2", "tap ExpUpgrade_button", "wait 2");
        // Level 100 is the top: the medal shows and the level-up button is gone.
        Assert.Equal("LV. 100", TextOf("Level_text"));
        Assert.Equal("EXP : MAX", TextOf("Exp_text"));
        Assert.NotNull(Find("Medal"));
        Assert.Null(Find("ExpUpgrade_button"));
        Assert.Equal("100", TextOf("Gem_text"));
    }

    [Fact]
    public void LevelUpWithTooFewGemsDoesNothing()
    {
        // 199 gems is below the price at level 10, so neither the level nor the gems change.
        Saved(() => { StaticStatus_Player.NowPlayer.nowLevel = 10; StaticStatus_Game.nowGem = 199; });
        Start();
        Do("tap Upgrade_button", "tap ExpUpgrade_button");
        Assert.Equal("LV. 10", TextOf("Level_text"));
        Assert.Equal("199", TextOf("Gem_text"));
        Assert.Equal(10, StaticStatus_Player.NowPlayer.nowLevel);
    }

    [Fact]
    public void AbilityUpgradesPayGoldUpToThePlayersLevelAndMoveTheBadge()
    {
        Start();
        Do("tap Upgrade_button");
        // An ability can't pass the player's level, so at level 1 HP already shows Max.
        Assert.Equal("Max", TextOf("HPUpgradeButton_text"));
        Assert.Null(Find("UpgradeBadge"));
        Do("tap HPUpgrade_button");
        Assert.Equal("1", TextOf("HPLevel_text"));

        Do("tap ExpUpgrade_button");
        Assert.NotNull(Find("UpgradeBadge"));
        Assert.Equal("Upgrade", TextOf("HPUpgradeButton_text"));
        // After the level-up to 2, one HP level costs 100 gold: 1000 goes to 900.
        Do("tap HPUpgrade_button");
        Assert.Equal("2", TextOf("HPLevel_text"));
        Assert.Equal("900", TextOf("Gold_text"));
        Assert.Equal("HP : " + (DinoEquationFormula.DF_Player.HP(2) + DinoEquationFormula.DF_Ability.HP(2)), TextOf("HPNow_text"));
        Assert.Equal("Max", TextOf("HPUpgradeButton_text"));
        Assert.NotNull(Find("UpgradeBadge"));
        Do("tap AttackUpgrade_button", "tap EnergyUpgrade_button");
        // Attack and energy cost 100 each: 900 goes to 700. With every ability at the player's
        // level, the badge goes.
        Assert.Equal("700", TextOf("Gold_text"));
        Assert.Null(Find("UpgradeBadge"));
        // Reloading shows that the upgrade was saved, not only shown.
        Utility_SaveLoadGame.LoadData();
        Assert.Equal(2, StaticStatus_Player.Ability_Energy.level);
    }

    [Fact]
    public void AbilityUpgradeWithTooLittleGoldDoesNothing()
    {
        // 99 gold is one short of the 100 a level-1 upgrade costs.
        Saved(() => { StaticStatus_Player.NowPlayer.nowLevel = 5; StaticStatus_Game.nowGold = 99; });
        Start();
        Do("tap Upgrade_button", "tap HPUpgrade_button");
        Assert.Equal("1", TextOf("HPLevel_text"));
        Assert.Equal("99", TextOf("Gold_text"));
        Assert.Null(Find("UpgradeBadge"));
    }

    [Fact]
    public void GoldPackPaysGemsForTheGoldItsLabelPromises()
    {
        Start();
        Do("tap Shop_button");
        string label = TextOf("GoldPack_3_text");
        Do("tap GoldPack_3_button");
        // Pack 3 gives 80 times the gold of a level-1 enemy for 100 gems: 2000 goes to 1900.
        double promised = DinoEquationFormula.DF_Enemy.Gold(1) * 80;
        Assert.Equal("Receive " + ChangeNumberToUnit.ChangeToUnit(promised) + " gold immediately", label);
        Assert.Equal(1000 + promised, StaticStatus_Game.nowGold);
        Assert.Equal(ChangeNumberToUnit.ChangeToUnit(1000 + promised), TextOf("Gold_text"));
        Assert.Equal("1900", TextOf("Gem_text"));
        Assert.Null(Find("MiniGemShop"));
    }

    [Fact]
    public void TooFewGemsOpenTheMiniGemShopWhoseCounterFollowsTheGems()
    {
        // 39 gems is too few for pack 1, so no gold is paid and the mini gem shop opens instead.
        Saved(() => StaticStatus_Game.nowGem = 39);
        Start();
        Do("tap Shop_button", "tap GoldPack_1_button");
        Assert.Equal(1000, StaticStatus_Game.nowGold);
        Assert.Equal("39", TextOf("MiniGem_text"));
        Utility_BuyItem.BuyGemPack("pack_1");
        // pack_1 adds 80 gems: 39 + 80 = 119. The wait lets the counter show the new total.
        Do("wait 0.1");
        Assert.Equal("119", TextOf("MiniGem_text"));
    }

    [Fact]
    public void ExtraPacksCountDownFromTheFirstStartAndNothingIsSoldWhileUnpaid()
    {
        Start();
        Do("tap Shop_button");
        // The count follows the wall clock from the first start, so a slow machine may show a few seconds less.
        double left = TimeSpan.Parse(TextOf("ExtraPack_1_time")).TotalSeconds;
        // Extra pack 1 runs an hour (3600 s) from the first start, pack 2 a day (86400 s).
        Assert.InRange(left, 3590, 3599);
        Assert.InRange(TimeSpan.Parse(TextOf("ExtraPack_2_time")).TotalSeconds, 86390, 86399);
        Do("wait 3");
        Assert.InRange(left - TimeSpan.Parse(TextOf("ExtraPack_1_time")).TotalSeconds, 2, 4);
        Assert.Null(Find("ultimateCharacter_soldOut"));
        Assert.Null(Find("removeAds_soldOut"));
        Assert.Null(Find("ExtraPack_1_soldOut"));
    }

    [Fact]
    public void ExtraPackExpiresAndSoldOutWinsOverExpired()
    {
        // The first start is set to two hours ago, past pack 1's hour. buyExtra_2 marks pack 2 as
        // bought.
        PlayerPrefs.SetString("firstTimePlay", DateTime.Now.AddHours(-2).ToString());
        PlayerPrefs.SetInt("buyExtra_2", 1);
        Start();
        Do("tap Shop_button");
        Assert.Equal("EXPIRED", TextOf("ExtraPack_1_button"));
        Assert.Equal(1, PlayerPrefs.GetInt("expiredExtra_1"));
        Assert.Equal("SOLD OUT", TextOf("ExtraPack_2_button"));
    }

    [Fact]
    public void PaidGemPackGrantsAndFlags()
    {
        Start();
        Utility_BuyItem.BuyGemPack("pack_6");
        Utility_BuyItem.BuyGemPack("packExtra_1");
        Utility_BuyItem.BuyGemPack("ultimateCharacter");
        Utility_BuyItem.BuyGemPack("removeAds");
        Utility_BuyItem.BuyGemPack("no_such_pack");
        // pack_6 gives 7000 and packExtra_1 gives 800. The character, remove-ads and unknown packs
        // add no gems.
        Assert.Equal(2000 + 7000 + 800, StaticStatus_Game.nowGem);
        // This holds the 800 of packExtra_1, not the 7800 total.
        Assert.Equal(800, StaticStatus_Game.valueGemReward);
        Do("tap Shop_button");
        Assert.Equal("SOLD OUT", TextOf("ExtraPack_1_button"));
        Assert.NotNull(Find("ultimateCharacter_soldOut"));
        Assert.NotNull(Find("removeAds_soldOut"));
    }

    [Fact]
    public void CharacterSelectBrowsesAndChoosesWithTheCameraMove()
    {
        Start();
        Do("tap Character_button");
        Assert.Null(Find("MainMenu"));
        Do("wait 2");
        // Within two seconds the camera has moved to the select stage's view at (6, 1, -6).
        Assert.True(Vector3.Distance(Find("MainCamera").transform.position, new Vector3(6, 1, -6)) < 0.1f);
        Assert.NotNull(Find("Description_1"));
        Do("tap Next_button");
        Assert.Contains("SelectStage/Model: DEMON LORD", Do("show"));
        // The second character is locked at first, so it offers Unlock, not Select.
        Assert.NotNull(Find("Unlock_button"));
        Assert.Null(Find("Select_button"));
        Assert.NotNull(Find("Description_2"));
        Do("tap Previous_button", "tap Select_button", "tap Back_button", "wait 2");
        Assert.NotNull(Find("MainMenu"));
        Assert.Null(Find("SelectCharUI"));
        Assert.Contains("MainMenuStage/Model: LICH MAGE", Do("show"));
        // Going back and selecting the first character leaves the index at 0.
        Assert.Equal(0, StaticStatus_Player.NowPlayer.nowCharacterIndex);
    }

    [Fact]
    public void ChoosingTheUnlockedSecondCharacterDoublesTheStats()
    {
        Start();
        Utility_BuyItem.BuyGemPack("ultimateCharacter");
        double hp = StaticStatus_ResultPlayerAbility.resultHP;
        Do("tap Character_button", "wait 2", "tap Next_button", "tap Select_button");
        // The second character has twice the first one's HP.
        Assert.Equal(2 * hp, StaticStatus_ResultPlayerAbility.resultHP);
        Assert.Contains("MainMenuStage/Model: DEMON LORD", Do("show"));
        NewRun();
        // The choice survives a new run through the save.
        Utility_SaveLoadGame.LoadData();
        Assert.Equal(1, StaticStatus_Player.NowPlayer.nowCharacterIndex);
    }

    [Fact]
    public void MissionTilesAndTheTapCopyTheMissionAndLoadItsScene()
    {
        // Clearing mission 1 opens mission 2. Mission 3 stays locked.
        Saved(() => StaticStatus_Mission.Mission_1.isCleared = true);
        Start();
        Do("tap Mission_button");
        Assert.NotNull(Find("Mission_1_clear"));
        Assert.NotNull(Find("Mission_2_button"));
        Assert.Null(Find("Mission_2_clear"));
        Assert.NotNull(Find("Mission_3_lock"));
        Do("tap Mission_2_button");
        Assert.Equal("DinoSimulator_Play_2", Host.sceneName);
        Assert.Equal(2, StaticStatus_Mission.NowMission.missionNumber);
        // Mission 2 covers levels 11 to 20 and has at most 10 enemies.
        Assert.Equal(11, StaticStatus_Mission.NowMission.minLevel);
        Assert.Equal(20, StaticStatus_Mission.NowMission.maxLevel);
        Assert.Equal(StaticStatus_Mission.Mission_2.enemyName, StaticStatus_Mission.NowMission.enemyName);
        Assert.Equal(new[] { "SPIDERVENOM_Boss" }, StaticStatus_Mission.NowMission.bossName);
        Assert.Equal(10, StaticStatus_Mission.NowMission.maxEnemyNumber);
        // The copy starts uncleared, whatever the saved mission says.
        Assert.False(StaticStatus_Mission.NowMission.isCleared);
    }
}
