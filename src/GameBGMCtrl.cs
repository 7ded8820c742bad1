/*
 * Loads background music by name from Resources/BGM onto one AudioSource and plays it, replacing
 * whatever clip was set before.
 */
using UnityEngine;

public class GameBGMCtrl : MonoSingleton<GameBGMCtrl> {

  public AudioSource BGMSource;

  public void PlayBGMByName(string name, bool isLoop) {
    BGMSource.clip = Resources.Load<AudioClip>("BGM/" + name);
    BGMSource.loop = isLoop;
    BGMSource.Play();
  }
}
