/* 三刃浪击: 受击时发动 */
public class AbilityTriBladeLv1 : Ability {

  /// <summary>
  /// A public flag that StartFire turns on and StopFire turns off.
  /// </summary>
  public bool IsFiring;

  public void StartFire() {
    IsFiring = true;
  }

  public void StopFire() {
    IsFiring = false;
  }
}
