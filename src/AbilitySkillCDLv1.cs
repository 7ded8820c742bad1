/* 技能冷却时间降低 */
public class AbilitySkillCDLv1 : Ability {

  /// <summary>
  /// GetCDReducePercent returns this as it is; subclasses raise it in their constructors.
  /// </summary>
  public float CDReducePercent = 0.1f;

  public float GetCDReducePercent() {
    return CDReducePercent;
  }
}
