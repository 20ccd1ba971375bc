/*
 * Counts a score up every half second and shows it. When its object hits another object tagged
 * "Wall", it keeps the score as the high score if it beats the saved one, then loads scene "0".
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;
using Math = System.Math;

[Serializable]
public class Mod : MonoBehaviour
{
    public Text scoretext;

    private int Score;

    public Mod() {}

    public virtual void Awake()
    {
        InvokeRepeating("UpdateScore", 0.5f, 0.5f);
    }

    public virtual void UpdateScore()
    {
        this.Score += 1;
        scoretext.text = RuntimeServices.op_Addition("Score: ", this.Score.ToString());
    }

    public virtual void OnCollisionEnter2D(Collision2D collision)
    {
        // Collisions with objects that have any other tag are ignored, and the count keeps
        // running.
        if (collision.gameObject.tag == "Wall") {
            if (this.Score > PlayerPrefs.GetInt("Score")) {
                PlayerPrefs.SetInt("Score", this.Score);
                // Save writes the prefs to disk right away, so the new best is kept even if the
                // app quits soon after.
                PlayerPrefs.Save();
                Debug.Log("Score Saved");
            }
            Application.LoadLevel("0");
        }
    }

    public virtual void Main() {}
}
