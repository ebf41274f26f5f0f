/*
 * Drives a boss enemy as a small state machine over a NavMeshAgent and an Animator. Each frame
 * Update runs the action for the current nowState, then clears a finished attack animation, counts
 * down the attack cooldown and counts down the wander timer. Physics callbacks for player contact,
 * bullet triggers and zone exits switch states. A swing sets the animator's Action, starts a
 * 1.5-second cooldown and uses Invoke to schedule DelayAttack, which sends damage through
 * bossStatusController after a delay that depends on the boss. Start must run before the
 * callbacks, because they rely on myNavMesh, player and rayCastPost.
 */
using UnityEngine;

public class ValneRia_BossController : MonoBehaviour {

    private enum StateBot {
        Idle = 0,
        Walk = 1,
        Run = 2,
        Attack = 3,
        Growl = 4,
        BossAttack = 5
    }

    [Header("Controller")]
    public ValneRia_BossStatusController bossStatusController;

    [Header("Object")]
    public Animator myAnimator;

    [Tooltip("Public Parameter")]
    public float speedWalk;
    public float speedRun;
    /// <summary>
    /// Start overwrites this, so any value set in the Inspector is discarded; it holds the
    /// local-space origin for the forward raycasts.
    /// </summary>
    public Vector3 rayCastPost;

    [Tooltip("Normal Variable")]
    private NavMeshAgent myNavMesh;
    private GameObject player;
    private Vector3 target;

    /// <summary>
    /// True while a swing animation plays. It blocks a new swing in BotAttack until
    /// CheckActionFinish clears it.
    /// </summary>
    private bool isAction;
    /// <summary>
    /// Seconds of attack cooldown left. Each swing sets it to 1.5, CheckDelayAttack lowers it, and
    /// a swing is allowed only when it is at or below 0.
    /// </summary>
    private float delayAttack;

    private float timeWaitIdle;
    /// <summary>
    /// Seconds until the next wander choice. It only counts down while the boss is in Walk, Run or
    /// Idle.
    /// </summary>
    private float timeRandomMove;

    private bool isDie;

    private StateBot nowState;

    void Start() {
        player = StaticStatus_ValneRiaObject.player;
        myNavMesh = gameObject.GetComponent<NavMeshAgent>();

        // Puts the ray origin on the front of the capsule along local z. For example, centre
        // (0,1,0) with radius 0.5 gives (0,1,0.5), and a localScale.z of 2 turns that into
        // (0,2,1). TransformDirection later rotates this offset but does not scale it, so the
        // scale is applied here.
        rayCastPost = new Vector3(
            gameObject.GetComponent<CapsuleCollider>().center.x,
            gameObject.GetComponent<CapsuleCollider>().center.y,
            gameObject.GetComponent<CapsuleCollider>().center.z + gameObject.GetComponent<CapsuleCollider>().radius
            );
        rayCastPost *= gameObject.transform.localScale.z;

        RandomMove();
    }

    void Update() {
        // Once the boss is dead or the game has ended it freezes: no state action runs and both
        // timers stop.
        if (isDie || StaticStatus_Mission.NowMission.isGameEnd) {
            return;
        }

        // Run State
        if (nowState == StateBot.Idle) {
            BotIdle();
        } else if (nowState == StateBot.Walk) {
            BotWalk();
        } else if (nowState == StateBot.Run) {
            BotRun();
        } else if (nowState == StateBot.Growl) {
            BotGrowl();
        } else if (nowState == StateBot.Attack) {
            BotAttack();
        }

        // These run after the state step, so a state change made by that step is already in place
        // when the timers are checked.
        CheckActionFinish();
        CheckDelayAttack();

        CheckTimeConditionRandomMove();
    }

