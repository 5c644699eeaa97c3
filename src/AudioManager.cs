/*
 * Plays sound effects through two pools of AudioSource components kept as children of one scene
 * object: one pool for one-shot clips and one for looping clips. The static methods reach the
 * pools through the instance set in Awake, so that object must be awake before any sound is
 * requested. Each request reuses the first pooled source that is not playing, or else creates a
 * new child source routed to the sounds mixer group. A pool therefore grows to the largest number
 * of its sounds heard at once.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Audio;

public class AudioManager : MonoBehaviour {

    // Singleton
    private static AudioManager instance;
    private List<AudioSource> sound = new List<AudioSource>();
    private List<AudioSource> soundLoop = new List<AudioSource>();

    private void Awake() {
        // A later Awake replaces this reference, so the pools of the most recently awakened
        // manager are the ones used.
        instance = this;
    }

    public static void PlaySoundClick() {
        PlaySound(Parameters.Audio.ButtonClick);
    }

    public static void PlaySound(AudioClip clip) {
        AudioSource sound = GetFreeSound();
        sound.PlayOneShot(clip);
    }

	/// <summary>
	/// Keep the returned source to stop the loop; once stopped it counts as free and may be handed
	/// to a different loop.
	/// </summary>
	public static AudioSource PlaySoundLoop(AudioClip clip) {
        AudioSource source = GetFreeSoundLoop();
        source.clip = clip;
        source.Play();

        return source;
    }

	public static void StopSoundLoop(AudioSource source) {
		if (source != null) {
			source.Stop();
		}
	}

    public static void StopSoundsLoop() {
        foreach (AudioSource source in instance.soundLoop) {
            if (source.isPlaying) {
                source.Stop();
            }
        }
    }

    // Pobieramy wolne źrodło
    private static AudioSource GetFreeSound() {
        foreach (AudioSource source in instance.sound) {
            if (source.isPlaying == false) {
                return source;
            }
        }

        GameObject obj = new GameObject("Sound", typeof(AudioSource));
        AudioSource source2 = obj.GetComponent<AudioSource>();
        source2.playOnAwake = false;
        source2.loop = false;
        source2.outputAudioMixerGroup = Parameters.Audio.MixerSounds;
        source2.transform.SetParent(instance.transform);

        instance.sound.Add(source2);

        return source2;
    }
    private static AudioSource GetFreeSoundLoop() {
        foreach (AudioSource source in instance.soundLoop) {
            if (source.isPlaying == false) {
                return source;
            }
        }

        GameObject obj = new GameObject("SoundLoop", typeof(AudioSource));
        AudioSource source2 = obj.GetComponent<AudioSource>();
        source2.playOnAwake = false;
        source2.loop = true;
        source2.outputAudioMixerGroup = Parameters.Audio.MixerSounds;
        source2.transform.SetParent(instance.transform);

        instance.soundLoop.Add(source2);

        return source2;
    }
}
