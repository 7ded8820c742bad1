/*
 * Drives the player's LED between normal, warning and alert animations. Each Run method acts only
 * on a state change, so GuardPlayer's 0.05 s polling does not restart animations, and the alert
 * beep plays once per entry into alert.
 */
using UnityEngine;
using UnityEngine.UI;

/* Led Package是Player下的子组件
 * 没有使用MonoBehaviour
 */
[System.Serializable]
public class GuardPlayerLed {

  [System.Serializable]
  public enum EState { Normal = 0, Warning, Alert };

  public EState State;

  public SpriteRenderer LedSR;
  public Simple2DAnimator LedAnim;

  public void Reset() {

    State = EState.Normal;
    LedAnim.PlayAnimByName("Normal");
  }

  public void RunNormal() {

    if (State != EState.Normal) {
      Reset();
    }
  }

  public void RunWarning() {

    if (State != EState.Warning) {
      State = EState.Warning;
      LedAnim.PlayAnimByName("Warning");
    }
  }

  public void RunAlert() {

    if (State != EState.Alert) {
      State = EState.Alert;
      LedAnim.PlayAnimByName("Alert");

      /* 播放beep */
      GamePlayCtrl.Instance.SoundEffectOM.PlayCommonSoundEffect("PlayerAlertBeep", false);
    }
  }
}
