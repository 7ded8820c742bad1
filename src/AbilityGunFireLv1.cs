/* 火力全开: 随开火一起发动, 换枪后稍等一下停止 */
public class AbilityGunFireLv1 : Ability {

  public bool IsFiring;

  public void StartFire() {
    IsFiring = true;
  }

  public void StopFire() {
    IsFiring = false;
  }

  /// <summary>
  /// Clears IsFiring 0.1 seconds later through Invoke. A StartFire call in that time does not
  /// cancel the pending stop.
  /// </summary>
  public void StartStopTick() {
    Invoke("StopFire", 0.1f);
  }
}
