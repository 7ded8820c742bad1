/*
 * Links a body part object back to the enemy that owns it.
 */
using UnityEngine;

public class EnemyBodyPart : MonoBehaviour {

  public Enemy Owner;
}
