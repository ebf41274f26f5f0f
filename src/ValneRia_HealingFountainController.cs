/*
 * Removes a healing fountain once the player has stood in its trigger for 25 seconds in total.
 * Entering and leaving toggle isHealing, and Update counts healingTime down only while it is set,
 * so time from several visits adds up. On expiry the fountain stops the player's healing, clears
 * its minimap marker and destroys itself.
 */
using UnityEngine;

public class ValneRia_HealingFountainController : MonoBehaviour
{
    //Effect
    [Header("Effect Pos")]
    public GameObject effectPos;

    [Header("Effect")]
    public GameObject explosionEffect;
    public AudioClip explosion_sound;

    //private
    private bool isHealing = false;

    //Public Paramter
    [Tooltip("Normal Variable")]
    private float healingTime = 25.0f;


    void Update()
    {
        CheckTimeDestroy();
    }

    void CheckTimeDestroy()
    {
        if(isHealing == true)
        {
            // Once the timer is spent, this guard stops DestroyFountain from running again.
            if (healingTime > 0f)
            {
                healingTime -= Time.deltaTime;
                if (healingTime <= 0f)
                {
                    DestroyFountain();
                }
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Player")
        {
            isHealing = true;
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Player")
        {
            isHealing = false;
        }
    }

    void DestroyFountain()
    {
        StaticValneRia_CharacterStatusController.StopHealing();
        this.gameObject.GetComponent<bl_MiniMapItem>().HideCircleArea();
        this.gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
        Destroy(this.gameObject);
    }
}
