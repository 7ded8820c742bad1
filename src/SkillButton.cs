/*
 * Shows the button only while its slot holds a skill item; any SlotIdx other than 0 reads slot 1.
 */
using UnityEngine;

/* 技能槽有技能时显示 */
public class SkillButton : MonoBehaviour {

  public int SlotIdx;

  public void RefreshIcon() {
    GuardPlayerSkillPackage skills = GamePlayCtrl.Instance.Player.SkillPackage;
    gameObject.SetActive((SlotIdx == 0 ? skills.Slot0Item : skills.Slot1Item) != null);
  }
}
