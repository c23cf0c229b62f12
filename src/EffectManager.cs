/*
 * Keeps the sound effects in a static clip array and plays them through one shared AudioSource.
 * Awake copies the inspector clips in and plays each once at zero volume while muted. Once the
 * longest clip has had time to finish, MuteOff unmutes, restores volume and marks sounds as
 * loaded. Play is static, so other classes call it with the SFX_ ids.
 */
using System;
using UnityEngine;

[Serializable]
public class EffectManager : MonoBehaviour
{
	/// <summary>
	/// Each SFX_ id is an index into audioClips, so the inspector clip order must match these
	/// numbers.
	/// </summary>
	public static int SFX_SHOT = 1;
	public static int SFX_ENEMY_EXPLOSION = 2;
	public static int SFX_IMPACT_ARMORED = 3;
	public static int SFX_IMPACT_DAMAGE = 4;
	public static int SFX_SHOT_POWER = 5;
	public static int SFX_GET_ITEM = 6;
	public static int SFX_ACHIEVEMENT = 7;
	public static int SFX_ITEM_FREEZE = 8;
	public static int SFX_ITEM_TIME = 9;
	public static int SFX_ITEM_GRENADE = 10;
	public static int SFX_DIE = 11;
	public static int SFX_WARNING = 12;
	public static int SFX_BRIEFING = 0;
	public static bool areSoundsLoaded = false;
	public static bool isSoundEnabled = true;
	public static AudioClip[] audioClips;
	public static AudioSource audioSource;
	public AudioClip[] auxAudioClips;

	public virtual void Awake()
	{
		gameObject.AddComponent(typeof(AudioSource));
		audioSource = (AudioSource) GetComponent(typeof(AudioSource));
		audioClips = new AudioClip[auxAudioClips.Length];
		audioSource.volume = 0f;
		GetComponent<AudioSource>().mute = true;
		areSoundsLoaded = false;


		float audioDelay = 0;
		for (int i = 0; i < auxAudioClips.Length; i++) {

			audioClips[i] = auxAudioClips[i];
			// The delay is the longest clip's whole length, so a 2.7 second clip delays 2.7 seconds.
			audioDelay = Mathf.Max(audioDelay, audioClips[i].length);
			// The inspector slot is cleared once the clip sits in the static array.
			auxAudioClips[i] = null;
			Play(i);
		}
		
		Invoke("MuteOff", audioDelay);
	}

	public virtual void Start()
	{
	}
	
	public static void Play(int soundId)
	{
		if (isSoundEnabled)
			audioSource.PlayOneShot(audioClips[ soundId ]);
	}

	public static bool AreSoundsLoaded()
	{
		return EffectManager.areSoundsLoaded;
	}
	
	public virtual void MuteOff()
	{
		GetComponent<AudioSource>().mute = false;
		areSoundsLoaded = true;
		audioSource.volume = 1f;
		auxAudioClips = null;
	}
}
