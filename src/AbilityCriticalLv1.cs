/* 暴击: 每次射击按概率暴击 */
public class AbilityCriticalLv1 : Ability {

  public float Percent = 0.1f;

  /// <summary>
  /// True for about Percent of calls, so one shot in ten at 0.1.
  /// </summary>
  public bool IsThisShotCritical() {
    return UnityEngine.Random.Range(0.0f, 1.0f) < Percent;
  }
}
