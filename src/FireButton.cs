/*
 * Shows this button only while the player holds a current gun.
 */
using UnityEngine;

/* 玩家有枪时显示 */
public class FireButton : MonoBehaviour {

  public void RefreshButton() {
    gameObject.SetActive(GamePlayCtrl.Instance.Player.CurrGun != null);
  }
}
