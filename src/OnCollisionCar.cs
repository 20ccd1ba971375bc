using System;
using UnityEngine;

[Serializable]
public class OnCollisionCar : MonoBehaviour
{
    public OnCollisionCar() {}

    /// <summary>
    /// Logs a wall hit, then ends the run through GameOver.
    /// </summary>
    public virtual void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Wall") {
            print("Game Over");
            GameOver();
        }
    }

    public virtual void GameOver()
    {
        Application.LoadLevel("0");
    }

    public virtual void Main() {}
}
