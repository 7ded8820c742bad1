/// <summary>
/// A skill item that resolves to the player's DoubleGun skill each time it is called.
/// </summary>
public class SIDoubleGun : SkillItem {

  public override Skill GetSkill() {
    return GamePlayCtrl.Instance.Player.SkillPackage.DoubleGun;
  }
}
