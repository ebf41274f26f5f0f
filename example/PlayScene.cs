// The example's play scene (registered as DinoSimulator_Play_1, _2 and _3, which differ only in
// art): hero, HUD, camera, spawner with a prefab for every enemy and boss of the missions, the
// boss panels, a healing fountain and move points. Art is blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Thinksquirrel.CShake;
using static Build;

/// <summary>
/// PlayScene.Create is registered under all three play scene names, so each name builds this same
/// scene.
/// </summary>
static class PlayScene
{
    // Prefab names of the missions (and NowMission's own defaults), with the names their status shows.
    static readonly Dictionary<string, string> enemies = new Dictionary<string, string> {
        {"SKELETON", "SKELETON"}, {"GHOST", "GHOST"}, {"ONEEYEDBAT", "ONE EYED BAT"}, {"SPIDERVENOM", "SPIDER VENOM"},
        {"ONEEYEDWIZARD", "ONE EYED WIZARD"}, {"DARKTREANT", "DARK TREANT"}, {"DEMONWOLF", "DEMON WOLF"},
        {"KINGCOBRA", "KING COBRA"}, {"SCARECROW", "SCARECROW"}, {"WERERATSOLDIER", "WERERAT SOLDIER"}, {"ORCSLINGER", "ORC SLINGER"} };
    /// <summary>
    /// The bosses map has 13 entries, each keyed by its prefab name with a _Boss suffix. Create
    /// turns the enemies and bosses maps into the spawner's two prefab arrays.
    /// </summary>
    static readonly Dictionary<string, string> bosses = new Dictionary<string, string> {
        {"SKELETON_Boss", "SKELETON"}, {"SPIDERVENOM_Boss", "SPIDER VENOM"}, {"WRAITHSPEARMAN_Boss", "WRAITH SPEARMAN"},
        {"DARKTREANT_Boss", "DARK TREANT"}, {"DEMONWOLF_Boss", "DEMON WOLF"}, {"WRAITHSWORDSMAN_Boss", "WRAITH SWORDSMAN"},
        {"SCARECROW_Boss", "SCARECROW"}, {"KINGCOBRA_Boss", "KING COBRA"}, {"WRAITHMAGE_Boss", "WRAITH MAGE"},
        {"WERERATSOLDIER_Boss", "WERERAT SOLDIER"}, {"ORCSLINGER_Boss", "ORC SLINGER"}, {"LICH_Boss", "LICH"}, {"GHOST_Boss", "GHOST"} };

    /// <summary>
    /// Root objects are created first, then the hero, HUD, camera, popups, world and spawner, each
    /// wired to the objects made before it.
    /// </summary>
    public static void Create()
    {
        // Both canvas names start with "Canvas", so Example.Show prints their children by their
        // own names.
        GameObject canvasUI = Obj("Canvas_UI");
        GameObject popup = Obj("Canvas_Popup");

        // Hero: child 0 holds the LookAt and ShowEnemyHP triggers, child 1 is the model that the
        // controller swaps for the chosen character's.
        GameObject hero = Obj("Player", null, true, 0, 0.5f, 0);
        // The hero is tagged Player.
        hero.tag = "Player";
        Add<CapsuleCollider>(hero);
        Add<Rigidbody>(hero);
        Add<bl_MiniMapItem>(hero);
        // Sensors is made before Model, so Sensors is child 0 and Model is child 1. BulletPos
        // becomes child 2, set 1.5 units forward on z.
        GameObject sensors = Obj("Sensors", hero);
        GameObject lookAt = Obj("LookAt", sensors);
        // The LookAt trigger has radius 10 and the ShowEnemyHP trigger has radius 12, so the HP
        // sensor reaches slightly farther.
        Trigger(lookAt, 10);
        ValneRia_CharacterLookAtController lookAtController = Add<ValneRia_CharacterLookAtController>(lookAt);
        // LookTarget is a root object, not a child of the hero, so it does not move with the
        // hero's transform.
        lookAtController.lookObj = Obj("LookTarget").transform;
        GameObject showHP = Obj("ShowEnemyHP", sensors);
        showHP.tag = "ShowEnemyHP";
        Trigger(showHP, 12);
        Obj("Model", hero);
        GameObject bulletPos = Obj("BulletPos", hero, true, 0, 0, 1.5f);

        ValneRia_CharacterController heroController = Add<ValneRia_CharacterController>(hero);
        ValneRia_CharacterStatusController status = Add<ValneRia_CharacterStatusController>(hero);
        ValneRia_CharacterController_Effect heroEffect = Add<ValneRia_CharacterController_Effect>(hero);
        ValneRia_CharacterAttackController attack = Add<ValneRia_CharacterAttackController>(hero);
        heroController.characterLookAtController = lookAtController;
        heroController.characterStatusController = status;
        heroController.characterControllerEffect = heroEffect;
        heroController.allCharacter = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject model = Obj("Character_" + (i + 1));
            // The map pairs the Action entry with 1 for Attack and with 5 for Growl.
            Animator(Obj("Model", model), ("Action", 1, "Attack"), ("Action", 5, "Growl"));
            heroController.allCharacter[i] = Host.Prefab(model);
        }
        // The status controller receives the same array object as the character controller, not a
        // copy.
        status.allCharacter = heroController.allCharacter;
        status.characterController = heroController;
        status.characterController_Effect = heroEffect;
        attack.bulletPos = bulletPos.transform;
        // Build.Prefab makes each bullet, and Bullet sets the tag to the same string as the name.
        // The normal and skill bullets use radius 2.5, and the growl bullet uses 20.
        attack.normalBullet = Bullet("NormalBullet", 2.5f);
        attack.skillBullet = Bullet("SkillBullet", 2.5f);
        attack.growlBullet = Bullet("GrowlBullet", 20);

