/*
 * Plays feedback for an ability upgrade button. UpgradeEffect, EvolveEffect and UltimateEffect
 * each call ButtonEffect to spawn two particle effects, then clone a text template in place, show
 * it and schedule its removal, and finally play a one-shot sound at this object's position.
 * CannotBuyEffect plays only a sound. No state is kept between calls, so the methods can be called
 * in any order and their effects may overlap.
 */
using UnityEngine.UI;
using UnityEngine;

public class DinoHome_AbilityButtonController_Effect : MonoBehaviour {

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

    public void UpgradeEffect()
    {
        ButtonEffect();

        // The clone takes the template's world position, parent and local scale, so it appears
        // exactly where the template sits; SetActive(true) shows the copy even when the template
        // itself is kept inactive.
        GameObject tempEffect = Instantiate(upgradeEffect_text, upgradeEffect_text.transform.position, upgradeEffect_text.transform.rotation);
        tempEffect.transform.SetParent(upgradeEffect_text.transform.parent);
        tempEffect.transform.localScale = upgradeEffect_text.transform.localScale;
        tempEffect.SetActive(true);

        // The upgrade text lives 1.3 seconds, shorter than the 3 seconds used for the evolve and
        // ultimate texts.
        Destroy(tempEffect, 1.3f);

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
        // Each particle clone takes the marker's position but the prefab's own rotation, is left
        // unparented in world space, and is destroyed after 2 seconds.
        Destroy(Instantiate(upgrade_effect, upgrade_pos.transform.position, upgrade_effect.transform.rotation), 2);
        Destroy(Instantiate(pic_effect, pic_pos.transform.position, pic_effect.transform.rotation), 2);
    }
}
