/*
 * Plays one sound effect from Resources/SoundEffect by name on a single AudioSource, so a new
 * effect cuts off the one before it.
 */
using UnityEngine;

public class SoundEffectOM : MonoBehaviour {

  public AudioSource EffectSource;

  public void PlayCommonSoundEffect(string name, bool isLoop) {
    EffectSource.clip = Resources.Load<AudioClip>("SoundEffect/" + name);
    EffectSource.loop = isLoop;
    EffectSource.Play();
  }
}
