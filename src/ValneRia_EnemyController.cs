/*
 * Runs one enemy's behaviour as a small state machine over a NavMeshAgent and an Animator.
 * RandomMove picks Idle, Walk or Run with a timer, and Update calls the handler for the current
 * state each frame. Bullet triggers and contact with the player move it into Growl, where it
 * chases the player, or Attack. Attack starts a strike and schedules the damage call after a
 * per-enemy wind-up. Two per-frame countdowns gate the next strike and the next random reroll, and
 * isDie or the mission's game-end flag freezes all of it.
 */
using UnityEngine;

public class ValneRia_EnemyController : MonoBehaviour {
    [Header("Controller")]
    public ValneRia_EnemyStatusController enemyStatusController;

    [Header("Object")]
    public Animator myAnimator;

    [Tooltip("Public Parameter")]
    public float speedWalk;
    public float speedRun;
    /// <summary>
    /// Ray origin in local space, filled in Start: the front of the capsule, where all rays in
    /// BotGrowl and BotAttack start.
    /// </summary>
    public Vector3 rayCastPost;

    [Tooltip("Normal Variable")]
    private NavMeshAgent myNavMesh;
    private GameObject player;
    /// <summary>
    /// Wander destination; Walk and Run reroll once within 2 units of it.
    /// </summary>
    private Vector3 target;
    /// <summary>
    /// True from the start of a strike until CheckActionFinish sees the animation leave; BotAttack
    /// will not start another strike while it is set.
    /// </summary>
    private bool isAction;
    /// <summary>
    /// Cooldown in seconds, set to 1.5 on each strike and counted down each frame by
    /// CheckDelayAttack.
    /// </summary>
    private float delayAttack;
    /// <summary>
    /// Seconds left before RandomMove rerolls; it only counts down in Idle, Walk or Run.
    /// </summary>
    private float timeRandomMove;
    private bool isDie;

    /// <summary>
    /// Starts as Idle (0), the enum's default, until Start calls RandomMove.
    /// </summary>
    private StateBot nowState;
    enum StateBot {
        Idle = 0,
        Walk = 1,
        Run = 2,
        Attack = 3,
        Growl = 4,
    }

    void Start() {
        player = StaticStatus_ValneRiaObject.player;

        myNavMesh = gameObject.GetComponent<NavMeshAgent>();

        /// non-Scale //
        rayCastPost = new Vector3(gameObject.GetComponent<CapsuleCollider>().center.x,
                                    gameObject.GetComponent<CapsuleCollider>().center.y,
                                    gameObject.GetComponent<CapsuleCollider>().center.z + gameObject.GetComponent<CapsuleCollider>().radius);
        /// Scale //
        rayCastPost *= gameObject.transform.localScale.z;

        RandomMove();
    }

    void Update() {
        if (isDie) return;
        if (StaticStatus_Mission.NowMission.isGameEnd) return;

        // State handlers run first, then the strike-end check and the two timers. A state change
        // inside a handler takes effect on the next frame's dispatch.
        if (nowState == StateBot.Idle) {
            BotIdle();
        }
        else if (nowState == StateBot.Walk) {
            BotWalk();
        }
        else if (nowState == StateBot.Run) {
            BotRun();
        }
        else if (nowState == StateBot.Growl) {
            BotGrowl();
        }
        else if (nowState == StateBot.Attack) {
            BotAttack();
        }

        CheckActionFinish();
        CheckDelayAttack();
        CheckTimeConditionRandomMove();
    }

    void OnCollisionEnter(Collision col) {
        if (isDie) return;
        if (StaticStatus_Mission.NowMission.isGameEnd) return;

        // SetAttack changes nowState before the next check runs, so a wandering enemy that bumps
        // the player also strikes in this same call, if the cooldown is over.
        if (nowState == StateBot.Walk || nowState == StateBot.Run) {
			if (col.gameObject.tag == "Player") {
				SetAttack();
			}
        }

        if (nowState == StateBot.Attack && col.gameObject.tag == "Player") {
            if (delayAttack <= 0) {
                // The damage lands after the wind-up from CalculateDelayAttackTime, not at
                // contact. The LookAt keeps the enemy's own y so it only turns around the vertical
                // axis.
                Invoke("DelayAttack", CalculateDelayAttackTime());
                transform.LookAt(new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z));

                myNavMesh.speed = 0;
                myAnimator.SetFloat("Walk", 0);
                myAnimator.SetInteger("Action", 1);
                isAction = true;
                delayAttack = 1.5f;
            }
        }

