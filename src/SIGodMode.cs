/// <summary>
/// A skill item that resolves to the player's GodMode skill each time it is called.
/// </summary>
public class SIGodMode : SkillItem {

  public override Skill GetSkill() {
    return GamePlayCtrl.Instance.Player.SkillPackage.GodMode;
  }
}