        // HUD
        status.HPBar_fill = Obj("HPBar_fill", canvasUI);
        status.ExpBar_fill = Obj("ExpBar_fill", canvasUI);
        status.EnergyBar_fill = Obj("EnergyBar_fill", canvasUI);
        status.ShowLv_text = Text("Level_text", canvasUI);
        status.ShoHP_text = Text("HP_text", canvasUI);
        status.ShowName_text = Text("Name_text", canvasUI);
        // Each action button is told its kind, Skill or Running, through buttonName.
        status.actionButton_Skill = ActionButton("Skill_button", canvasUI, "Skill");
        status.actionButton_Running = ActionButton("Run_button", canvasUI, "Running");
        Button("Attack_button", canvasUI, heroController.AttackButton);
        Button("Growl_button", canvasUI, heroController.GrowlButton);
        // This is the only Joystick created in either scene, which is the object that Example's
        // hold and release set through FindAll<Joystick>()[0].
        heroController.myJoystick = Add<Joystick>(Obj("Joystick", canvasUI));
        heroEffect.bloodEffect = Text("Blood_overlay", popup, "BLOOD", false).gameObject;
        heroEffect.healEffect = Text("Heal_effect", hero, "HEALING", false).gameObject;
        heroEffect.dieEffect = Text("Die_effect", hero, "HERO DOWN", false).gameObject;
        heroEffect.levelUpEffect = Prefab("LevelUp_effect");
        heroEffect.damageText = FloatingText("HeroDamage_text", canvasUI);
        heroEffect.levelUpText = Fade("LevelUpFade", popup);

        // Camera, its effects and the stage's end
        GameObject rig = Obj("CameraRig", null, true, 0, 10, -12);
        GameObject cam = Obj("MainCamera", rig);
        cam.tag = "MainCamera";
        Camera camera = Add<Camera>(cam);
        Add<ValneRia_CameraEffect>(cam);
        Add<ValneRia_CameraBloodEffect>(cam);
        Add<BleedBehavior>(cam);
        Add<CameraShake>(cam);
        Add<ValneRia_CameraShakeEffect>(cam);
        ValneRia_SpecialEffectController special = Add<ValneRia_SpecialEffectController>(cam);
        // Fade_overlay ends in "_overlay" and carries an Image, so Example.Show prints its alpha
        // as a percent dark.
        Add<Fading>(cam).fadeOverlay = Add<Image>(Obj("Fade_overlay", popup));
        special.camera_Main = camera;
        // Camera_UI and MiniMap_UI are bare root objects, handed over only as references.
        special.camera_UI = Obj("Camera_UI");
        special.canvas_UI = canvasUI;
        special.miniMap_UI = Obj("MiniMap_UI");
        special.BGSound = Add<AudioSource>(Obj("Music"));
        special.specialEffect_GameOver = Text("GameOver_effect", popup, "GAME OVER", false).gameObject;
        special.specialEffect_StageClear = Text("StageClear_effect", popup, "STAGE CLEAR", false).gameObject;

        ValneRia_ButtonController buttons = Add<ValneRia_ButtonController>(Obj("ButtonController"));
        buttons.ratePanel = Text("RatePanel", popup, "Enjoying the game? Rate us!", false).gameObject;
        // The rate panel is a hidden text holding a rate button and a close button that hides the
        // panel again.
        Button("Rate_button", buttons.ratePanel, buttons.Rate_Button);
        Panel("RateClose_button", buttons.ratePanel, buttons.ratePanel, false);

