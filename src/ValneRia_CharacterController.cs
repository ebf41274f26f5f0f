/*
 * Moves a player character from joystick input and runs attack and growl actions from two buttons,
 * while keeping the body tilted to match the ground below it. Start swaps in the model picked by
 * StaticStatus_Player.NowPlayer.nowCharacterIndex and works out a ray origin at the front of the
 * capsule. Each FixedUpdate first clears a finished action and then moves and turns the body,
 * unless an action is running or the mission is waiting for stage clear. The buttons set isAction
 * and the Animator "Action" integer, then use Invoke to run the real attack or growl after a delay
 * that depends on the character.
 */
using UnityEngine;
using UnityEngine.UI;

public class ValneRia_CharacterController : MonoBehaviour
{

    #region GameController
    [Header("GameController")]
    public ValneRia_CharacterLookAtController characterLookAtController;
    public ValneRia_CharacterStatusController characterStatusController;
    public ValneRia_CharacterController_Effect characterControllerEffect;



    #endregion

    #region Character Prefab
    [Header("Character Prefab")]
    public GameObject[] allCharacter;
    #endregion



    #region GameObject
    [Header("GameObject")]
    public Joystick myJoystick;
    public Animator myAnimator;
    #endregion



    #region Normal Variable
    [Tooltip("Normal Variable")]
    private bool isAction = false;
    private float speed = 0f;
    /// <summary>
    /// Local-space origin at the front face of the capsule, used by CheckEnemyFrontPlayer.
    /// </summary>
    private Vector3 rayCastPost;
    
    private float multiRunSpeed = 1;
    
    private float delayAttackTime = 0f;
    private float delayGrowlTime = 0f;
    
   

    #endregion



    #region System Function

    private void Start()
    {
        ChangeModelByCharacterIndex();

        // The capsule center is pushed forward by the radius. For example, center (0,1,0), radius
        // 0.5 and z scale 2 give (0,2,1), since all three components are scaled by localScale.z.
        rayCastPost = new Vector3(gameObject.GetComponent<CapsuleCollider>().center.x,
                                    gameObject.GetComponent<CapsuleCollider>().center.y,
                                    gameObject.GetComponent<CapsuleCollider>().center.z + gameObject.GetComponent<CapsuleCollider>().radius);
        rayCastPost *= gameObject.transform.localScale.z;
        
    }

    private void Update()
    {
       

    }

    private void LateUpdate()
    {
        RaycastHit hit;
        // Only colliders on layer 9 are hit.
        int layerMask = 1 << 9;

        if (Physics.Raycast(transform.position + transform.up, -transform.up, out hit, Mathf.Infinity, layerMask))
        {
            // Forward is rebuilt as right × normal, so the heading stays while up turns toward the
            // ground normal, moving 2.5% of the way each frame.
            transform.rotation = Quaternion.Lerp(transform.rotation,
                Quaternion.LookRotation(Vector3.Cross(transform.right, hit.normal), hit.normal),0.025f);

            float back = 0;
            float right = 0;
            float rotationY = 0;

            if (Mathf.DeltaAngle(transform.eulerAngles.x, 0) > 25 ||
                Mathf.DeltaAngle(transform.eulerAngles.x, 0) < -25 ||
                Mathf.DeltaAngle(transform.eulerAngles.z, 0) > 25 ||
                Mathf.DeltaAngle(transform.eulerAngles.z, 0) < -25)
            {
                // Example: eulerAngles.x 330 gives DeltaAngle 30, so at deltaTime 0.02 back = 0.02
                // × -(30/5) = -0.12, a local backward slide.
                back += Time.deltaTime * -(Mathf.DeltaAngle(transform.eulerAngles.x, 0) / 5);
                right += Time.deltaTime * (Mathf.DeltaAngle(transform.eulerAngles.z, 0) / 5);

                if (right > 0)
                {
                    rotationY = Mathf.Lerp(rotationY, 2, 0.025f);
                }
                else
                {
                    rotationY = Mathf.Lerp(rotationY, -2, 0.025f);
                }
                

                transform.Translate(right, 0, back);
            }
        }

    }


