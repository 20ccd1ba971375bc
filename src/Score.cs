/*
 * Keeps a score in points that rises every half second and shows it. GameOver stores points under
 * the key "Score" only when it is strictly higher, writes the prefs to disk, then loads scene "0".
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;
using Math = System.Math;

[Serializable]
public class Score : MonoBehaviour
{
    public Text scoretext;

    private int points;

    public Score() {}

    public virtual void Awake()
    {
        InvokeRepeating("UpdateScore", 0.5f, 0.5f);
    }

    public virtual void UpdateScore()
    {
        this.points += 1;
        scoretext.text = RuntimeServices.op_Addition("Score: ", this.points.ToString());
    }

    public virtual void GameOver()
    {
        // With nothing saved, GetInt gives 0, so points of 12 are stored. A score equal to the
        // stored one is not written.
        if (this.points > PlayerPrefs.GetInt("Score")) {
            PlayerPrefs.SetInt("Score", this.points);
            PlayerPrefs.Save();
        }
        Application.LoadLevel("0");
    }

    public virtual void Main() {}
}