        // The player's Rigidbody velocity is zeroed on any contact, whatever the state, so
        // collisions never push the player away.
        if (col.gameObject.tag == "Player") {
            col.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
    }

    void OnTriggerEnter(Collider col) {
        if (isDie) return;
        if (StaticStatus_Mission.NowMission.isGameEnd) return;

        // While calm, any normal or skill bullet provokes an attack and a growl bullet starts a
        // chase. In Growl or Attack only a skill bullet matters, and it moves a growling enemy to
        // Attack.
        if (nowState == StateBot.Idle || nowState == StateBot.Walk || nowState == StateBot.Run) {
            if (col.tag == "NormalBullet" || col.tag == "SkillBullet") {
                SetAttack();
            }
            else if (col.tag == "GrowlBullet") {
                SetGrowl();
            }
        }
        else if (col.tag == "SkillBullet") {
            SetAttack();
        }

        // Checked after the bullet branch, so a hit in the same event is overridden and the enemy
        // flees at run speed to a random point.
        if (col.tag == "AwayHealingZone") {
            SetRun();
        }
    }

    void OnTriggerExit(Collider col) {
        if (isDie) return;
        if (StaticStatus_Mission.NowMission.isGameEnd) return;

        // Leaving this zone drops any Attack or Growl and rerolls a calm state.
        if (col.tag == "ShowEnemyHP") {
            RandomMove();
        }
    }

    void SetIdle() {
        nowState = StateBot.Idle;
        myNavMesh.speed = 0;
        myAnimator.SetFloat("Walk", 0);

        // Setting target to its own position means the 2-unit check in BotWalk or BotRun would
        // pass at once, but Idle never runs those checks.
        target = transform.position;
    }

    void SetWalk() {
        nowState = StateBot.Walk;
        myNavMesh.speed = speedWalk;
        // The animator's Walk float is 0 for standing, 2 for walking and 17 for running in each of
        // these setters.
        myAnimator.SetFloat("Walk", 2);

        RandomTarget();
    }

    void SetRun() {
        nowState = StateBot.Run;
        myNavMesh.speed = speedRun;
        myAnimator.SetFloat("Walk", 17);

        RandomTarget();
    }

    void SetGrowl() {
        nowState = StateBot.Growl;
        myNavMesh.speed = speedRun;
        myAnimator.SetFloat("Walk", 17);
        // Only the first destination is set here; BotGrowl keeps it updated each frame.
        myNavMesh.SetDestination(player.transform.position);
    }

    void SetAttack() {
        // Speed and animation are left as they were; BotAttack sets them on the next frame.
        nowState = StateBot.Attack;
    }

    /// <summary>
    /// Idle does nothing per frame and ends only when the 3-second timer runs out.
    /// </summary>
    void BotIdle() {

    }

    void BotWalk() {
        if (Vector3.Distance(transform.position, target) < 2.0f) {
            // Reaching the point rerolls the whole state and restarts its timer, so a walker may
            // stop, keep walking or start running.
            RandomMove();
        }
    }

    void BotRun() {
        if (Vector3.Distance(transform.position, target) < 2.0f) {
            RandomMove();
        }
    }

