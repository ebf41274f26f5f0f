/*
 * Runs the end-of-mission sequence on game over or stage clear. It turns off the main camera and
 * the UI, plays a one-shot sound on the background source, shows the matching effect object and
 * saves the game. Seven seconds later it fades out and loads the home scene. Start registers the
 * instance in the static holder, whose wrappers ignore calls when no instance is registered. A
 * separate timer counts showAdsTime down each frame.
 */
using UnityEngine;
using System.Collections;

public class ValneRia_SpecialEffectController : MonoBehaviour
{
	[Header("GameObject")]
	public Camera camera_Main;
	public GameObject camera_UI;
	public GameObject canvas_UI;
	public GameObject miniMap_UI;
	public AudioSource BGSound;

	[Header("Effect")]
	public GameObject specialEffect_GameOver;
	public GameObject specialEffect_StageClear;

	[Header("Sound")]
	public AudioClip gameOverSound;
	public AudioClip stageClearSound;

	[Tooltip("Normal Variable")]
	private float showAdsTime = 60.0f;

	//==============================================================================
	// Monobehavior
	//==============================================================================
	void Start()
	{
		StaticValneRia_SpecialEffectController.specialEffectController = this;
	}

	void Update()
	{
		CheckShowAdsTime();
	}

	//==============================================================================
	// Normal Method
	//==============================================================================
	private void CheckShowAdsTime()
	{
		// Counts the 60 seconds down, then stays at or just below zero.
		if (showAdsTime > 0)
		{
			showAdsTime -= Time.deltaTime;
		}
	}

	public void DisableUI()
	{
		camera_UI.SetActive(false);
		canvas_UI.SetActive(false);
		miniMap_UI.SetActive(false);
	}

	/// <summary>
	/// Unlike DisableUI, this also turns off the main Camera component.
	/// </summary>
	private void DisableCameraAndUI()
	{
		camera_Main.enabled = false;
		camera_UI.SetActive(false);
		canvas_UI.SetActive(false);
		miniMap_UI.SetActive(false);
	}

	public void PlaySpecialEffect_GameOver()
	{
		DisableCameraAndUI();
		BGSound.clip = gameOverSound;
		BGSound.volume = 1;
		BGSound.loop = false;
		BGSound.Play();
		specialEffect_GameOver.SetActive(true);

		// Saves immediately, before the seven-second delay and the scene load.
		Utility_SaveLoadGame.SaveData();

		Invoke("DelayLoadSceneFail", 7);
	}

	public void PlaySpecialEffect_StageClear()
	{
		DisableCameraAndUI();
		BGSound.clip = stageClearSound;
		BGSound.volume = 1;
		BGSound.loop = false;
		BGSound.Play();
		specialEffect_StageClear.SetActive(true);

		Utility_SaveLoadGame.SaveData();

		Invoke("DelayLoadSceneStageClear", 7);
	}

	private void DelayLoadSceneFail()
	{
		// Only the failure path increments dieCount, and it does so just before loading.
		StaticStatus_Game.dieCount++;
		// A coroutine started by name takes a single argument, which here is the scene to load.
		StartCoroutine("LoadScene", "DinoSimulator_Home");
	}

	private void DelayLoadSceneStageClear()
	{
		StartCoroutine("LoadScene", "DinoSimulator_Home");
	}

	/// <summary>
	/// Needs a Fading component on this object. The 0.8 s wait gives the fade time to play before
	/// Application.LoadLevel replaces the scene.
	/// </summary>
	private IEnumerator LoadScene(string sceneName)
	{
		// Fade out, then load the new scene
		gameObject.GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(0.8f);
		Application.LoadLevel(sceneName);
	}
}

public static class StaticValneRia_SpecialEffectController
{
	//==============================================================================
	// Object
	//==============================================================================
	public static ValneRia_SpecialEffectController specialEffectController;

	//==============================================================================
	// Normal Method
	//==============================================================================
	public static void PlaySpecialEffect_GameOver()
	{
		if (specialEffectController != null)
		{
			specialEffectController.PlaySpecialEffect_GameOver();
		}
	}

	public static void PlaySpecialEffect_StageClear()
	{
		if (specialEffectController != null)
		{
			specialEffectController.PlaySpecialEffect_StageClear();
		}
	}

	public static void DisableUI()
	{
		if (specialEffectController != null)
		{
			specialEffectController.DisableUI();
		}
	}
}
