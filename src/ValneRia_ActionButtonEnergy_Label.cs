using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Skill or run button: out and greyed while the hero has too little energy; its tap switches the
/// skill or the run on and off.
/// </summary>
public class ValneRia_ActionButtonEnergy_Label : MonoBehaviour {

	[Header("UI Object")]
	public Button button;
	public Image button_pic;

	[Header("Public Parameter")]
	// "Skill" or "Running"
	public string buttonName;

	[Header("Sound")]
	public AudioClip on_sound;
	public AudioClip off_sound;

	public void SetState(string state){
		SetStateNoSound(state);
		AudioSource.PlayClipAtPoint(state == "cannotUsing" ? off_sound : on_sound, transform.position);
	}

	/// <summary>
	/// "cannotUsing" turns the button off; any other state turns it back on.
	/// </summary>
	public void SetStateNoSound(string state){
		if(state == "cannotUsing"){
			button.interactable = false;
			button_pic.color = new Vector4(0.4f, 0.4f, 0.4f, 1.0f);
		}else{
			button.interactable = true;
			button_pic.color = Vector4.one;
		}
	}

	/// <summary>
	/// The button's tap; a button turned off takes no tap.
	/// </summary>
	public void ActionButton(){
		if(buttonName == "Skill"){
			// The skill opens only from canUseSkillLevel.
			if(StaticStatus_Player.NowPlayer.nowLevel >= StaticStatus_Player.NowPlayer.canUseSkillLevel){
				StaticStatus_Player.NowPlayer.isUsingSkill = !StaticStatus_Player.NowPlayer.isUsingSkill;
			}
		}else if(buttonName == "Running"){
			StaticStatus_Player.NowPlayer.isRunning = !StaticStatus_Player.NowPlayer.isRunning;
		}
	}
}
