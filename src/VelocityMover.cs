/*
 * Moves its object every frame by Velocity units per second. For example, Velocity (0,-2) at 0.02
 * s per frame shifts y by -0.04.
 */
using System;
using UnityEngine;
using Math = System.Math;

[Serializable]
public class VelocityMover : MonoBehaviour
{
    public Vector2 Velocity;

    public VelocityMover() {}

    public virtual void Start() {}

    public virtual void Update()
    {
        transform.position = transform.position + (Vector3) (Velocity * Time.deltaTime);
    }

    public virtual void Main() {}
}
