/// <summary>
/// The cooldown perk, with its cut raised to 0.2 in the constructor.
/// </summary>
public class AbilitySkillCDLv2 : AbilitySkillCDLv1 {

  public AbilitySkillCDLv2() {
    CDReducePercent = 0.2f;
  }
}
