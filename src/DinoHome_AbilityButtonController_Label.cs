/*
 * Drives one ability row (HP, Attack or Energy, chosen by buttonName) on the home screen. Each
 * time the row is enabled, SetLabel copies that ability's level, limits, cost and values from the
 * static player stores into private fields and redraws the label. It shows either the maxed layout
 * or the normal layout, which has a cost, a value preview and a button whose caption and sprites
 * depend on gold and player level. Upgrade_Button later reads those same cached fields to pick an
 * ultimate, evolve or upgrade call on the game controller, and then plays the matching effect.
 */
using UnityEngine.UI;
using UnityEngine;

public class DinoHome_AbilityButtonController_Label : MonoBehaviour {

    [Header("UI Object")]
    public Image Label_base;
    public Text level_text;
    public GameObject Label_cost;
    public GameObject Normal_text;
    public GameObject Ultimate_text;
    public GameObject Upgrade_button;

    [Header("Pic Change")]
    public Sprite Foreground_upgrade;
    public Sprite Foreground_notUpgrade;
    public Sprite Label_base_normal;
    public Sprite Label_base_ultimate;
    public Sprite FrameButton_upgrade;
    public Sprite FrameButton_notupgrade;

    [Header("GameCalculator")]
    public DinoHome_GameController gameController;
    public DinoHome_AbilityButtonController_Effect abilityButtonEffect;

    [Header("Button Name")]
    public string buttonName;

    /// <summary>
    /// These values are filled only by SetLabel, so Upgrade_Button acts on whatever was read at the
    /// last OnEnable.
    /// </summary>
    [Tooltip("Normal Variable")]
    private int level;
    private int maxLevel;
    private int stepLevel;
    private double nowAbility;
    private double nextAbility;
    private double costUpgrade;
    private string nowAbilityWord;
    private string nextAbilityWord;

    // Use this for initialization
    void OnEnable ()
    {
        SetLabel();
    }

