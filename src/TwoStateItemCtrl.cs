/*
 * Turns on the first value items and turns off the rest, so value 2 with 5 items shows indices 0
 * and 1.
 */
using UnityEngine;

/* 一排两种状态的物品(如血量, 星星): 前value个显示 */
public class TwoStateItemCtrl : MonoBehaviour {

  public GameObject[] Items;

  public void DispItemsByIntValue(int value) {
    for (int i = 0; i < Items.Length; i++) {
      Items[i].SetActive(i < value);
    }
  }
}
