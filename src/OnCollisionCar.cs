using System;
using UnityEngine;

[Serializable]
public class OnCollisionCar : MonoBehaviour
{
    public OnCollisionCar() {}

    /// <summary>
    /// Only logs on a wall hit and does not call GameOver.
    /// </summary>
    public virtual void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Wall") {
            print("Game Over");
        }
    }

    public virtual void GameOver()
    {
        Application.LoadLevel("0");
    }

    public virtual void Main() {}
}
