/*
 * Slides the camera between the main-menu and character-select positions. MoveToSelect or
 * MoveToMainMenu sets a target and a flag, each FixedUpdate eases the camera toward that target,
 * and on arrival the button controller is told which screen to show.
 */
using UnityEngine.UI;
using UnityEngine;

public class DinoHome_CameraMove : MonoBehaviour {

    [Header("Controller")]
    public DinoHome_ButtonController buttonController;

    [Header("Public Variable")]
    public Vector3 target_MainMenu;
    public Vector3 target_SelectChar;
    public float speed;

    [Tooltip("Normal Variable")]
    private bool isMove;
    private Vector3 target;

    void Update()
    {
    
    }

    void FixedUpdate () {
        Move();
    }
    
    public void MoveToSelect()
    {
        target = target_SelectChar;
        isMove = true;
    }

    public void MoveToMainMenu()
    {
        target = target_MainMenu;
        isMove = true;
    }

    private void Move()
    {
        if (isMove)
        {
            if (Vector3.Distance(transform.position, target) < 0.1f)
            {
                // The screen is chosen by target.x alone: an x of exactly 0 means the main menu.
                // So target_MainMenu needs x 0 and target_SelectChar must not have it.
                if (target.x == 0)
                {
                    buttonController.ShowMainMenu();
                }
                else
                {
                    buttonController.ShowSelectChar();
                }
                isMove = false;
            }
            else
            {
                // Each step covers speed times the fixed timestep as a fraction of the remaining
                // gap, so the motion slows near the end; the 0.1 threshold above stops it. For
                // example, speed 5 and a 0.02 step cover 10% of the gap per step.
                transform.position = Vector3.Lerp(transform.position, target, speed * Time.fixedDeltaTime);
            }
        }
    }
}