    private void FixedUpdate()
    {
        // Runs before Move so Move reads isAction after it has been cleared.
        CheckActionFinish();
        Move();
        
    }

    // Use this if function Change Model by Index
    private void ChangeModelByCharacterIndex()
    {
        // Expects a placeholder model at child index 1. Destroy only takes effect at the end of
        // the frame.
        Destroy(gameObject.transform.GetChild(1).gameObject);


        GameObject newModel = Instantiate(allCharacter[StaticStatus_Player.NowPlayer.nowCharacterIndex],transform.position,transform.rotation);


        newModel.transform.SetParent(gameObject.transform);

       

        if (StaticStatus_Player.NowPlayer.nowCharacterIndex == 1)
        {
            newModel.transform.GetChild(0).localPosition = new Vector3(-0.04f, -0.464f, -0.28f);
        }


        // Move, the buttons and CheckActionFinish all drive this Animator from the new model.
        myAnimator = newModel.transform.GetChild(0).GetComponent<Animator>();

    }
    #endregion

    #region Move Function
    private void Move()
    {
       
        if (isCanNotMoveOrAction() || StaticStatus_Mission.NowMission.isWaitStageClear)
            return;


        // The input is used as world forward and right. It is not camera-relative.
        float v = myJoystick.JoystickAxis.y;
        float h = myJoystick.JoystickAxis.x;

        Vector3 m_Move = (v * Vector3.forward + h * Vector3.right);
        RotatePlayer(m_Move);
        
        multiRunSpeed = StaticStatus_Player.NowPlayer.isRunning ? 2.5f : 1;
        // normalized.magnitude is 1 for any nonzero input and 0 otherwise, so speed is 0, 15 or
        // 37.5 however far the stick is tilted.
        speed = m_Move.normalized.magnitude * 15f * multiRunSpeed;

        speed = CheckEnemyFrontPlayer(speed);

        // At unit scale this moves speed × fixedDeltaTime along the body's forward, for example 15
        // × 0.02 = 0.3 units per step.
        transform.Translate(transform.worldToLocalMatrix.MultiplyVector(transform.forward) * Time.fixedDeltaTime * speed);

        myAnimator.SetFloat("Walk", speed);
        

    }

    private bool isCanNotMoveOrAction()
    {
        
        // Movement and new actions are blocked while the flag is set or while base layer 0 is
        // still in Attack or Growl.
        return isAction || myAnimator.GetCurrentAnimatorStateInfo(0).IsName("Attack") ||
               myAnimator.GetCurrentAnimatorStateInfo(0).IsName("Growl");
    }

    private void DelayAttack()
    {
        StaticValneRia_CharacterAttackController.Attack();
    }
    private void DelayGrowl()
    {
        StaticValneRia_CharacterAttackController.Growl();
        characterControllerEffect.PlayGrowlSoundEffect();
    }

    /// <summary>
    /// Skill use adds 0.1 s for both characters. Any index other than 0 or 1 gives no delay.
    /// </summary>
    private float CheckDelayAttackTime()
    {
        float delay = 0;
        
        if (StaticStatus_Player.NowPlayer.isUsingSkill)
        {
            if (StaticStatus_Player.NowPlayer.nowCharacterIndex == 0)
            {
                delay = 0.4f;
            }
            else if (StaticStatus_Player.NowPlayer.nowCharacterIndex == 1)
            {
                delay = 0.5f;
            }

        }
        else
        {
            if (StaticStatus_Player.NowPlayer.nowCharacterIndex == 0)
            {
                delay = 0.3f;
            }
            else if (StaticStatus_Player.NowPlayer.nowCharacterIndex == 1)
            {
                delay = 0.4f;
            }
        }
        
        return delay;
    }

