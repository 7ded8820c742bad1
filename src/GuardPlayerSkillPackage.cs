/* Skill Package是Player下的子组件
 * 没有使用MonoBehaviour
 */
[System.Serializable]
public class GuardPlayerSkillPackage {

  public SkillDoubleGun DoubleGun;
  public Skill GodMode;
  public Skill SelfProtect;

  /* 装备在技能槽中的物品 */
  public SkillItem Slot0Item;
  public SkillItem Slot1Item;

  /* 技能被禁用时不能使用 */
  public void UseSkillAt(int slotIdx) {
    // This check comes before the slot is read, so no skill starts while skills are forbidden,
    // even a Ready one.
    if (GamePlayCtrl.Instance.Player.IsSkillForbidden) {
      return;
    }

    // Any index other than 0 selects slot 1.
    SkillItem item = slotIdx == 0 ? Slot0Item : Slot1Item;
    if (item != null) {
      // Skill.Use itself ignores the call unless that skill is Ready.
      item.GetSkill().Use();
    }
  }

  public void UseSkillDirectly(string name) {
    // A name matching no case is ignored without any error.
    switch (name) {
      case "DoubleGun":
        DoubleGun.Use();
        break;
      case "GodMode":
        GodMode.Use();
        break;
      case "SelfProtect":
        SelfProtect.Use();
        break;
    }
  }
}
