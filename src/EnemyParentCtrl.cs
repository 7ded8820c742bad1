/*
 * Picks the enemy under this parent whose world position is closest to the origin, comparing
 * position magnitudes.
 */
using UnityEngine;

/* 所有敌人的父物体 */
public class EnemyParentCtrl : MonoBehaviour {

  /* 离玩家(原点)最近的敌人, 没有时返回null */
  public Enemy GetNearestEnemy(bool onlyActive) {
    Enemy nearest = null;
    // The flag is passed inverted as includeInactive, so onlyActive false also scans disabled
    // enemies.
    foreach (Enemy enemy in GetComponentsInChildren<Enemy>(!onlyActive)) {
      if (nearest == null || enemy.transform.position.magnitude < nearest.transform.position.magnitude) {
        nearest = enemy;
      }
    }
    return nearest;
  }
}
