/*
 * Base enemy. It records Time.time when it wakes, destroys its own object when it touches the
 * player, and reads its wrap name from its parent, so it expects to sit under a wrap object.
 */
using UnityEngine;

/* 敌人, 放在名为 xxx_wrap 的父物体下 */
public class Enemy : MonoBehaviour {

  public SpriteRenderer SR;

  protected float _awakeTime;

  protected virtual void Awake() {
    _awakeTime = Time.time;
  }

  public float GetAwakeTime() {
    return _awakeTime;
  }

  /* 碰到玩家后消失 */
  public void OnTouchPlayer() {
    Destroy(gameObject);
  }

  public string GetWrapName() {
    return transform.parent.name;
  }
}
