/*
 * Holds the ShootAtPoint transform and has no behaviour of its own.
 */
using UnityEngine;

/* 玩家的光区, 射击朝向ShootAtPoint */
public class LightSector : MonoBehaviour {

  public Transform ShootAtPoint;
}
