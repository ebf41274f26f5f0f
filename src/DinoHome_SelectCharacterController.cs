/*
 * Shows the character models on the home screen and sets up the character-select panel. The
 * main-menu display holds the model at NowPlayer's index, playing its run animation. The select
 * display holds the model at SelectCharacter's index, with only that character's description
 * shown. Its buttons show slot 0 when the previewed character is unlocked, or the character's own
 * slot when it is locked. Start builds both displays, and SetSelectButton redraws the buttons
 * alone.
 */
using UnityEngine.UI;
using UnityEngine;

public class DinoHome_SelectCharacterController : MonoBehaviour {

    [Header("GameObject")]
    public GameObject showModel_mainMenu;
    public GameObject showModel_select;
    public GameObject[] charModel;
    public GameObject[] description;
    public GameObject[] buttonSelect;

    // Use this for initialization
    void Start () {
        SetMainMenuCharacter();
        SetSelectCharacter();
    }

    //--------------------------------------------------

    public void SetMainMenuCharacter()
    {
        // The holder's first child must already contain a model at child 0, or GetChild throws.
        // Destroy is deferred to the end of the frame, so the old model and the new instance
        // briefly coexist.
        Destroy(showModel_mainMenu.transform.GetChild(0).GetChild(0).gameObject);
        // The index comes straight from static state and must be within charModel's bounds.
        GameObject tempCharacter = Instantiate(charModel[StaticStatus_Player.NowPlayer.nowCharacterIndex],
                                               charModel[StaticStatus_Player.NowPlayer.nowCharacterIndex].transform.position,
                                               charModel[StaticStatus_Player.NowPlayer.nowCharacterIndex].transform.rotation);
        tempCharacter.transform.SetParent(showModel_mainMenu.transform.GetChild(0));
        tempCharacter.transform.localPosition = Vector3.zero;
        // The Animator is looked up on the model's first child, not on its root.
        tempCharacter.transform.GetChild(0).GetComponent<Animator>().SetBool("Run", true);
    }

    public void SetSelectCharacter()
    {
        Destroy(showModel_select.transform.GetChild(0).GetChild(0).gameObject);
        GameObject tempCharacter = Instantiate(charModel[StaticStatus_Player.SelectCharacter.nowCharacterIndex],
                                               charModel[StaticStatus_Player.SelectCharacter.nowCharacterIndex].transform.position,
                                               charModel[StaticStatus_Player.SelectCharacter.nowCharacterIndex].transform.rotation);
        tempCharacter.transform.SetParent(showModel_select.transform.GetChild(0));
        tempCharacter.transform.localPosition = Vector3.zero;

        // The description array must have at least maxCharacterIndex entries. Exactly the one
        // matching the previewed index is turned on.
        for (int c = 0; c < StaticStatus_Player.SelectCharacter.maxCharacterIndex; c++)
        {
            if (c == StaticStatus_Player.SelectCharacter.nowCharacterIndex)
            {
                description[c].SetActive(true);
            }
            else
            {
                description[c].SetActive(false);
            }
        }

        // Slot 0 is the button shown for an unlocked character. Slots 1 and up belong to locked
        // characters by index, so a locked character at index 0 gets no button at all.
        if (StaticStatus_Player.SelectCharacter.isUnlock)
        {
            buttonSelect[0].SetActive(true);
            for (int b = 1; b < StaticStatus_Player.SelectCharacter.maxCharacterIndex; b++)
            {
                buttonSelect[b].SetActive(false);
            }
        }
        else
        {
            buttonSelect[0].SetActive(false);
            for (int b = 1; b < StaticStatus_Player.SelectCharacter.maxCharacterIndex; b++)
            {
                if (b == StaticStatus_Player.SelectCharacter.nowCharacterIndex)
                {
                    buttonSelect[b].SetActive(true);
                }
                else
                {
                    buttonSelect[b].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// This repeats the button block of SetSelectCharacter without rebuilding the model or the
    /// descriptions, for use when only the lock state has changed.
    /// </summary>
    public void SetSelectButton()
    {
        if (StaticStatus_Player.SelectCharacter.isUnlock)
        {
            buttonSelect[0].SetActive(true);
            for (int b = 1; b < StaticStatus_Player.SelectCharacter.maxCharacterIndex; b++)
            {
                buttonSelect[b].SetActive(false);
            }
        }
        else
        {
            buttonSelect[0].SetActive(false);
            for (int b = 1; b < StaticStatus_Player.SelectCharacter.maxCharacterIndex; b++)
            {
                if (b == StaticStatus_Player.SelectCharacter.nowCharacterIndex)
                {
                    buttonSelect[b].SetActive(true);
                }
                else
                {
                    buttonSelect[b].SetActive(false);
                }
            }
        }
    }
}
