using UnityEngine;

/// <summary>
/// The sounds of a screen ("BGScreen"); each plays its own clip once when "IsSound" is 0.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundEffect : MonoBehaviour {
	public AudioClip audioFinishAction;
	public AudioClip audioFinishScreen;
	public AudioClip audioCap;
	public AudioClip audioCapSucess;

	public void PlayAudioFinishAction() {
		PlayAudio(audioFinishAction);
	}

	public void PlayAudioFinishScreen() {
		PlayAudio(audioFinishScreen);
	}

	public void PlayAudioCap() {
		PlayAudio(audioCap);
	}

	public void PlayAudioCapSucess() {
		PlayAudio(audioCapSucess);
	}

	void PlayAudio(AudioClip clip) {
		if (PlayerPrefs.GetInt("IsSound") == 0 && clip != null) {
			audio.clip = clip;
			audio.volume = 1f;
			audio.loop = false;
			audio.Play();
		}
	}
}