    // COLLISION FUNCTION
    void OnCollisionEnter(Collision col) {
        if (isDie || StaticStatus_Mission.NowMission.isGameEnd) {
            return;
        }
        // Touching the player while roaming only switches to Attack. The swing itself waits for
        // the next collision or for BotAttack's raycast.
        if (nowState == StateBot.Walk || nowState == StateBot.Run || nowState == StateBot.Idle) {
            if (col.gameObject.tag == "Player") {
                SetAttack();
            }
        }

        if (nowState == StateBot.Attack) {
            // Same swing sequence as BotAttack, except that this path checks only the cooldown and
            // not isAction. For a RAPTOR boss, damage is sent 0.5 seconds later.
            if (col.gameObject.tag == "Player" && delayAttack <= 0) {
                Invoke("DelayAttack", CalculateDelayAttackTime());
                // The look target keeps the boss's own y, so the boss turns only around the
                // vertical axis.
                transform.LookAt(new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z));

                myNavMesh.speed = 0;
                myAnimator.SetFloat("Walk", 0);
                myAnimator.SetInteger("Action", 1);
                isAction = true;
                delayAttack = 1.5f;
            }
        }

        // STOP PLAYER
        if (col.gameObject.tag == "Player") {
            // Zeroes the player's velocity on every contact with the boss, in any state, which
            // cancels the motion the impact gave it.
            col.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
    }

    void OnTriggerEnter(Collider col) {
        if (isDie || StaticStatus_Mission.NowMission.isGameEnd) {
            return;
        }

        // Because of how the conditions are grouped, SkillBullet forces Attack in every state,
        // Growl and Attack included. NormalBullet and GrowlBullet only act while the boss is
        // roaming. AwayHealingZone sends the boss running from any state.
        if (((nowState == StateBot.Walk || nowState == StateBot.Run || nowState == StateBot.Idle) && col.tag == "NormalBullet") || col.tag == "SkillBullet") {
            SetAttack();
        } else if ((nowState == StateBot.Walk || nowState == StateBot.Run || nowState == StateBot.Idle) && col.tag == "GrowlBullet") {
            SetGrowl();
        } else if (col.tag == "AwayHealingZone") {
            SetRun();
        }
    }

    void OnTriggerExit(Collider col) {
        if (isDie || StaticStatus_Mission.NowMission.isGameEnd) {
            return;
        }

        // Leaving a ShowEnemyHP trigger makes a new wander choice, which can pull the boss out of
        // Attack or Growl.
        if (col.tag == "ShowEnemyHP") {
            RandomMove();
        }
    }

    // Set Action of bot
    void SetIdle() {
        nowState = StateBot.Idle;
        myNavMesh.speed = 0;
        myAnimator.SetFloat("Walk", 0);
        // Idle does nothing per frame. It ends only through the wander timer or a physics event.
        target = transform.position;
    }

    void SetWalk() {
        nowState = StateBot.Walk;
        myNavMesh.speed = speedWalk;
        // The animator's Walk float chooses the gait: 0 standing, 2 walking, 17 running.
        myAnimator.SetFloat("Walk", 2);
        // Each time the boss enters Walk or Run it picks a fresh move point, so the NavMesh
        // destination changes.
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
        // Growl chases the player at run speed. BotGrowl refreshes this destination every frame.
        myNavMesh.SetDestination(player.transform.position);
    }

    void SetAttack() {
        // Only the state changes here. On the next frame BotAttack sets speed and animation.
        nowState = StateBot.Attack;
    }

    // Action of bot
    void BotIdle() {
    }

