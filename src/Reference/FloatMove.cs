/*
 * Bobs the object up and down around its starting position along a sine wave with an amplitude of
 * 0.1.
 */
using UnityEngine;

public class FloatMove : MonoBehaviour
{
    private float radian = 0;
    private Vector3 oldPos;
    private float perRadian = 0.03f;
    private float radius = 0.1f;

    void Start()
    {
        oldPos = transform.position;
    }

    void Update()
    {
        // The angle advances per frame, not per second, so the bob speed depends on frame rate.
        // One cycle takes about 209 frames (2π / 0.03).
        radian += perRadian;
        float dy = Mathf.Sin(radian) * radius;
        transform.position = oldPos + new Vector3(0, dy, 0);
    }
}
