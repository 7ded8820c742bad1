/*
 * StartUse turns the in-use flag on, and nothing in this class turns it off.
 */
using UnityEngine;

/* 能力(perk): 开始使用后一直生效 */
public class Ability : MonoBehaviour {

  protected bool _isUsing;

  public bool IsUsing() {
    return _isUsing;
  }

  public void StartUse() {
    _isUsing = true;
  }
}
