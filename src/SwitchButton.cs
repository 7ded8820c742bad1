/*
 * Shows this button only while the backpack holds a gun.
 */
using UnityEngine;

/* 背包中有枪时显示 */
public class SwitchButton : MonoBehaviour {

  public void RefreshButton() {
    gameObject.SetActive(GamePlayCtrl.Instance.Player.GunPackage.GetBackpackGun() != null);
  }
}
