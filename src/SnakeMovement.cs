/*
 * Each frame, every segment after the first slides toward its predecessor's follow point and turns
 * toward that predecessor's rotation, so the body trails the head.
 */
using System.Collections.Generic;
using UnityEngine;

public class SnakeMovement : MonoBehaviour
{
    private float _dis;
    private Transform _currBodyPart;
    private Transform _prevBodyPart;

    public List<SnakeBodyPart> BodyParts = new List<SnakeBodyPart>();
    public float MinDistance = 0.1f;
    public float Speed = 8;
    public float RotationSpeed = 70f;

    private void Start()
    {
    }

    private void Update()
    {
        BodyFollow();
    }

    public void BodyFollow()
    {
        float curSpeed = Speed;
        for (int i = 1; i < BodyParts.Count; i++)
        {
            _currBodyPart = BodyParts[i].transform;
            _prevBodyPart = BodyParts[i - 1].transform;
            _dis = Vector3.Distance(BodyParts[i - 1].ToFollowPoint.position, _currBodyPart.position);
            Vector3 newpos = BodyParts[i - 1].ToFollowPoint.position;
            // Keeps every segment on the head's depth plane.
            newpos.z = BodyParts[0].transform.position.z;
            // Step grows with the gap: delta 0.02, gap 0.05, MinDistance 0.1, Speed 8 gives 0.08.
            float T = Time.deltaTime * _dis / MinDistance * curSpeed;
            // Caps the step so a long frame moves a segment at most halfway.
            if (T > 0.5f)
            {
                T = 0.5f;
            }
            _currBodyPart.position = Vector3.Slerp(_currBodyPart.position, newpos, T);
            _currBodyPart.rotation = Quaternion.Slerp(_currBodyPart.rotation, _prevBodyPart.rotation, T);
        }
    }
}
