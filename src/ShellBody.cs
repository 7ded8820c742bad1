/*
 * Links a shell object to its owning enemy and has no behaviour.
 */
using UnityEngine;

public class ShellBody : MonoBehaviour {

  public Enemy OwnerEnemy;
}