    void BotWalk() {
        // Coming within 2 units of the move point triggers a new wander choice rather than
        // stopping.
        if (Vector3.Distance(transform.position, target) < 2f) {
            RandomMove();
        }
    }
    void BotRun() {
        if (Vector3.Distance(transform.position, target) < 2f) {
            RandomMove();
        }
    }
    void BotGrowl() {
        // Raycast Check
        RaycastHit hit;
        // Casts three 3-unit rays from the front of the collider: straight ahead, then 55 degrees
        // to one side, then 55 degrees to the other. A side ray is cast only when the rays before
        // it hit nothing, so any object hit in front hides a player standing to the side.
        if (Physics.Raycast(transform.position + transform.TransformDirection(rayCastPost), transform.TransformDirection(Vector3.forward), out hit, 3f)) {
            if (hit.transform.gameObject.tag == "Player") {
                SetAttack();
            }
        } else if (Physics.Raycast(transform.position + transform.TransformDirection(rayCastPost), transform.TransformDirection(Quaternion.AngleAxis(-55, Vector3.up) * Vector3.forward), out hit, 3f)) {
            if (hit.transform.gameObject.tag == "Player") {
                SetAttack();
            }
        } else if (Physics.Raycast(transform.position + transform.TransformDirection(rayCastPost), transform.TransformDirection(Quaternion.AngleAxis(55, Vector3.up) * Vector3.forward), out hit, 3f)) {
            if (hit.transform.gameObject.tag == "Player") {
                SetAttack();
            }
        }

        myNavMesh.SetDestination(player.transform.position);
    }
    void BotAttack() {
        var hitPlayer = false;
        RaycastHit hit;
        // Same three-ray pattern as BotGrowl but with a 2-unit reach, which sets how close the
        // player must be to be swung at.
        if (Physics.Raycast(transform.position + transform.TransformDirection(rayCastPost), transform.TransformDirection(Vector3.forward), out hit, 2f)) {
            if (hit.transform.gameObject.tag == "Player") {
                hitPlayer = true;
            }
        } else if (Physics.Raycast(transform.position + transform.TransformDirection(rayCastPost), transform.TransformDirection(Quaternion.AngleAxis(-55, Vector3.up) * Vector3.forward), out hit, 2f)) {
            if (hit.transform.gameObject.tag == "Player") {
                hitPlayer = true;
            }
        } else if (Physics.Raycast(transform.position + transform.TransformDirection(rayCastPost), transform.TransformDirection(Quaternion.AngleAxis(55, Vector3.up) * Vector3.forward), out hit, 2f)) {
            if (hit.transform.gameObject.tag == "Player") {
                hitPlayer = true;
            }
        }

        // There are three outcomes: swing when the player is in reach and the boss is ready, chase
        // when ready but out of reach, and stand still while a swing or cooldown is active.
        if (!isAction && hitPlayer && delayAttack <= 0) {
            Invoke("DelayAttack", CalculateDelayAttackTime());
            transform.LookAt(new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z));

            myNavMesh.speed = 0;
            myAnimator.SetFloat("Walk", 0);
            myAnimator.SetInteger("Action", 1);
            isAction = true;
            delayAttack = 1.5f;
        } else if (!isAction && delayAttack <= 0) {
            // When maxEnemyNumber is 0 the chase uses run speed; otherwise it uses walk speed.
            if (StaticStatus_Mission.NowMission.maxEnemyNumber == 0) {
                myNavMesh.speed = speedRun;
                myAnimator.SetFloat("Walk", 17);
            } else {
                myNavMesh.speed = speedWalk;
                myAnimator.SetFloat("Walk", 2);
            }
            myNavMesh.SetDestination(player.transform.position);
        } else {
            myNavMesh.speed = 0;
            myAnimator.SetFloat("Walk", 0);
        }
    }

    public void SetDieAnimation() {
        // Setting isDie makes Update and all three physics callbacks return at once from now on.
        isDie = true;
        myAnimator.SetBool("Die", true);
    }

    private float CalculateDelayAttackTime() {
        var returnTime = 0f;
        // Compares the GameObject name of the status controller exactly, with case mattering. For
        // example, DEMON WOLF gives 0.7 seconds. A name not in the list keeps 0, so Invoke
        // schedules the damage with no delay.
        if (bossStatusController.name == "DILOPHOSAURUS") { returnTime = 0.5f; } else
        if (bossStatusController.name == "ANKYLOSAURUS") { returnTime = 0.6f; } else
        if (bossStatusController.name == "BRACHIOSAURUS") { returnTime = 0.9f; } else
        if (bossStatusController.name == "COMPSOGNATHUS") { returnTime = 0.5f; } else
        if (bossStatusController.name == "DIMETRODON") { returnTime = 0.5f; } else
        if (bossStatusController.name == "OVIRAPTOR") { returnTime = 0.5f; } else
        if (bossStatusController.name == "PERASAUROLOPHUS") { returnTime = 0.6f; } else
        if (bossStatusController.name == "RAPTOR") { returnTime = 0.5f; } else
        if (bossStatusController.name == "T-REX") { returnTime = 0.5f; } else
        if (bossStatusController.name == "SPINOSAURUS") { returnTime = 0.5f; } else
        if (bossStatusController.name == "STEGOSAURUS") { returnTime = 0.6f; } else
        if (bossStatusController.name == "TRICERATOPS") { returnTime = 0.5f; } else
        if (bossStatusController.name == "CARNOTAURUS") { returnTime = 0.5f; } else
        if (bossStatusController.name == "GHOST") { returnTime = 0.5f; } else
        if (bossStatusController.name == "DARK TREANT") { returnTime = 0.5f; } else
        if (bossStatusController.name == "DEMON WOLF") { returnTime = 0.7f; } else
        if (bossStatusController.name == "KING COBRA") { returnTime = 0.5f; } else
        if (bossStatusController.name == "SKELETON") { returnTime = 0.7f; } else
        if (bossStatusController.name == "LICH") { returnTime = 0.5f; } else
        if (bossStatusController.name == "ONE EYED BAT") { returnTime = 0.5f;  } else
        if (bossStatusController.name == "ONE EYED WIZARD") { returnTime = 0.5f; } else
        if (bossStatusController.name == "ORC SLINGER") { returnTime = 0.5f; } else
        if (bossStatusController.name == "SCARECROW") { returnTime = 0.5f; } else
        if (bossStatusController.name == "SPIDER VENOM") { returnTime = 0.5f; } else
        if (bossStatusController.name == "WERERAT SOLDIER") { returnTime = 0.6f; } else
        if (bossStatusController.name == "WRAITH MAGE") { returnTime = 0.6f; } else
        if (bossStatusController.name == "WRAITH SPEARMAN") { returnTime = 0.6f; } else
        if (bossStatusController.name == "WRAITH SWORDSMAN") { returnTime = 0.6f; }

        return returnTime;
    }

    void DelayAttack() {
        // Invoke calls this by its string name, so renaming the method breaks damage delivery.
        bossStatusController.SendDMGtoPlayer();
    }

    void RandomTarget() {
        // The integer overload of Random.Range excludes its upper bound, so the index runs from 0
        // to Count-1. An empty list makes the index invalid.
        target = StaticStatus_ValneRiaObject.bossMovePoints[Random.Range(0, StaticStatus_ValneRiaObject.bossMovePoints.Count)];
        myNavMesh.SetDestination(target);
    }

    void CheckActionFinish() {
        // Action is cleared only while layer 0 is in a transition out of the Attack or Growl
        // state. Resetting Action to 0 keeps the animator from starting the swing again.
        if (isAction && myAnimator.IsInTransition(0)) {
            if (myAnimator.GetCurrentAnimatorStateInfo(0).IsName("Attack")
                || myAnimator.GetCurrentAnimatorStateInfo(0).IsName("Growl")) {
                isAction = false;
                myAnimator.SetInteger("Action", 0);
            }
        }
    }

    void RandomMove() {
        // A value from 0 to 99 is drawn. Below 60 (60% of the time) the boss walks for up to 60
        // seconds; otherwise it idles for 3 seconds. When maxEnemyNumber is 0 it always attacks
        // instead.
        var randomProb = Random.Range(0, 100);

        if (StaticStatus_Mission.NowMission.maxEnemyNumber == 0) {
            SetAttack();
        } else {
            if (randomProb < 60) {
                SetWalk();
                timeRandomMove = 60;
            } else {
                SetIdle();
                timeRandomMove = 3;
            }
        }
    }

    void CheckTimeConditionRandomMove() {
        // When the timer crosses zero, RandomMove picks again. If that choice is Attack, the
        // countdown stops, because Attack is not one of these roaming states.
        if ((nowState == StateBot.Walk || nowState == StateBot.Run || nowState == StateBot.Idle) && (timeRandomMove > 0)) {
            timeRandomMove -= Time.deltaTime;
            if (timeRandomMove <= 0) {
                RandomMove();
            }
        }
    }

    void CheckDelayAttack() {
        // Counts down in real frame time. At 60 frames per second the 1.5-second cooldown lasts
        // about 90 frames.
        if (delayAttack > 0) {
            delayAttack -= Time.deltaTime;
        }
    }
}
