/*
 * Shows one heart per hit point by passing the player's current HP to Hearts.
 */
using UnityEngine;

/* 血量显示: 每点HP一颗心 */
public class HPDisp : MonoBehaviour {

  public TwoStateItemCtrl Hearts;

  public void Refresh() {
    Hearts.DispItemsByIntValue(GamePlayCtrl.Instance.Player.CurrentHP);
  }

  public void RefreshOnGameStart() {
    Refresh();
  }
}