    private float CheckEnemyFrontPlayer(float value)
    {
        RaycastHit hit;

        // Casts forward (1.3 units), then 55° left, then 55° right (1.5 units each). The side rays
        // are only cast when the ones before them hit nothing at all. Speed drops to 0 only when
        // an Enemy or Boss is hit.
        if (Physics.Raycast(transform.position + transform.TransformDirection(rayCastPost), transform.TransformDirection(Vector3.forward), out hit, 1.3f))
        {
            if (hit.transform.gameObject.tag == "Enemy" || hit.transform.gameObject.tag == "Boss")
            {
               
                value = 0;
            }
        }
        else if (Physics.Raycast(transform.position + transform.TransformDirection(rayCastPost), transform.TransformDirection(Quaternion.AngleAxis(-55, Vector3.up) * Vector3.forward), out hit, 1.5f))
        {
            if (hit.transform.gameObject.tag == "Enemy" || hit.transform.gameObject.tag == "Boss")
            {
               

                value = 0;

               
            }
        }
        else if (Physics.Raycast(transform.position + transform.TransformDirection(rayCastPost), transform.TransformDirection(Quaternion.AngleAxis(55, Vector3.up) * Vector3.forward), out hit, 1.5f))
        {
            if (hit.transform.gameObject.tag == "Enemy" || hit.transform.gameObject.tag == "Boss")
            {
                
                value = 0;
            }
        }

        return value;
    }

    private float CheckDelayGrowlTime()
    {
        float delay = 0;

        if (StaticStatus_Player.NowPlayer.nowCharacterIndex == 0)
        {
            delay = 0.3f;
        }
        else if (StaticStatus_Player.NowPlayer.nowCharacterIndex == 1)
        {
            delay = 0.4f;
        }

        return delay;
    }

    private void CheckActionFinish()
    {
        // The action counts as finished once layer 0 begins a transition out of Attack or Growl.
        // Resetting "Action" to 0 stops it from being triggered again.
        if (isAction && myAnimator.IsInTransition(0))
        {
            if (myAnimator.GetCurrentAnimatorStateInfo(0).IsName("Attack") ||
                myAnimator.GetCurrentAnimatorStateInfo(0).IsName("Growl"))
            {
                isAction = false;
                myAnimator.SetInteger("Action",0);
            }
        }
    }

    private void RotatePlayer(Vector3 m_Move)
    {
        // With no input the body does not turn.
        if (m_Move.x == 0f && m_Move.z == 0f)
            return;

        if (m_Move.magnitude > 1f)
        {
            m_Move.Normalize();
        }

        m_Move = transform.InverseTransformDirection(m_Move);
        m_Move = Vector3.ProjectOnPlane(m_Move, Vector3.up);
        // Signed angle in radians from local forward to the input. Lerp clamps z, so backward
        // input uses the 180 base. Example: input straight to the right gives π/2 × (180 × 1.3) ×
        // 0.02 ≈ 7.4° per step.
        float turnAmount = Mathf.Atan2(m_Move.x, m_Move.z);
        float m_SpinAngle = Mathf.Lerp(180f, 360f, m_Move.z)*1.3f;

        transform.Rotate(0, turnAmount * m_SpinAngle * Time.fixedDeltaTime, 0);
    }
    #endregion

    #region ButtonBoard
    public void AttackButton()
    {
        if (isCanNotMoveOrAction())
            return;

        // Walk is zeroed so the locomotion blend stops while the attack plays.
        isAction = true;
        myAnimator.SetInteger("Action", 1);
        myAnimator.SetFloat("Walk", 0);

        // The character faces an enemy before the delayed attack lands.
        characterLookAtController.LookAtEnemy();

        delayAttackTime = CheckDelayAttackTime();
        Invoke("DelayAttack", delayAttackTime);
    }

    public void GrowlButton()
    {
        if (isCanNotMoveOrAction())
            return;

        isAction = true;
        // Growl uses Action value 5. Attack uses 1.
        myAnimator.SetInteger("Action", 5);
        myAnimator.SetFloat("Walk", 0);

        delayGrowlTime = CheckDelayGrowlTime();
        Invoke("DelayGrowl", delayGrowlTime);
    }
    #endregion
}
