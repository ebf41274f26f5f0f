/*
 * Shows a mission briefing panel 0.6 seconds after the scene starts, unless the current mission is
 * already cleared. Showing it pauses the game with Time.timeScale 0 and switches on the detail
 * object that matches the first boss name. CloseButton undoes the pause, plays a sound and hides
 * the panel, so it must be wired to the panel's button or the game stays frozen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ValneRia_MissionDetailController : MonoBehaviour {
    [Header("UI Object")]
    public GameObject MissionDetail;

    [Header("Detail Object")]
    public GameObject SKELETON_Detail;
    public GameObject SPIDERVENOM_Detail;
    public GameObject WRAITHSPEARMAN_Detail;
    public GameObject DARKTREANT_Detail;
    public GameObject DEMONWOLF_Detail;
    public GameObject WRAITHSWORDSMAN_Detail;
    public GameObject SCARECROW_Detail;
    public GameObject KINGCOBRA_Detail;
    public GameObject WRAITHMAGE_Detail;
    public GameObject WERERATSOLDIER_Detail;
    public GameObject ORCSLINGER_Detail;
    public GameObject LICH_Detail;

    [Header("Sound")]
    public AudioClip close_sound;

    void Start() {
        // The delay lets the panel appear after the scene's first moments rather than on the first
        // frame.
        Invoke("SetActiveMissionDetail", 0.6f);
    }

    void SetActiveMissionDetail() {
        if (!StaticStatus_Mission.NowMission.isCleared) {
            Time.timeScale = 0;
            MissionDetail.SetActive(true);

            SetLabel();
        }
    }

    void SetLabel() {
        // Only bossName[0] is compared against twelve boss names. If none matches, the panel opens
        // with no detail object shown.
        if (StaticStatus_Mission.NowMission.bossName[0] == "SKELETON_Boss") {
            SKELETON_Detail.SetActive(true);
        }
        else if (StaticStatus_Mission.NowMission.bossName[0] == "SPIDERVENOM_Boss") {
            SPIDERVENOM_Detail.SetActive(true);
        }
        else if (StaticStatus_Mission.NowMission.bossName[0] == "WRAITHSPEARMAN_Boss") {
            WRAITHSPEARMAN_Detail.SetActive(true);
        }
        else if (StaticStatus_Mission.NowMission.bossName[0] == "DARKTREANT_Boss") {
            DARKTREANT_Detail.SetActive(true);
        }
        else if (StaticStatus_Mission.NowMission.bossName[0] == "DEMONWOLF_Boss") {
            DEMONWOLF_Detail.SetActive(true);
        }
        else if (StaticStatus_Mission.NowMission.bossName[0] == "WRAITHSWORDSMAN_Boss") {
            WRAITHSWORDSMAN_Detail.SetActive(true);
        }
        else if (StaticStatus_Mission.NowMission.bossName[0] == "SCARECROW_Boss") {
            SCARECROW_Detail.SetActive(true);
        }
        else if (StaticStatus_Mission.NowMission.bossName[0] == "KINGCOBRA_Boss") {
            KINGCOBRA_Detail.SetActive(true);
        }
        else if (StaticStatus_Mission.NowMission.bossName[0] == "WRAITHMAGE_Boss") {
            WRAITHMAGE_Detail.SetActive(true);
        }
        else if (StaticStatus_Mission.NowMission.bossName[0] == "WERERATSOLDIER_Boss") {
            WERERATSOLDIER_Detail.SetActive(true);
        }
        else if (StaticStatus_Mission.NowMission.bossName[0] == "ORCSLINGER_Boss") {
            ORCSLINGER_Detail.SetActive(true);
        }
        else if (StaticStatus_Mission.NowMission.bossName[0] == "LICH_Boss") {
            LICH_Detail.SetActive(true);
        }
    }

    public void CloseButton() {
        // Time is restored before the sound plays; PlayClipAtPoint creates its own temporary
        // source at this object's position, so the clip does not depend on this panel staying
        // active.
        Time.timeScale = 1;
        AudioSource.PlayClipAtPoint(close_sound, transform.position);
        MissionDetail.SetActive(false);
    }
}
