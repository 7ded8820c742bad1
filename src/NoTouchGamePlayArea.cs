/*
 * A marker component with no members.
 */
using UnityEngine;

public class NoTouchGamePlayArea : MonoBehaviour {
}
