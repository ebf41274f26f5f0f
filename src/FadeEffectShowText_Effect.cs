/*
 * Shows a fading text banner. StartShowText and StartShowTextSound2 both reset the Animator,
 * activate the object, set the Fade flag and the text, and mark the banner active. Update then
 * hides the object and clears Fade once the Animator's base layer reaches a state named "Finish".
 */
using UnityEngine.UI;
using UnityEngine;

public class FadeEffectShowText_Effect : MonoBehaviour {

    [Header("GameObject")]
    public GameObject fadeObject;
    public Text fadeObject_text;
    public Animator fadeAnimator;

    public AudioClip showText_sound;
    public AudioClip showText_cannotSound;

    [Tooltip("Normal Variable")]
    private bool isActive;

    void Update ()
    {
        CheckSetDisable();
    }

    public void StartShowText(string word)
    {
        // Rebind returns the Animator to its default state, so a new call restarts the fade even
        // while an earlier one is still playing.
        fadeAnimator.Rebind();
        fadeObject.SetActive(true);
        fadeAnimator.SetBool("Fade", true);
        fadeObject_text.text = word;
        isActive = true;
    }

    public void StartShowTextSound2(string word)
    {
        fadeAnimator.Rebind();
        fadeObject.SetActive(true);
        fadeAnimator.SetBool("Fade", true);
        fadeObject_text.text = word;
        isActive = true;
    }

    //----------------------------------------------------
    private void CheckSetDisable()
    {
        if (isActive)
        {
            // Only layer 0 is checked. The isActive flag keeps the object from being hidden again
            // every frame after it has finished.
            if (fadeAnimator.GetCurrentAnimatorStateInfo(0).IsName("Finish"))
            {
                fadeAnimator.SetBool("Fade", false);
                fadeObject.SetActive(false);
                isActive = false;
            }
        }
    }
}
