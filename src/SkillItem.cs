/* 技能物品, 装备在技能槽中 */
public abstract class SkillItem {

  public abstract Skill GetSkill();
}
