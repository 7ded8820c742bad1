/*
 * Writes the arcade stars gained this round into StarTxt as plain digits.
 */
using UnityEngine;

/* 本局得到的星星 */
public class UIMoneyStarDisp : MonoBehaviour {

  public UnityEngine.UI.Text StarTxt;

  public void RefreshMoneyToGet() {
    StarTxt.text = "" + GamePlayCtrl.Instance.ArcadeLevelMode.StarGotInRuntime;
  }
}
