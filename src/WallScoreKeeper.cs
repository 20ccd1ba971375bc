/*
 * Counts the score up every half second and shows it. When its object's 2D collider hits an object
 * tagged "Wall", GameOver keeps the score as the best under "Score" if it is higher, saves the
 * prefs to disk, and loads scene "0".
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;
using Math = System.Math;

[Serializable]
public class WallScoreKeeper : MonoBehaviour
{
    public Text scoretext;

    private int Score;

    public WallScoreKeeper() {}

    public virtual void Awake()
    {
        InvokeRepeating("UpdateScore", 0.5f, 0.5f);
    }

    public virtual void UpdateScore()
    {
        this.Score += 1;
        scoretext.text = RuntimeServices.op_Addition("Score: ", this.Score.ToString());
    }

    public virtual void GameOver()
    {
        // The test is strictly greater, so a run equal to the stored best is not written. With no
        // key yet, GetInt returns 0, so a score of 5 is saved.
        if (this.Score > PlayerPrefs.GetInt("Score")) {
            PlayerPrefs.SetInt("Score", this.Score);
            PlayerPrefs.Save();
            Debug.Log(PlayerPrefs.GetInt("Score").ToString());
        }
        Application.LoadLevel("0");
    }

    public virtual void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Wall") {
            GameOver();
        }
    }

    public virtual void Main() {}
}
