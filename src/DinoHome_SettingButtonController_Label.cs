/*
 * Keeps the background music and sound effect switches in step with the global mute flags and
 * PlayerPrefs. Awake loads the saved flags (unless firstTimePlay is unset), applies them to the
 * music source and the global listener pause, and sets the toggles. Each toggle handler writes its
 * change back to the flag, the audio and PlayerPrefs. The rate and more-games buttons play a click
 * and open store pages.
 */
using UnityEngine;
using UnityEngine.UI;

public class DinoHome_SettingButtonController_Label : MonoBehaviour {
	
	[Header("AudioSource BG")]
	public AudioSource BG_sound;

	[Header("UI Object")]
	public Toggle toggle_BG;
	public Toggle toggle_SFX;
	
	[Header("Sound")]
	public AudioClip click_sound;
	public AudioClip close_sound;
	
	void Awake(){
		//Ignore by audiomanager (incase of pause game)
		BG_sound.ignoreListenerPause = true;
		

		//Load playerPrefs
		LoadPlayerPrefs();
		
		//Set value
		BG_sound.mute = StaticStatus_Game.isMuteBG;
		// Sound effects are muted by pausing the whole listener. The music source was exempted
		// from that pause above, so it keeps playing.
		AudioListener.pause = StaticStatus_Game.isMuteSFX;
		
		//Set setting button
		SetLabel();
	}

	public void Rate_Button(){
		AudioSource.PlayClipAtPoint(click_sound, transform.position);
		Application.OpenURL(StaticWord.androidMarket);
	}

	public void MoreGames_Button(){
		AudioSource.PlayClipAtPoint(click_sound, transform.position);
		Application.OpenURL("market://search?q=pub:ExamplePublisher");
	}
	
	public void SetLabel(){
		if(StaticStatus_Game.isMuteBG){
			toggle_BG.isOn = false;
		}
		else{
			toggle_BG.isOn = true;
		}
		
		if(StaticStatus_Game.isMuteSFX){
			toggle_SFX.isOn = false;
		}
		else{
			toggle_SFX.isOn = true;
		}
	}
	
	public void CheckBG_Toggle(bool newToggle){
		// The toggle's isOn is read, not the argument. On means sound on, so the mute flag is its
		// inverse.
		StaticStatus_Game.isMuteBG = !toggle_BG.isOn;
		BG_sound.mute = StaticStatus_Game.isMuteBG;
		SavePlayerPrefs();
	}
	
	public void CheckSFX_Toggle(bool newToggle){
		StaticStatus_Game.isMuteSFX = !toggle_SFX.isOn;
		AudioListener.pause = StaticStatus_Game.isMuteSFX;
		SavePlayerPrefs();
	}
	
	private void SavePlayerPrefs(){
		//bg
		if(StaticStatus_Game.isMuteBG){
			PlayerPrefs.SetInt("MuteBG", 1);
		}
		else{
			PlayerPrefs.SetInt("MuteBG", 0);
		}
		
		//sfx
		if(StaticStatus_Game.isMuteSFX){
			PlayerPrefs.SetInt("isMuteSFX", 1);
		}
		else{
			PlayerPrefs.SetInt("isMuteSFX", 0);
		}
		
	}
	
	private void LoadPlayerPrefs(){
		// Before a first play is recorded, the flags keep their current static values, which are
		// false unless set elsewhere.
		if(PlayerPrefs.GetString("firstTimePlay") == string.Empty){//if first time play
			return;
		}
		//bg
		if(PlayerPrefs.GetInt("MuteBG") == 1){
			StaticStatus_Game.isMuteBG = true;
		}
		else{
			StaticStatus_Game.isMuteBG = false;
		}
		
		//sfx
		if(PlayerPrefs.GetInt("isMuteSFX") == 1){
			StaticStatus_Game.isMuteSFX = true;
		}
		else{
			StaticStatus_Game.isMuteSFX = false;
		}
	}
	
}
