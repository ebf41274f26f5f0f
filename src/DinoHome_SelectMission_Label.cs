/*
 * Sets a mission select tile to locked, active or cleared when it is enabled, based on its
 * thisMission number. Missions numbered up to the highest unlocked one can be selected. Among
 * those, a mission whose cleared flag is set also shows the clear text. Higher numbers get a black
 * icon, a lock text and a lock button in place of the select button.
 */
using UnityEngine;
using UnityEngine.UI;

public class DinoHome_SelectMission_Label : MonoBehaviour {

	[Header("UI Object")]
	public Image icon_pic;
	public GameObject clear_text;
	public GameObject lock_text;
	public GameObject select_button;
	public GameObject lock_button;

	[Header("Public Parameter")]
	public int thisMission;

	void OnEnable(){
		SetLabel();
	}


	private void SetLabel(){
		// Numbers are compared one-based with nowUnlockMission: with nowUnlockMission 3, tiles 1
		// to 3 are open and tile 4 is locked.
		if(thisMission <= StaticStatus_Mission.NowMission.nowUnlockMission){ // Remember It's 1 = 1 
			
			///Mission 1 Option
			if(thisMission == 1 && StaticStatus_Mission.Mission_1.isCleared){
				SetClearedLabel();
			}
			
			///Mission 2 Option
			else if(thisMission == 2 && StaticStatus_Mission.Mission_2.isCleared){
				SetClearedLabel();
			}

			///Mission 3 Option
			else if(thisMission == 3 && StaticStatus_Mission.Mission_3.isCleared){
				SetClearedLabel();
			}

			///Mission 4 Option
			else if(thisMission == 4 && StaticStatus_Mission.Mission_4.isCleared){
				SetClearedLabel();
			}

			///Mission 5 Option
			else if(thisMission == 5 && StaticStatus_Mission.Mission_5.isCleared){
				SetClearedLabel();
			}

			///Mission 6 Option
			else if(thisMission == 6 && StaticStatus_Mission.Mission_6.isCleared){
				SetClearedLabel();
			}

			///Mission 7 Option
			else if(thisMission == 7 && StaticStatus_Mission.Mission_7.isCleared){
				SetClearedLabel();
			}

			///Mission 8 Option
			else if(thisMission == 8 && StaticStatus_Mission.Mission_8.isCleared){
				SetClearedLabel();
			}

			///Mission 9 Option
			else if(thisMission == 9 && StaticStatus_Mission.Mission_9.isCleared){
				SetClearedLabel();
			}

			///Mission 10 Option
			else if(thisMission == 10 && StaticStatus_Mission.Mission_10.isCleared){
				SetClearedLabel();
			}

			///Mission 11 Option
			else if(thisMission == 11 && StaticStatus_Mission.Mission_11.isCleared){
				SetClearedLabel();
			}

			///Mission 12 Option
			else if(thisMission == 12 && StaticStatus_Mission.Mission_12.isCleared){
				SetClearedLabel();
			}
			else{
				// An unlocked mission that is not cleared, or any unlocked number outside 1 to 12,
				// falls through to the active state.
				SetActiveLabel();
			}
		}
		else{
			SetLockLabel();
		}
		
	}
	
	private void SetActiveLabel(){
		// Vector4.one converts to white at full alpha, so the sprite shows its own colors.
		icon_pic.color = Vector4.one;
		clear_text.SetActive(false);
		lock_text.SetActive(false);
		select_button.SetActive(true);
		lock_button.SetActive(false);
	}
	
	private void SetClearedLabel(){
		icon_pic.color = Vector4.one;
		clear_text.SetActive(true);
		lock_text.SetActive(false);
		select_button.SetActive(true);
		lock_button.SetActive(false);
	}
	
	private void SetLockLabel(){
		// Black at full alpha, so the locked icon renders as a dark silhouette.
		icon_pic.color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);
		clear_text.SetActive(false);
		lock_text.SetActive(true);
		select_button.SetActive(false);
		lock_button.SetActive(true);
	}
}