    void BotGrowl() {
        RaycastHit hit;
        // Three 2-unit rays go straight ahead and at 55 degrees to each side. Because of the
        // else-if chain, only the first ray that hits anything is checked for the player. A wall
        // straight ahead stops the side rays from being cast.
        if (Physics.Raycast(transform.position + transform.TransformDirection(rayCastPost), transform.TransformDirection(Vector3.forward), out hit, 2.0f)) {
            if (hit.transform.gameObject.tag == "Player") {
                SetAttack();
            }
        }
        else if (Physics.Raycast(transform.position + transform.TransformDirection(rayCastPost), 
                                 transform.TransformDirection(Quaternion.AngleAxis(-55, Vector3.up) * Vector3.forward), out hit, 2.0f)) {
            if (hit.transform.gameObject.tag == "Player") {
                SetAttack();
            }
        }
        else if (Physics.Raycast(transform.position + transform.TransformDirection(rayCastPost), 
                                 transform.TransformDirection(Quaternion.AngleAxis(55, Vector3.up) * Vector3.forward), out hit, 2.0f)) {
            if (hit.transform.gameObject.tag == "Player") {
                SetAttack();
            }
        }

        // Runs every frame, also on the frame it switches to Attack.
        myNavMesh.SetDestination(player.transform.position);
    }

