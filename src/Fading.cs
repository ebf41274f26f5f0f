using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A full-screen black overlay that fades out when the scene starts and fades in on BeginFade(1);
/// it runs on unscaled time, so a pause does not hold it.
/// </summary>
public class Fading : MonoBehaviour {

	public Image fadeOverlay;
	public float fadeSpeed = 0.8f;

	private float alpha = 1.0f;
	private int fadeDir = -1;

	void Update(){
		alpha = Mathf.Clamp01(alpha + fadeDir * fadeSpeed * Time.unscaledDeltaTime);
		fadeOverlay.color = new Vector4(0.0f, 0.0f, 0.0f, alpha);
	}

	/// <summary>
	/// direction 1 fades to black, -1 back to the scene; returns the speed, so a caller can wait for it.
	/// </summary>
	public float BeginFade(int direction){
		fadeDir = direction;
		return fadeSpeed;
	}
}
