/*
 * Slides a button into view each time it is enabled. The button jumps to targetHide's position,
 * then eases toward targetMove each frame and stops within 0.1 units.
 */
using UnityEngine.UI;
using UnityEngine;

public class EagleBattle_ExtraButtonMove : MonoBehaviour {

    public GameObject targetMove;
    public GameObject targetHide;
    public float speed;

    private bool isMove;

    void Update()
    {
        MoveToTarget();
    }

    void OnEnable()
    {
        StartMove();
    }

    private void MoveToTarget()
    {
        if (isMove)
        {
            // At timeScale 0, deltaTime is 0, so unscaled time keeps the slide running behind a
            // pause menu.
            if (Time.timeScale == 0)
            {
                // The Lerp fraction is time multiplied by speed, so the button slows as it nears
                // the target.
                transform.position = Vector3.Lerp(transform.position, targetMove.transform.position, Time.unscaledDeltaTime * speed);
            }
            else
            {
                transform.position = Vector3.Lerp(transform.position, targetMove.transform.position, Time.deltaTime * speed);
            }

            if (Vector3.Distance(transform.position, targetMove.transform.position) < 0.1f)
            {
                isMove = false;
            }
        }
    }

    private void StartMove()
    {
        transform.position = targetHide.transform.position;
        isMove = true;
    }

}
