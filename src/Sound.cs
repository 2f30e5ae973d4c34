using UnityEngine;

/// <summary>
/// The click of the buttons ("BG"); plays once when "IsSound" is 0.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class Sound : MonoBehaviour {
	public AudioClip audioClick;

	public void PlayAudioClick() {
		if (PlayerPrefs.GetInt("IsSound") == 0 && audioClick != null) {
			audio.clip = audioClick;
			audio.volume = 1f;
			audio.loop = false;
			audio.Play();
		}
	}
}
