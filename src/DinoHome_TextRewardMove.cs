/*
 * Floats a reward label. SetStartMove sets the text with a leading "+", starts a per-frame
 * Translate along direction at speed in local space, and destroys the object after half a second.
 */
using UnityEngine.UI;
using UnityEngine;

public class DinoHome_TextRewardMove : MonoBehaviour {

    public Vector3 direction;
    public float speed;

    private bool isMove;

    void Update ()
    {
        Move();
    }

    void SetStartMove(string text)
    { 
        GetComponent<Text>().text = "+" + text;
        isMove = true;
        Destroy(gameObject, 0.5f);
    }

    private void Move()
    {
        if (isMove)
        {
            transform.Translate(direction * speed * Time.deltaTime);
        }
    }
}