        ValneRia_MissionDetailController detail = Add<ValneRia_MissionDetailController>(Obj("MissionDetailController"));
        detail.MissionDetail = Obj("MissionDetail", popup, false);
        Button("MissionDetailClose_button", detail.MissionDetail, detail.CloseButton);
        // Each detail is a hidden text under MissionDetail, with its key matching the controller's
        // field name.
        detail.SKELETON_Detail = Detail(detail, "SKELETON");
        detail.SPIDERVENOM_Detail = Detail(detail, "SPIDERVENOM");
        detail.WRAITHSPEARMAN_Detail = Detail(detail, "WRAITHSPEARMAN");
        detail.DARKTREANT_Detail = Detail(detail, "DARKTREANT");
        detail.DEMONWOLF_Detail = Detail(detail, "DEMONWOLF");
        detail.WRAITHSWORDSMAN_Detail = Detail(detail, "WRAITHSWORDSMAN");
        detail.SCARECROW_Detail = Detail(detail, "SCARECROW");
        detail.KINGCOBRA_Detail = Detail(detail, "KINGCOBRA");
        detail.WRAITHMAGE_Detail = Detail(detail, "WRAITHMAGE");
        detail.WERERATSOLDIER_Detail = Detail(detail, "WERERATSOLDIER");
        detail.ORCSLINGER_Detail = Detail(detail, "ORCSLINGER");
        detail.LICH_Detail = Detail(detail, "LICH");

        // World: move points around the hero, the spawner, the fountain and the moon.
        StaticStatus_ValneRiaObject world = Add<StaticStatus_ValneRiaObject>(Obj("World"));
        world.playerObject = hero;
        // Point creates root objects at y = 0, every one named MovePoint. There are six for normal
        // enemies and two for bosses.
        world.normalMovePointObjects = new[] { Point(6, 6), Point(-6, 6), Point(6, -6), Point(-6, -6), Point(0, 8), Point(8, 0) };
        world.bossMovePointObjects = new[] { Point(0, -9), Point(9, -4) };

        ValneRia_SpawnEnemyAndBossController spawner = Add<ValneRia_SpawnEnemyAndBossController>(Obj("SpawnController"));
        var enemyList = new List<GameObject>();
        // Enemy returns the prefab from Host.Prefab, so the spawner's arrays hold prefabs, not
        // live objects.
        foreach (KeyValuePair<string, string> e in enemies) enemyList.Add(Enemy(e.Key, e.Value, false));
        var bossList = new List<GameObject>();
        foreach (KeyValuePair<string, string> b in bosses) bossList.Add(Enemy(b.Key, b.Value, true));
        spawner.enemyList = enemyList.ToArray();
        spawner.bossList = bossList.ToArray();

        // The fountain stands at x = -20. Its own trigger has radius 2, and the AwayHealingZone
        // child's trigger has radius 5.
        GameObject fountain = Obj("HealingFountain", null, true, -20, 0.5f, 0);
        fountain.tag = "Healing";
        Trigger(fountain, 2);
        Add<bl_MiniMapItem>(fountain);
        ValneRia_HealingFountainController fountainController = Add<ValneRia_HealingFountainController>(fountain);
        fountainController.effectPos = fountain;
        fountainController.explosionEffect = Prefab("Explosion_effect");
        GameObject away = Obj("AwayHealingZone", fountain);
        away.tag = "AwayHealingZone";
        Trigger(away, 5);