    private void SetLabel()
    {
        // If buttonName matches none of the three names, the fields keep their previous values,
        // which are all zero on first use. In that case level 0 >= maxLevel 0, and the maxed
        // layout is shown.
        if (buttonName == "HP")
        {
            level = StaticStatus_Player.Ability_HP.level;
            maxLevel = StaticStatus_Player.Ability_HP.maxLevel;
            stepLevel = StaticStatus_Player.Ability_HP.stepLevel;
            nowAbility = StaticStatus_ResultPlayerAbility.AbilityHP_nowAbility;
            nextAbility = StaticStatus_ResultPlayerAbility.AbilityHP_nextAbility;
            costUpgrade = StaticStatus_Player.Ability_HP.costUpgrade;
            nowAbilityWord = "HP : " + StaticStatus_ResultPlayerAbility.resultHP;
            // The preview shows the gain, not the new total. For example, a current value of 120
            // and a next value of 150 give "Next : +30".
            nextAbilityWord = "Next : +" + (nextAbility - nowAbility);
        }
        else if (buttonName == "Attack")
        {
            level = StaticStatus_Player.Ability_Attack.level;
            maxLevel = StaticStatus_Player.Ability_Attack.maxLevel;
            stepLevel = StaticStatus_Player.Ability_Attack.stepLevel;
            nowAbility = StaticStatus_ResultPlayerAbility.AbilityAttack_nowAbility;
            nextAbility = StaticStatus_ResultPlayerAbility.AbilityAttack_nextAbility;
            costUpgrade = StaticStatus_Player.Ability_Attack.costUpgrade;
            nowAbilityWord = "Attack : " + StaticStatus_ResultPlayerAbility.resultAttack;
            nextAbilityWord = "Next : +" + (nextAbility - nowAbility);
        }
        else if (buttonName == "Energy")
        {
            level = StaticStatus_Player.Ability_Energy.level;
            maxLevel = StaticStatus_Player.Ability_Energy.maxLevel;
            stepLevel = StaticStatus_Player.Ability_Energy.stepLevel;
            nowAbility = StaticStatus_ResultPlayerAbility.AbilityEnergy_nowAbility;
            nextAbility = StaticStatus_ResultPlayerAbility.AbilityEnergy_nextAbility;
            costUpgrade = StaticStatus_Player.Ability_Energy.costUpgrade;
            nowAbilityWord = "Energy : " + StaticStatus_ResultPlayerAbility.resultEnergy;
            nextAbilityWord = "Next : +" + (nextAbility - nowAbility);
        }

        // The maxed layout hides the cost, normal text and button. The value text is written to
        // child 1 of Ultimate_text, so the child order in the hierarchy matters.
        if (level >= maxLevel)
        {
            Label_base.sprite = Label_base_ultimate;
            level_text.text = level + string.Empty;
            Label_cost.SetActive(false);
            Normal_text.SetActive(false);
            Ultimate_text.SetActive(true);
            Ultimate_text.transform.GetChild(1).GetComponent<Text>().text = nowAbilityWord;
            Upgrade_button.SetActive(false);
        }
        else
        {
            Label_base.sprite = Label_base_normal;
            level_text.text = level + string.Empty;
            Label_cost.SetActive(true);
            // Child 1 of Label_cost must hold the Text for the cost. The cost is formatted by
            // ChangeNumberToUnit.ChangeToUnit.
            Label_cost.transform.GetChild(1).GetComponent<Text>().text = ChangeNumberToUnit.ChangeToUnit(costUpgrade);
            Normal_text.SetActive(true);
            Normal_text.transform.GetChild(0).GetComponent<Text>().text = nowAbilityWord;
            Normal_text.transform.GetChild(1).GetComponent<Text>().text = nextAbilityWord;
            Ultimate_text.SetActive(false);
            Upgrade_button.SetActive(true);
            // Only the sprites change with gold. The button stays active, so a click without
            // enough gold still reaches Upgrade_Button, where no branch runs.
            if (StaticStatus_Game.nowGold >= costUpgrade)
            {
                Upgrade_button.transform.GetChild(0).GetComponent<Image>().sprite = Foreground_upgrade;
                Upgrade_button.GetComponent<Image>().sprite = FrameButton_upgrade;
            }
            else
            {
                Upgrade_button.transform.GetChild(0).GetComponent<Image>().sprite = Foreground_notUpgrade;
                Upgrade_button.GetComponent<Image>().sprite = FrameButton_notupgrade;
            }

            // An ability cannot pass the player's own level. When it has caught up, the caption
            // reads "Max" even though level is still below maxLevel.
            if (level >= StaticStatus_Player.NowPlayer.nowLevel)
            {
                Upgrade_button.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Max";
            }
            else if ((level + 1) % stepLevel == 0)
            {
                Upgrade_button.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Evolve";
            }
            else
            {
                Upgrade_button.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Upgrade";
            }
        }
    }

    /// <summary>
    /// The checks run in this order: the maxLevel cap, the player-level cap, the ultimate step, the
    /// evolve step, then a plain upgrade. Each of the last three also needs enough gold. With
    /// maxLevel 10, level 9 takes the ultimate path even if (9+1) % stepLevel is 0. This method
    /// does not refresh the label itself.
    /// </summary>
    public void Upgrade_Button()
    {
        if (level >= maxLevel)
        {
            return;
        }

        bool haveEnoughGold = StaticStatus_Game.nowGold >= costUpgrade;

        // This mirrors the "Max" caption in SetLabel: a click does nothing while the ability level
        // is at or above the player's level.
        if (level >= StaticStatus_Player.NowPlayer.nowLevel)
        {
            return;
        }
        else if ((level == maxLevel - 1) && haveEnoughGold)
        {
            gameController.AbilityButton_Ultimate(buttonName);
            abilityButtonEffect.UltimateEffect();
        }
        else if (((level + 1) % stepLevel == 0) && haveEnoughGold)
        {
            gameController.AbilityButton_Evolve(buttonName);
            abilityButtonEffect.EvolveEffect();
        }
        else if (haveEnoughGold)
        {
            gameController.AbilityButton_Upgrade(buttonName);
            abilityButtonEffect.UpgradeEffect();
        }
    }
}
