/*
 * Animates an EXP bar and plays the upgrade feedback. StartFillEffect arms a fill that FixedUpdate
 * runs through CheckFillEffect: it scales Exp_fill's x from the given percentage up to full and
 * holds it there briefly. It then resets the bar to empty, or to full with "MAX" if the player is
 * at max level. The effect methods work like the ability button's: two timed particle clones, a
 * cloned text template and a one-shot sound.
 */
using UnityEngine.UI;
using UnityEngine;

public class DinoHome_ExpButtonController_Effect : MonoBehaviour {

    [Header("UI Object")]
    public GameObject Exp_fill;
    public Text ShowExp_text;

    [Header("Effect")]
    public GameObject upgrade_effect;
    public GameObject pic_effect;
    public GameObject upgradeEffect_text;
    public GameObject evoleEffect_text;
    public GameObject ultimatEffect_text;

    [Header("Effect Pos")]
    public GameObject upgrade_pos;
    public GameObject pic_pos;

    [Header("Sound")]
    public AudioClip upgrade_sound;
    public AudioClip evole_sound;
    public AudioClip ultimate_sound;
    public AudioClip cannotClick_sound;

    [Tooltip("Normal Variable")]
    private float nowFillValue;
    private float stepFillValue;
    private bool isFillEffect;
    private int countMax;

    // Use this for initialization
    void OnEnable () {
        // Re-enabling cancels any fill that was still running. The bar keeps whatever scale it
        // last had.
        isFillEffect = false;
    }
	
	void FixedUpdate () {
        CheckFillEffect();
    }

    public void StartFillEffect(float value)
    {
        isFillEffect = true;
        nowFillValue = value;
        // The rate is twice the missing percentage per second, so every fill reaches 100 in about
        // half a second. For example, starting at 80 gives 40 per second, and 80 + 40 × 0.5 = 100.
        stepFillValue = ((100f) - value) * 2;
        countMax = 3;
        // The text is fixed during the fill and is only replaced when the fill ends.
        ShowExp_text.text = "EXP : 99.99%";
    }

    private void CheckFillEffect()
    {
        if (isFillEffect)
        {
            nowFillValue += stepFillValue * Time.fixedDeltaTime;
            // This end branch runs on the step after countMax has reached 0. It resets the value
            // after the increment above, so the final scale is 0 or, at max player level, 1.
            if (countMax <= 0)
            {
                isFillEffect = false;
                nowFillValue = 0;
                ShowExp_text.text = "EXP : 0.00%";
                if (StaticStatus_Player.NowPlayer.nowLevel >= StaticStatus_Player.NowPlayer.maxLevel)
                {
                    nowFillValue = 100;
                    ShowExp_text.text = "EXP : MAX";
                }
            }

            // Once full, each fixed step adds to the value again, crosses 100, uses one count and
            // is clamped back. The bar therefore holds full for three consecutive fixed steps
            // before the reset.
            if ((nowFillValue >= 100f) && (countMax > 0))
            {
                countMax--;
                nowFillValue = 100f;
            }

            // Only x is scaled, treating nowFillValue as a percentage; 100 gives the full width of
            // 1.
            Exp_fill.transform.localScale = new Vector3((nowFillValue / 100f), 1, 1);
            
        }
    }

    public void UpgradeEffect()
    {
        ButtonEffect();

        GameObject tempEffect = Instantiate(upgradeEffect_text, upgradeEffect_text.transform.position, upgradeEffect_text.transform.rotation);
        tempEffect.transform.SetParent(upgradeEffect_text.transform.parent);
        tempEffect.transform.localScale = upgradeEffect_text.transform.localScale;
        tempEffect.SetActive(true);

        // The upgrade text lives 2 seconds here, while evolve and ultimate texts live 3.
        Destroy(tempEffect, 2.0f);

        AudioSource.PlayClipAtPoint(upgrade_sound, transform.position);
    }

    public void CannotBuyEffect()
    {
        AudioSource.PlayClipAtPoint(cannotClick_sound, transform.position);
    }

    public void EvolveEffect()
    {
        ButtonEffect();

        GameObject tempEvolve = Instantiate(evoleEffect_text, evoleEffect_text.transform.position, evoleEffect_text.transform.rotation);
        tempEvolve.transform.SetParent(evoleEffect_text.transform.parent);
        tempEvolve.transform.localScale = evoleEffect_text.transform.localScale;
        tempEvolve.SetActive(true);

        Destroy(tempEvolve, 3.0f);

        AudioSource.PlayClipAtPoint(evole_sound, transform.position);
    }

    public void UltimateEffect()
    {
        ButtonEffect();

        GameObject tempUltimate = Instantiate(ultimatEffect_text, ultimatEffect_text.transform.position, ultimatEffect_text.transform.rotation);
        tempUltimate.transform.SetParent(ultimatEffect_text.transform.parent);
        tempUltimate.transform.localScale = ultimatEffect_text.transform.localScale;
        tempUltimate.SetActive(true);

        Destroy(tempUltimate, 3.0f);

        AudioSource.PlayClipAtPoint(ultimate_sound, transform.position);
    }

    private void ButtonEffect()
    {
        // The particle clones are placed at the marker positions with the prefab rotations, left
        // unparented, and destroyed after 2 seconds.
        Destroy(Instantiate(upgrade_effect, upgrade_pos.transform.position, upgrade_effect.transform.rotation), 2);
        Destroy(Instantiate(pic_effect, pic_pos.transform.position, pic_effect.transform.rotation), 2);
    }
}
