/*
 * Holds one flag, IsCtrlAble, which is true by default, and has no behaviour.
 */
using UnityEngine;

public class Joystick : MonoBehaviour {

  public bool IsCtrlAble = true;
}
