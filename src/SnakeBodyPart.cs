/*
 * Marks a snake segment and holds the point the next segment chases.
 */
using UnityEngine;

public class SnakeBodyPart : MonoBehaviour
{
    public Transform ToFollowPoint;
}
