/*
 * Pops the rate prompt once PlayTimes reaches five. The RatePopped flag in PlayerPrefs keeps it
 * from showing again.
 */
using UnityEngine;

public class UIRateCtrl : MonoBehaviour {

  public GameObject RatePrompt;

  /* 玩过5次之后的第一次检查弹出评价, 只弹一次 */
  public void CheckAndPopRate() {
    if (PlayerPrefs.GetInt("RatePopped", 0) == 0 && GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes) >= 5) {
      PlayerPrefs.SetInt("RatePopped", 1);
      RatePrompt.SetActive(true);
    }
  }
}