        Add<ValneRia_MoonRotationController>(Obj("Moon"));
    }

    /// <summary>
    /// Trigger adds a SphereCollider, marks it as a trigger, and sets its radius in the object's
    /// local units.
    /// </summary>
    static void Trigger(GameObject go, float radius)
    {
        SphereCollider c = Add<SphereCollider>(go);
        c.isTrigger = true;
        c.radius = radius;
    }

    /// <summary>
    /// Build.Prefab keeps the bullet out of the scene before it is tagged and given its trigger.
    /// </summary>
    static GameObject Bullet(string tag, float radius)
    {
        GameObject bullet = Prefab(tag);
        bullet.tag = tag;
        Trigger(bullet, radius);
        return bullet;
    }

    static Transform Point(float x, float z) { return Obj("MovePoint", null, true, x, 0, z).transform; }

    /// <summary>
    /// Each detail shows the text "BOSS: " followed by the key, and starts hidden.
    /// </summary>
    static GameObject Detail(ValneRia_MissionDetailController detail, string boss)
    {
        return Text(boss + "_Detail", detail.MissionDetail, "BOSS: " + boss, false).gameObject;
    }

    static ValneRia_ActionButtonEnergy_Label ActionButton(string name, GameObject parent, string kind)
    {
        Button b = Button(name, parent, null);
        ValneRia_ActionButtonEnergy_Label label = Add<ValneRia_ActionButtonEnergy_Label>(b.gameObject);
        label.button = b;
        label.button_pic = Add<Image>(b.gameObject);
        label.buttonName = kind;
        b.onClick = label.ActionButton;
        return label;
    }

    /// <summary>A hidden damage text that floats up once copied.</summary>
    static GameObject FloatingText(string name, GameObject parent)
    {
        // The speed of 1 is much smaller than the home scene reward text's 50.
        Text t = Text(name, parent, "", false);
        ValneRia_RewardMove move = Add<ValneRia_RewardMove>(t.gameObject);
        move.direction = Vector3.up;
        move.speed = 1;
        return t.gameObject;
    }

    /// <summary>
    /// An enemy or boss prefab: child 0 the die effect and child 1 the reward effect (both detached on
    /// death), child 2 the model with its Animator, child 3 the HP canvas.
    /// </summary>
    static GameObject Enemy(string prefabName, string shownName, bool boss)
    {
        // The child order is Die_effect, Reward_effect, Model and HPCanvas. Hit_effect is built by
        // Prefab with no parent, so it is not a child and does not shift that order.
        GameObject root = Obj(prefabName);
        root.tag = boss ? "Boss" : "Enemy";
        Add<CapsuleCollider>(root);
        // The NavMeshAgent stops 1.2 units short of its destination.
        Add<NavMeshAgent>(root).stoppingDistance = 1.2f;
        Add<bl_MiniMapItem>(root);
        ValneRia_EnemyController_Effect effect = Add<ValneRia_EnemyController_Effect>(root);
        effect.dieEffect = Text("Die_effect", root, shownName + " DOWN", false).gameObject;
        effect.rewardEffect = Obj("Reward_effect", root, false);
        // Only the direction is set here, so the speed keeps the mover's default.
        Add<ValneRia_RewardMove>(effect.rewardEffect).direction = Vector3.up;
        effect.reward_text = Text("Reward_text", effect.rewardEffect);
        effect.rewardExp_text = Text("RewardExp_text", effect.rewardEffect);
        // One Hit_effect prefab serves as both the normal and the skill damage effect.
        effect.normalDamage_effect = effect.skillDamage_effect = Prefab("Hit_effect");
        Animator animator = Animator(Obj("Model", root), ("Action", 1, "Attack"));
        // The HP canvas starts inactive, 1.5 units above the root.
        GameObject canvas = Obj("HPCanvas", root, false, 0, 1.5f, 0);
        Add<FixRotateUIWorldSpace>(canvas);
        Text name = Text("Name_text", canvas);
        Text level = Text("Level_text", canvas);
        GameObject fill = Obj("HP_fill", Obj("HPBar", canvas));
        effect.damageText = FloatingText("Damage_text", canvas);

        // Both branches give the same speeds (walk 3, run 7) and the same HUD objects. They differ
        // only in the controller and status types.
        if (boss)
        {
            ValneRia_BossController controller = Add<ValneRia_BossController>(root);
            ValneRia_BossStatusController status = Add<ValneRia_BossStatusController>(root);
            controller.bossStatusController = status;
            controller.myAnimator = animator;
            controller.speedWalk = 3;
            controller.speedRun = 7;
            status.name = shownName;
            status.bossController = controller;
            status.enemyControllerEffect = effect;
            status.enemyCanvas = canvas;
            status.name_text = name;
            status.lv_text = level;
            status.HP_fill = fill;
        }
        else
        {
            ValneRia_EnemyController controller = Add<ValneRia_EnemyController>(root);
            ValneRia_EnemyStatusController status = Add<ValneRia_EnemyStatusController>(root);
            controller.enemyStatusController = status;
            controller.myAnimator = animator;
            controller.speedWalk = 3;
            controller.speedRun = 7;
            status.name = shownName;
            status.enemyController = controller;
            status.enemyControllerEffect = effect;
            status.enemyCanvas = canvas;
            status.name_text = name;
            status.lv_text = level;
            status.HP_fill = fill;
        }
        // The finished root is kept as a prefab, not left in the scene.
        return Host.Prefab(root);
    }
}
