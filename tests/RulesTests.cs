// The shared rules that both scenes rest on: units, formulas, EXP, gem price, save and load.
using System.IO;
using Xunit;

/// <summary>
/// Checks the shared helpers by calling them directly, with no scene input. It covers number
/// formatting with unit suffixes, the per-level formulas, EXP level-up, the gem price lookup and
/// the save file round trip. Each test sets the static status fields it needs, then calls LoadData,
/// SaveData or a Utility_Player method and reads the static results.
/// FirstStartWithNoSaveGivesDefaults requires that no save file exists in dataDir when it begins.
/// </summary>
public class RulesTests : GameTest
{
    [Fact]
    public void NumbersShortenAtEachUnitStep()
    {
        // Below 1000 the value is cut to a whole number, not rounded, so 999.7 shows as 999.
        Assert.Equal("999", ChangeNumberToUnit.ChangeToUnit(999.7));
        // From 1000 up the value is divided by the unit and shown with two decimals: 1250 gives
        // 1.25K and 1150 gives 1.15K.
        Assert.Equal("1.25K", ChangeNumberToUnit.ChangeToUnit(1250));
        Assert.Equal("1.15K", ChangeNumberToUnit.ChangeToUnit(1150));
        // 999999 gives 999.99K, not 1000.00K, so the decimals are cut too. M, B and T follow, each
        // a factor of 1000 above the last.
        Assert.Equal("999.99K", ChangeNumberToUnit.ChangeToUnit(999999));
        Assert.Equal("3.40M", ChangeNumberToUnit.ChangeToUnit(3400000));
        Assert.Equal("5.00B", ChangeNumberToUnit.ChangeToUnit(5e9));
        Assert.Equal("7.10T", ChangeNumberToUnit.ChangeToUnit(7.1e12));
    }

    [Fact]
    public void FormulasGrowWithLevel()
    {
        System.Func<int, double>[] formulas = {
            DinoEquationFormula.DF_Enemy.HP, DinoEquationFormula.DF_Enemy.Attack, DinoEquationFormula.DF_Enemy.Gold, DinoEquationFormula.DF_Enemy.EXP,
            DinoEquationFormula.DF_Player.HP, DinoEquationFormula.DF_Player.Attack, DinoEquationFormula.DF_Player.Energy, DinoEquationFormula.DF_Player.EXP,
            DinoEquationFormula.DF_Ability.HP, DinoEquationFormula.DF_Ability.Attack, DinoEquationFormula.DF_Ability.Energy, DinoEquationFormula.DF_Ability.Cost };
        // Each of the twelve formulas must be positive and strictly rising: levels 1 to 99 are
        // checked positive, and each is compared with the level after it, up to 100.
        foreach (var f in formulas)
            for (int level = 1; level < 100; level++) Assert.True(f(level + 1) > f(level) && f(level) > 0);
    }

    [Fact]
    public void ExpLevelUpCarriesTheRestAndStopsAtTheTop()
    {
        // Loading first gives the starting player, so maxExp here is the requirement for leaving
        // level 1.
        Utility_SaveLoadGame.LoadData();
        double maxExp = StaticStatus_Player.NowPlayer.maxExp;
        // maxExp + 7 EXP levels up once, to 2, and keeps the 7 left over. The new maxExp and
        // baseHP come from the level-2 formulas.
        StaticStatus_Player.NowPlayer.nowExp = maxExp + 7;
        Utility_Player.CheckExpLevelUp();
        Assert.True(Utility_Player.isLevelUp);
        Assert.Equal(2, StaticStatus_Player.NowPlayer.nowLevel);
        Assert.Equal(7, StaticStatus_Player.NowPlayer.nowExp);
        Assert.Equal(DinoEquationFormula.DF_Player.EXP(2), StaticStatus_Player.NowPlayer.maxExp);
        Assert.Equal(DinoEquationFormula.DF_Player.HP(2), StaticStatus_Player.NowPlayer.baseHP);

        // With only 7 EXP, a second check does not level up and sets isLevelUp back to false.
        Utility_Player.CheckExpLevelUp();
        Assert.False(Utility_Player.isLevelUp);

        // EXP(2) + EXP(3) + 5 passes two thresholds in one call. Going from 2 to 3 spends EXP(2),
        // and going from 3 to 4 spends EXP(3), leaving 5.
        StaticStatus_Player.NowPlayer.nowExp = DinoEquationFormula.DF_Player.EXP(2) + DinoEquationFormula.DF_Player.EXP(3) + 5;
        Utility_Player.CheckExpLevelUp();
        Assert.True(Utility_Player.isLevelUp);
        Assert.Equal(4, StaticStatus_Player.NowPlayer.nowLevel);
        Assert.Equal(5, StaticStatus_Player.NowPlayer.nowExp);

        // At maxLevel even 1e9 EXP gives no level-up, the level stays at the top, and
        // CalculateExpPercent returns 100.
        StaticStatus_Player.NowPlayer.nowLevel = StaticStatus_Player.NowPlayer.maxLevel;
        StaticStatus_Player.NowPlayer.nowExp = 1e9;
        Utility_Player.CheckExpLevelUp();
        Assert.False(Utility_Player.isLevelUp);
        Assert.Equal(StaticStatus_Player.NowPlayer.maxLevel, StaticStatus_Player.NowPlayer.nowLevel);
        Assert.Equal(100f, Utility_Player.CalculateExpPercent());
    }

