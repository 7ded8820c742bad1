/* 双重枪械: 技能期间背包中的枪一起射击 */
public class SkillDoubleGun : Skill {

  public Gun CopyGun;

  protected override void OnSkillStart() {
    // The backpack gun is taken at the moment the skill starts.
    CopyGun = GamePlayCtrl.Instance.Player.GunPackage.GetBackpackGun();
  }

  protected override void OnSkillEnd() {
    // Only a non-null copy is stopped, and the field is cleared either way so the next start takes
    // a fresh gun.
    if (CopyGun != null) {
      CopyGun.StopFire();
    }
    CopyGun = null;
  }
}
