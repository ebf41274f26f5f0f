using UnityEngine;

/// <summary>
/// Static relay so an enemy's death can ask for a rating; calls do nothing until Start has registered
/// the button controller.
/// </summary>
public static class StaticValneRia_ButtonController {

	public static ValneRia_ButtonController buttonController;

	public static void CheckRate(){
		if( buttonController != null )
			buttonController.CheckRate();
	}
}

public class ValneRia_ButtonController : MonoBehaviour {

	[Header("UI Object")]
	public GameObject ratePanel;

	[Header("Sound")]
	public AudioClip click_sound;

	void Start(){
		StaticValneRia_ButtonController.buttonController = this;
	}

	/// <summary>
	/// Asks once: the panel shows on the first call ever, remembered in PlayerPrefs.
	/// </summary>
	public void CheckRate(){
		if( PlayerPrefs.GetInt("isAskRate") == 0 ){
			PlayerPrefs.SetInt("isAskRate", 1);
			ratePanel.SetActive(true);
		}
	}

	public void Rate_Button(){
		AudioSource.PlayClipAtPoint(click_sound, transform.position);
		Application.OpenURL(StaticWord.androidMarket);
		ratePanel.SetActive(false);
	}
}
