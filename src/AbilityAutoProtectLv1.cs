/*
 * Holds a block chance and a shield object. ShowShieldAnim shows the shield, and Unity's Invoke
 * calls HideShield by name 0.5 seconds later to hide it again.
 */
using UnityEngine;

/* 攻击罩: 按概率抵挡攻击, 抵挡时短暂显示护盾 */
public class AbilityAutoProtectLv1 : Ability {

  public float Percent = 0.3f;

  public GameObject Shield;

  public float GetPercent() {
    return Percent;
  }

  public void ShowShieldAnim() {
    Shield.SetActive(true);
    Invoke("HideShield", 0.5f);
  }

  protected void HideShield() {
    Shield.SetActive(false);
  }
}
