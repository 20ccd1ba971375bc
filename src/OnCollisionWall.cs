/*
 * Loads scene "0" as soon as its object's 2D collider hits an object tagged "Wall". Other
 * collisions do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class OnCollisionWall : MonoBehaviour
{
    public OnCollisionWall() {}

    public virtual void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Wall") {
            Application.LoadLevel("0");
        }
    }

    public virtual void Main() {}
}
