/*
 * Links a bullet object to its owning enemy; it has no behaviour of its own.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour {

  public Enemy Owner;
}
