/*
 * Holds firing state only: Fire and StopFire set IsFiring, and nothing here shoots.
 */
using UnityEngine;

/* 枪械: 开火状态下持续射击 */
public class Gun : MonoBehaviour {

  public Transform ShootTarget;
  public bool WithAimRedLine;
  public bool IsFiring;

  public void Fire() {
    IsFiring = true;
  }

  public void StopFire() {
    IsFiring = false;
  }
}
