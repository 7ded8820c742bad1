/*
 * The main state singleton; its Start opens the main panel through UICanvas.Instance.
 */
using UnityEngine;

public class GameMainCtrl : MonoSingleton<GameMainCtrl> {

  public enum EMainState { MainMenu = 0, GamePlaying };

  public EMainState MainState;

  private void Start() {
    UICanvas.Instance.EnterMainPanel();
  }
}