    void BotAttack() {
        bool isStand = false;

        RaycastHit hit;
        // Same fan of rays as BotGrowl but only 1.3 units long, giving the strike range.
        if (Physics.Raycast(transform.position + transform.TransformDirection(rayCastPost), transform.TransformDirection(Vector3.forward), out hit, 1.3f)) {
            if (hit.transform.gameObject.tag == "Player") {
                isStand = true;
            }
        }
        else if (Physics.Raycast(transform.position + transform.TransformDirection(rayCastPost),
                                 transform.TransformDirection(Quaternion.AngleAxis(-55, Vector3.up) * Vector3.forward), out hit, 1.3f)) {
            if (hit.transform.gameObject.tag == "Player") {
                isStand = true;
            }
        }
        else if (Physics.Raycast(transform.position + transform.TransformDirection(rayCastPost),
                                 transform.TransformDirection(Quaternion.AngleAxis(55, Vector3.up) * Vector3.forward), out hit, 1.3f)) {
            if (hit.transform.gameObject.tag == "Player") {
                isStand = true;
            }
        }

        // There are three outcomes. In range and ready, it strikes. Ready but not in range, it
        // chases at walk speed. Mid-strike or cooling down, it stands still.
        if (!isAction && isStand && delayAttack <= 0) {
            Invoke("DelayAttack", CalculateDelayAttackTime());
            transform.LookAt(new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z));

            myNavMesh.speed = 0;
            myAnimator.SetFloat("Walk", 0);
            myAnimator.SetInteger("Action", 1);
            isAction = true;
            delayAttack = 1.5f;
        }
        else if (!isAction && delayAttack <= 0) {
            myNavMesh.speed = speedWalk;
            myAnimator.SetFloat("Walk", 2);
            myNavMesh.SetDestination(player.transform.position);
        }
        else {
            myNavMesh.speed = 0;
            myAnimator.SetFloat("Walk", 0);
        }
    }

    public void SetDieAnimation() {
        // Stops Update and all three event handlers through their early return.
        isDie = true;
        myAnimator.SetBool("Die", true);
    }

    /// <summary>
    /// Picks the wind-up by the status controller's object name; any name not listed gets 0
    /// seconds. For example, "DEMON WOLF" gives 0.7, so damage comes 0.7 s after the strike starts.
    /// </summary>
    float CalculateDelayAttackTime() {
        float delayTime = 0;

        if (enemyStatusController.name == "DILOPHOSAURUS") {
            delayTime = 0.5f;
        }
        else if (enemyStatusController.name == "ANKYLOSAURUS") {
            delayTime = 0.6f;
        }
        else if (enemyStatusController.name == "BRACHIOSAURUS") {
            delayTime = 0.9f;
        }
        else if (enemyStatusController.name == "COMPSOGNATHUS") {
            delayTime = 0.5f;
        }
        else if (enemyStatusController.name == "DIMETRODON") {
            delayTime = 0.5f;
        }
        else if (enemyStatusController.name == "OVIRAPTOR") {
            delayTime = 0.5f;
        }
        else if (enemyStatusController.name == "PERASAUROLOPHUS") {
            delayTime = 0.6f;
        }
        else if (enemyStatusController.name == "RAPTOR") {
            delayTime = 0.5f;
        }
        else if (enemyStatusController.name == "T-REX") {
            delayTime = 0.5f;
        }
        else if (enemyStatusController.name == "SPINOSAURUS") {
            delayTime = 0.5f;
        }
        else if (enemyStatusController.name == "STEGOSAURUS") {
            delayTime = 0.6f;
        }
        else if (enemyStatusController.name == "TRICERATOPS") {
            delayTime = 0.5f;
        }
        else if (enemyStatusController.name == "GHOST") {
            delayTime = 0.5f;
        }
        else if (enemyStatusController.name == "DARK TREANT") {
            delayTime = 0.5f;
        }
        else if (enemyStatusController.name == "DEMON WOLF") {
            delayTime = 0.7f;
        }
        else if (enemyStatusController.name == "KING COBRA") {
            delayTime = 0.5f;
        }
        else if (enemyStatusController.name == "SKELETON") {
            delayTime = 0.7f;
        }
        else if (enemyStatusController.name == "LICH") {
            delayTime = 0.5f;
        }
        else if (enemyStatusController.name == "ONE EYED BAT") {
            delayTime = 0.5f;
        }
        else if (enemyStatusController.name == "ONE EYED WIZARD") {
            delayTime = 0.5f;
        }
        else if (enemyStatusController.name == "ORC SLINGER") {
            delayTime = 0.5f;
        }
        else if (enemyStatusController.name == "SCARECROW") {
            delayTime = 0.5f;
        }
        else if (enemyStatusController.name == "SPIDER VENOM") {
            delayTime = 0.5f;
        }
        else if (enemyStatusController.name == "WERERAT SOLDIER") {
            delayTime = 0.6f;
        }
        else if (enemyStatusController.name == "WRAITH MAGE") {
            delayTime = 0.6f;
        }
        else if (enemyStatusController.name == "WRAITH SPEARMAN") {
            delayTime = 0.6f;
        }
        else if (enemyStatusController.name == "WRAITH SWORDSMAN") {
            delayTime = 0.6f;
        }

        return delayTime;
    }

    void DelayAttack() {
        // Called by Invoke; the damage is sent without checking whether the player is still in
        // range.
        enemyStatusController.SendDMGtoPlayer();
    }

    void RandomTarget() {
        // Random.Range with int arguments excludes the upper bound, so any index is valid, but the
        // list must hold at least one point.
        target = StaticStatus_ValneRiaObject.normalMovePoints[Random.Range(0, StaticStatus_ValneRiaObject.normalMovePoints.Count)];
        myNavMesh.SetDestination(target);
    }

    void CheckActionFinish() {
        // return idle animation after attack and growl animation ended //

        if (isAction) {
            // During a transition the current state info still reports the source state, so this
            // catches the end of Attack or Growl as the animator leaves it.
            if (myAnimator.IsInTransition(0)) {
                if (myAnimator.GetCurrentAnimatorStateInfo(0).IsName("Attack")) {
                    isAction = false;
                    myAnimator.SetInteger("Action", 0);
                }
                if (myAnimator.GetCurrentAnimatorStateInfo(0).IsName("Growl")) {
                    isAction = false;
                    myAnimator.SetInteger("Action", 0);
                }
            }
        }
    }

    void RandomMove() {
        // The chances are 30% Idle for 3 s (r 0-29), 50% Walk for 60 s (30-79) and 20% Run for 60
        // s (80-99).
        int r = Random.Range(0, 100);

        if (r < 30) {
            SetIdle();
            timeRandomMove = 3.0f;
        }
        else if (r < 80) {
            SetWalk();
            timeRandomMove = 60.0f;
        }
        else {
            SetRun();
            timeRandomMove = 60.0f;
        }
    }

    void CheckTimeConditionRandomMove() {
        // The timer pauses in Attack and Growl, so those states last until a trigger or contact
        // changes them.
        if (nowState == StateBot.Idle || nowState == StateBot.Walk || nowState == StateBot.Run) {
            if (timeRandomMove > 0) {
                timeRandomMove -= Time.deltaTime;

                if (timeRandomMove <= 0) {
                    RandomMove();
                }
            }
        }
    }

    void CheckDelayAttack() {
        if (delayAttack > 0) {
            // It may go slightly below zero, which the checks of <= 0 treat as ready.
            delayAttack -= Time.deltaTime;
        }
    }
}