    [Fact]
    public void GemPriceIsReadFromBuyGemByBlockOfTen()
    {
        // The price is buyGem[level / 10] with integer division. Level 9 reads index 0, which is
        // 0. Level 10 reads index 1, which is 11. Level 99 reads index 9, which is 99.
        StaticWord.buyGem = new[] { 0, 11, 22, 33, 44, 55, 66, 77, 88, 99, 110, 121 };
        StaticStatus_Player.NowPlayer.nowLevel = 9;
        Assert.Equal(0, Utility_Player.CalculateGemRequired());
        StaticStatus_Player.NowPlayer.nowLevel = 10;
        Assert.Equal(11, Utility_Player.CalculateGemRequired());
        StaticStatus_Player.NowPlayer.nowLevel = 99;
        Assert.Equal(99, Utility_Player.CalculateGemRequired());
    }

    [Fact]
    public void SaveThenLoadGivesBackEveryFieldAndTheDerivedValues()
    {
        // Loads a full state first, then changes values in every saved group: game currency,
        // player, characters, abilities and missions.
        Utility_SaveLoadGame.LoadData();
        StaticStatus_Game.nowGold = 1234;
        StaticStatus_Game.nowGem = 56;
        StaticStatus_Player.NowPlayer.nowCharacterIndex = 1;
        StaticStatus_Player.NowPlayer.nowLevel = 12;
        StaticStatus_Player.NowPlayer.nowExp = 78;
        StaticStatus_Player.Character_2.isUnlock = true;
        StaticStatus_Player.Ability_HP.level = 3;
        StaticStatus_Player.Ability_Attack.level = 4;
        StaticStatus_Player.Ability_Energy.level = 5;
        StaticStatus_Mission.Mission_1.isCleared = true;
        StaticStatus_Mission.Mission_2.isCleared = true;
        StaticStatus_Mission.Mission_12.isCleared = true;
        Utility_SaveLoadGame.SaveData();

        // Loading after NewRun must return each changed value.
        NewRun();
        Utility_SaveLoadGame.LoadData();
        Assert.True(StaticStatus_Game.isLoadData);
        Assert.Equal(1234, StaticStatus_Game.nowGold);
        Assert.Equal(56, StaticStatus_Game.nowGem);
        Assert.Equal(1, StaticStatus_Player.NowPlayer.nowCharacterIndex);
        Assert.Equal(12, StaticStatus_Player.NowPlayer.nowLevel);
        Assert.Equal(78, StaticStatus_Player.NowPlayer.nowExp);
        // Character 1 stays unlocked beside the newly unlocked character 2.
        Assert.True(StaticStatus_Player.Character_1.isUnlock && StaticStatus_Player.Character_2.isUnlock);
        Assert.Equal(new[] { 3, 4, 5 }, new[] { StaticStatus_Player.Ability_HP.level, StaticStatus_Player.Ability_Attack.level, StaticStatus_Player.Ability_Energy.level });
        Assert.True(StaticStatus_Mission.Mission_1.isCleared && StaticStatus_Mission.Mission_2.isCleared && StaticStatus_Mission.Mission_12.isCleared);
        Assert.False(StaticStatus_Mission.Mission_3.isCleared);
        // nowUnlockMission counts cleared missions from the start. Missions 1 and 2 are cleared
        // and 3 is not, so it is 3, and the cleared mission 12 does not raise it.
        Assert.Equal(3, StaticStatus_Mission.NowMission.nowUnlockMission);
        // Derived values are rebuilt on load. baseAttack and maxExp come from level 12. nowAbility
        // comes from the ability level, 3. nextAbility comes from one level above the current one:
        // 4 + 1 = 5. costUpgrade comes from the current level, 5.
        Assert.Equal(DinoEquationFormula.DF_Player.Attack(12), StaticStatus_Player.NowPlayer.baseAttack);
        Assert.Equal(DinoEquationFormula.DF_Player.EXP(12), StaticStatus_Player.NowPlayer.maxExp);
        Assert.Equal(DinoEquationFormula.DF_Ability.HP(3), StaticStatus_Player.Ability_HP.nowAbility);
        Assert.Equal(DinoEquationFormula.DF_Ability.Attack(5), StaticStatus_Player.Ability_Attack.nextAbility);
        Assert.Equal(DinoEquationFormula.DF_Ability.Cost(5), StaticStatus_Player.Ability_Energy.costUpgrade);
    }

    [Fact]
    public void FirstStartWithNoSaveGivesDefaults()
    {
        // With no save file, LoadData fills defaults: level 1, only the first character, ability
        // level 1, only mission 1 open, and some gold and gems.
        Assert.False(File.Exists(Path.Combine(dataDir, "SaveStatus_DinoGame.xml")));
        Utility_SaveLoadGame.LoadData();
        Assert.Equal(1, StaticStatus_Player.NowPlayer.nowLevel);
        Assert.Equal(0, StaticStatus_Player.NowPlayer.nowCharacterIndex);
        Assert.True(StaticStatus_Player.Character_1.isUnlock);
        Assert.False(StaticStatus_Player.Character_2.isUnlock);
        Assert.Equal(1, StaticStatus_Player.Ability_HP.level);
        Assert.Equal(1, StaticStatus_Mission.NowMission.nowUnlockMission);
        Assert.True(StaticStatus_Game.nowGold > 0 && StaticStatus_Game.nowGem > 0);
    }
}
