/* 能量球: 存在时玩家的技能被禁用 */
public class EnemyEnergyBall : Enemy {

  public int HP = 10;

  /// <summary>
  /// HP at zero or below counts as dead, so overkill damage still reports dead.
  /// </summary>
  public bool HasDead() {
    return HP <= 0;
  }
}
