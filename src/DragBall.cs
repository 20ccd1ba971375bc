/*
 * Moves its object by Velocity per second while the left mouse button is held, and loads scene
 * "MainMenu" when it collides with the Sphere object.
 */
using System;
using UnityEngine;
using Math = System.Math;

[Serializable]
public class DragBall : MonoBehaviour
{
    public GameObject Ball;
    public GameObject Sphere;
    public Vector2 Velocity;

    public DragBall() {}

    public virtual void Start() {}

    public virtual void Update()
    {
        if (Input.GetMouseButton(0)) {
            // Scaling by deltaTime makes the speed independent of frame rate. The cast sets z to
            // zero, so only x and y change.
            transform.position = transform.position + (Vector3) (Velocity * Time.deltaTime);
        }
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject == Sphere) {
            Application.LoadLevel("MainMenu");
        }
    }

    public virtual void Main() {}
}
