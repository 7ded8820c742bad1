/*
 * Instance holds the last T that woke, so a second one replaces the first.
 */
using UnityEngine;

/* 场景中唯一的组件, Instance在Awake中设置 */
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T> {

  public static T Instance;

  protected virtual void Awake() {
    Instance = (T)this;
  }
}
