// The example's DinoSimulator_Home scene, built as its scene file would be: every DinoHome_*
// component with the objects its fields and GetChild calls expect. Art is blank placeholders.
using UnityEngine;
using UnityEngine.UI;
using TextFx;
using static Build;

static class HomeScene
{
    /// <summary>
    /// Example.Start registers this method under the name DinoSimulator_Home. It only creates
    /// objects and assigns fields and button handlers, as a scene file would. All cross-references
    /// between components are set by hand below, one field at a time.
    /// </summary>
    public static void Create()
    {
        // The start position (0, 1, -10) matches target_MainMenu set below, so the camera begins
        // on the main menu view.
        GameObject cam = Obj("MainCamera", null, true, 0, 1, -10);
        cam.tag = "MainCamera";
        Add<Camera>(cam);
        DinoHome_CameraMove cameraMove = Add<DinoHome_CameraMove>(cam);
        cameraMove.target_MainMenu = new Vector3(0, 1, -10);
        cameraMove.target_SelectChar = new Vector3(6, 1, -6);
        cameraMove.speed = 5;
        // This music source is later handed to the settings label as BG_sound, so the music toggle
        // acts on this object.
        AudioSource music = Add<AudioSource>(Obj("Music"));

        // All six DinoHome controllers share this one object, and each reference between them is
        // assigned explicitly in the lines that follow.
        GameObject controller = Obj("GameController");
        DinoHome_GameController game = Add<DinoHome_GameController>(controller);
        DinoHome_ButtonController buttons = Add<DinoHome_ButtonController>(controller);
        DinoHome_NotificationController notification = Add<DinoHome_NotificationController>(controller);
        DinoHome_GoldGemBuyEffectController effects = Add<DinoHome_GoldGemBuyEffectController>(controller);
        DinoHome_SelectCharacterController selectChar = Add<DinoHome_SelectCharacterController>(controller);
        DinoHome_BuyGoldButtonController buyGold = Add<DinoHome_BuyGoldButtonController>(controller);
        cameraMove.buttonController = buttons;
        buyGold.gameController = game;
        buyGold.buttonController = buttons;
        game.goldGemBuyEffectController = effects;
        game.notificationController = notification;
        buttons.cameraMove = cameraMove;
        buttons.selectCharacterController = selectChar;

        // Characters: prefabs whose first child carries the Animator, and the two stages they stand on.
        selectChar.charModel = new GameObject[2];
        // Index i pairs with StaticStatus_Player.Character_1 for 0 and Character_2 for 1. The same
        // order is used for the description and select arrays near the end.
        for (int i = 0; i < 2; i++)
        {
            GameObject model = Obj("Character_" + (i + 1));
            // Model is the first child made under the character, which is why GetChild(0) on the
            // next line returns it.
            Add<Text>(Obj("Model", model)).text = i == 0 ? StaticStatus_Player.Character_1.name : StaticStatus_Player.Character_2.name;
            // No map entries are passed, so this Animator starts with an empty map.
            Animator(model.transform.GetChild(0).gameObject);
            // Host.Prefab keeps the finished character out of the scene, and the controller holds
            // only the prefab.
            selectChar.charModel[i] = Host.Prefab(model);
        }
        selectChar.showModel_mainMenu = Obj("MainMenuStage");
        // Each stage gets a Slot child, and the Slot gets a Placeholder child, so both stages have
        // the same two-level shape.
        Obj("Placeholder", Obj("Slot", selectChar.showModel_mainMenu));
        // The stage sits at x = 6, the same x as target_SelectChar, so the camera's select view
        // faces it.
        selectChar.showModel_select = Obj("SelectStage", null, true, 6, 0, 0);
        Obj("Placeholder", Obj("Slot", selectChar.showModel_select));

        // Example.Show prints a child of a root whose name starts with "Canvas" under the child's
        // own name, without a root prefix.
        GameObject canvas = Obj("Canvas");
        GameObject main = Obj("MainMenu", canvas);
        buttons.mainMenu_UI = main;
        effects.showGold_text = Add<TextFxUGUI>(Obj("Gold_text", main));
        effects.showGem_text = Add<TextFxUGUI>(Obj("Gem_text", main));
        effects.Gold_Mark = Obj("Gold_mark", main);
        effects.Gem_Mark = Obj("Gem_mark", main);
        // The gold and gem reward texts are hidden templates made by RewardText, each already
        // carrying its upward mover.
        effects.GoldText = RewardText("GoldReward_text", main);
        effects.GemText = RewardText("GemReward_text", main);
        effects.Gold_effect = Prefab("Gold_effect");
        effects.Gem_effect = Prefab("Gem_effect");
        effects.FadeEffectShowText_Effect = Fade("BuyFade", canvas);
        effects.FadeEffectRestore_Effect = Fade("RestoreFade", canvas);
        // The badge starts inactive, so it is hidden until something turns it on.
        notification.Notification_UpgradeAbility = Text("UpgradeBadge", main, "NEW", false).gameObject;

        // Every panel starts inactive except Setting. Setting stays active and carries the
        // settings label, while only its inner SettingPanel is hidden.
        GameObject upgrade = Obj("UpgradePanel", canvas, false);
        GameObject shop = Obj("ShopPanel", canvas, false);
        GameObject missions = Obj("MissionPanel", canvas, false);
        GameObject mini = Obj("MiniGemShop", canvas, false);
        GameObject setting = Obj("Setting", canvas);
        GameObject settingPanel = Obj("SettingPanel", setting, false);
        GameObject selectUI = Obj("SelectCharUI", canvas, false);
        buttons.miniShop_UI = mini;
        buttons.selectChar_UI = selectUI;
        // Panel buttons that open use show = true. The close buttons further down sit inside the
        // panel they hide and use false, so they can only be found while that panel is active.
        Panel("Upgrade_button", main, upgrade, true);
        Panel("Shop_button", main, shop, true);
        Panel("Mission_button", main, missions, true);
        Panel("Setting_button", main, settingPanel, true);
        // Character_button is the only main-menu button wired to a game script. The others only
        // toggle a panel.
        Button("Character_button", main, buttons.MainMenu_SelectCharacter);
        Panel("UpgradeClose_button", upgrade, upgrade, false);
        Panel("ShopClose_button", shop, shop, false);
        Panel("MissionClose_button", missions, missions, false);
        Panel("MiniGemShopClose_button", mini, mini, false);
        Panel("SettingClose_button", settingPanel, settingPanel, false);

        // Upgrade panel: the EXP row and the three ability rows sharing one effect.
        GameObject expRow = Obj("ExpRow", upgrade);
        DinoHome_ExpButtonController_Label expLabel = Add<DinoHome_ExpButtonController_Label>(expRow);
        DinoHome_ExpButtonController_Effect expEffect = Add<DinoHome_ExpButtonController_Effect>(expRow);
        expLabel.gameController = game;
        expLabel.expButtonEffect = expEffect;
        expLabel.Exp_fill = expEffect.Exp_fill = Obj("ExpBar_fill", expRow);
        expLabel.ShowLv_text = Text("Level_text", expRow);
        expLabel.ShowExp_text = expEffect.ShowExp_text = Text("Exp_text", expRow);
        expLabel.Upgrade_button = UpgradeButton("ExpUpgrade", expRow, expLabel.Upgrade_Button);
        expLabel.Medel = Text("Medal", expRow, "MEDAL", false).gameObject;
        // One prefab serves as both upgrade_effect and pic_effect, and the row itself serves as
        // both positions.
        expEffect.upgrade_effect = expEffect.pic_effect = Prefab("Upgrade_effect");
        expEffect.upgrade_pos = expEffect.pic_pos = expRow;
        expEffect.upgradeEffect_text = Text("ExpUpgradeEffect_text", expRow, "LEVEL UP!", false).gameObject;
        expEffect.evoleEffect_text = Text("ExpEvolveEffect_text", expRow, "EVOLVE!", false).gameObject;
        expEffect.ultimatEffect_text = Text("ExpUltimateEffect_text", expRow, "ULTIMATE!", false).gameObject;

        GameObject abilityEffectObj = Obj("AbilityEffect", upgrade);
        DinoHome_AbilityButtonController_Effect abilityEffect = Add<DinoHome_AbilityButtonController_Effect>(abilityEffectObj);
        // The ability effect reuses the EXP row's effect prefab instead of making its own.
        abilityEffect.upgrade_effect = abilityEffect.pic_effect = expEffect.upgrade_effect;
        abilityEffect.upgrade_pos = abilityEffect.pic_pos = abilityEffectObj;
        abilityEffect.upgradeEffect_text = Text("AbilityUpgradeEffect_text", abilityEffectObj, "UPGRADE!", false).gameObject;
        abilityEffect.evoleEffect_text = Text("AbilityEvolveEffect_text", abilityEffectObj, "EVOLVE!", false).gameObject;
        abilityEffect.ultimatEffect_text = Text("AbilityUltimateEffect_text", abilityEffectObj, "ULTIMATE!", false).gameObject;

        string[] abilities = { "HP", "Attack", "Energy" };
        // The array holds abilities.Length + 4 = 7 slots. Index 0 is the EXP row, 1 to 3 are the
        // HP, Attack and Energy rows, and 4 to 6 are the three gold pack buttons filled in the
        // shop loop.
        game.refreshLabels = new GameObject[abilities.Length + 4];
        game.refreshLabels[0] = expRow;
        for (int i = 0; i < abilities.Length; i++)
        {
            string a = abilities[i];
            GameObject row = Obj(a + "Row", upgrade);
            DinoHome_AbilityButtonController_Label label = Add<DinoHome_AbilityButtonController_Label>(row);
            label.buttonName = a;
            label.gameController = game;
            label.abilityButtonEffect = abilityEffect;
            // The Image goes on the row object itself and becomes Label_base.
            label.Label_base = Add<Image>(row);
            label.level_text = Text(a + "Level_text", row);
            // The cost, normal and ultimate groups each hold their own child texts. The Ultimate
            // group starts hidden.
            label.Label_cost = Obj(a + "Cost", row);
            Obj(a + "CostIcon", label.Label_cost);
            Text(a + "Cost_text", label.Label_cost);
            label.Normal_text = Obj(a + "Normal", row);
            Text(a + "Now_text", label.Normal_text);
            Text(a + "Next_text", label.Normal_text);
            label.Ultimate_text = Obj(a + "Ultimate", row, false);
            Obj(a + "UltimateIcon", label.Ultimate_text);
            Text(a + "Max_text", label.Ultimate_text);
            // UpgradeButton gives the button the nested Foreground and caption children.
            label.Upgrade_button = UpgradeButton(a + "Upgrade", row, label.Upgrade_Button);
            game.refreshLabels[i + 1] = row;
        }

        // Shop: gem packs (paid: billing is not in the game, so their buttons are not wired), gold packs for
        // gems, the timed extra packs and the one-time items.
        for (int i = 1; i <= 6; i++) Button("GemPack_" + i + "_button", shop, null, "BUY");
        for (int i = 1; i <= 3; i++)
        {
            // pack is declared inside the loop, so each lambda captures its own value, such as
            // "moreGold_pack2" for i = 2.
            string pack = "moreGold_pack" + i;
            Button b = Button("GoldPack_" + i + "_button", shop, () => buyGold.BuyGoldPack(pack));
            DinoHome_BuyGoldText_Label label = Add<DinoHome_BuyGoldText_Label>(b.gameObject);
            label.pack = pack;
            label.showText = Text("GoldPack_" + i + "_text", b.gameObject);
            // For i = 1, 2, 3 this writes slots 4, 5 and 6 of refreshLabels.
            game.refreshLabels[abilities.Length + i] = b.gameObject;
        }
        string[] extraPacks = { "ExtraPack_1", "ExtraPack_2" };
        // The values are in minutes: 60 for the first pack and 24 × 60 = 1440 for the second.
        float[] expiresMin = { 60, 24 * 60 };
        for (int i = 0; i < 2; i++)
        {
            GameObject pack = Obj(extraPacks[i], shop);
            DinoHome_ItemShopExtraPack_Label label = Add<DinoHome_ItemShopExtraPack_Label>(pack);
            label.packName = extraPacks[i];
            label.timeExpiredMin = expiresMin[i];
            label.Normal = Obj(extraPacks[i] + "_normal", pack);
            label.Expired = Text(extraPacks[i] + "_expired", pack, "EXPIRED", false).gameObject;
            label.SoldOut = Text(extraPacks[i] + "_soldOut", pack, "SOLD OUT", false).gameObject;
            label.countTime_text = Text(extraPacks[i] + "_time", pack);
            // Build.Button adds the label as a Text on the button's own object, so
            // GetComponent<Text> returns the "BUY" caption.
            label.buttonShow_text = Button(extraPacks[i] + "_button", pack, null, "BUY").GetComponent<Text>();
        }
        foreach (string item in new[] { "ultimateCharacter", "removeAds" })
        {
            GameObject pack = Obj(item, shop);
            DinoHome_ItemShopNonConsume_Label label = Add<DinoHome_ItemShopNonConsume_Label>(pack);
            label.packName = item;
            label.SoldOut = Text(item + "_soldOut", pack, "SOLD OUT", false).gameObject;
            label.buttonShow_text = Button(item + "_button", pack, null, "BUY").GetComponent<Text>();
        }

        DinoHome_MiniGemShop_Label miniLabel = Add<DinoHome_MiniGemShop_Label>(mini);
        miniLabel.goldGemBuyEffectController = effects;
        // The label and the effects controller share the same TextFxUGUI for the mini gem count.
        miniLabel.showMiniGem_text = effects.showMiniGem_text = Add<TextFxUGUI>(Obj("MiniGem_text", mini));
        effects.MiniGem_Mark = Obj("MiniGem_mark", mini);
        effects.MiniGemText = RewardText("MiniGemReward_text", mini);

        DinoHome_SettingButtonController_Label settings = Add<DinoHome_SettingButtonController_Label>(setting);
        settings.BG_sound = music;
        settings.toggle_BG = Add<Toggle>(Obj("Music_toggle", settingPanel));
        settings.toggle_SFX = Add<Toggle>(Obj("Sound_toggle", settingPanel));
        // The toggles' change handlers are the settings label's own check methods.
        settings.toggle_BG.onValueChanged = settings.CheckBG_Toggle;
        settings.toggle_SFX.onValueChanged = settings.CheckSFX_Toggle;
        Button("Rate_button", settingPanel, settings.Rate_Button);
        Button("MoreGames_button", settingPanel, settings.MoreGames_Button);

        for (int n = 1; n <= 12; n++)
        {
            // A C# for loop shares one variable n across all iterations. Without this
            // per-iteration copy, every lambda would see n after the loop ends, which is 13.
            int mission = n;
            GameObject tile = Obj("Mission_" + n, missions);
            DinoHome_SelectMission_Label label = Add<DinoHome_SelectMission_Label>(tile);
            label.thisMission = n;
            label.icon_pic = Add<Image>(tile);
            label.clear_text = Text("Mission_" + n + "_clear", tile, "CLEAR", false).gameObject;
            label.lock_text = Text("Mission_" + n + "_lock", tile, "LOCKED", false).gameObject;
            // Each tile gets a PLAY button wired to SelectMission and a locked button with no
            // handler.
            label.select_button = Button("Mission_" + n + "_button", tile, () => buttons.SelectMission(mission), "PLAY").gameObject;
            label.lock_button = Button("Mission_" + n + "_locked_button", tile, null).gameObject;
        }

        // Index 0 and 1 follow the same character order as charModel. Only the Select button has a
        // handler.
        selectChar.description = new[] {
            Text("Description_1", selectUI, StaticStatus_Player.Character_1.name + ": a mage of the dead").gameObject,
            Text("Description_2", selectUI, StaticStatus_Player.Character_2.name + ": twice the power").gameObject };
        selectChar.buttonSelect = new[] {
            Button("Select_button", selectUI, buttons.SelectChar_Choose, "SELECT").gameObject,
            Button("Unlock_button", selectUI, null, "UNLOCK").gameObject };
        Button("Next_button", selectUI, buttons.SelectChar_Next);
        Button("Previous_button", selectUI, buttons.SelectChar_Previous);
        Button("Back_button", selectUI, buttons.SelectChar_Back);
    }

    /// <summary>A hidden "+amount" text that DinoHome_GoldGemBuyEffectController copies and floats.</summary>
    static GameObject RewardText(string name, GameObject parent)
    {
        // The text starts inactive and empty, and the controller fills in the amount on its
        // copies.
        Text t = Text(name, parent, "", false);
        DinoHome_TextRewardMove move = Add<DinoHome_TextRewardMove>(t.gameObject);
        move.direction = Vector3.up;
        // The speed of 50 is larger than the damage text's 1 in the play scene.
        move.speed = 50;
        return t.gameObject;
    }

    /// <summary>A row's button: its first child is the foreground image, whose first child is the caption.</summary>
    static GameObject UpgradeButton(string name, GameObject row, System.Action onClick)
    {
        // No label is passed, so the button gets no Text of its own. That leaves Foreground as its
        // first child and the caption as Foreground's first child.
        Button b = Button(name + "_button", row, onClick);
        Add<Image>(b.gameObject);
        GameObject foreground = Obj(name + "Foreground", b.gameObject);
        Add<Image>(foreground);
        Text(name + "Button_text", foreground);
        // The row fields store the button's GameObject, not the Button component.
        return b.gameObject;
    }
}
