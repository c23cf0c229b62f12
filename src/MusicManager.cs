/*
 * Plays looping background music through one AudioSource that Start adds to this object. Start
 * copies the inspector clip array into a static array, so the static Play, Stop and Volume calls
 * can reach it from any script once Start has run.
 */
using UnityEngine;

[System.Serializable]
public class MusicManager : MonoBehaviour {
	public static AudioClip[] audioClips;
	public AudioClip[] auxAudioClips;
	public static AudioSource audioSource;
	
	public virtual void Start() {
		gameObject.AddComponent(typeof(AudioSource));
		audioSource = (AudioSource)GetComponent(typeof(AudioSource));
		audioClips = new AudioClip[auxAudioClips.Length];
		
		for (var i=0; i<auxAudioClips.Length; i++) {
			audioClips[i] = auxAudioClips[i];
			// The instance array is emptied after the copy; only the static array is used
			// afterwards.
			auxAudioClips[i] = null;
		}
		auxAudioClips = null;
		audioSource.loop = true;
		Volume(1f);
	}
	
	public static void Play(int soundId) {
		// Nothing plays while EffectManager.isSoundEnabled is false; the clip index must be inside
		// audioClips.
		if (EffectManager.isSoundEnabled) {
		    audioSource.loop = true;
			audioSource.clip = audioClips[soundId];
			audioSource.Play();
		}
	}
	
	public static void Stop() {
		audioSource.Stop();
	}
	
	public static void Volume(float vol) {
		audioSource.volume = vol;
	}
	
	public void Main() {}
}
