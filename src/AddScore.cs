/*
 * Counts a score up by one every half second and shows it in a UI text. GameOver stores the score
 * under the PlayerPrefs key "Score" only when it beats the stored value, then loads scene "0".
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;
using Math = System.Math;

[Serializable]
public class AddScore : MonoBehaviour
{
    public Text scoretext;

    private int Score;

    public AddScore() {}

    public virtual void Awake()
    {
        // The first tick comes after 0.5 s and later ones every 0.5 s, so Score reaches 2 after
        // about one second.
        InvokeRepeating("UpdateScore", 0.5f, 0.5f);
    }

    public virtual void UpdateScore()
    {
        this.Score += 1;
        scoretext.text = RuntimeServices.op_Addition("Score: ", this.Score.ToString());
    }

    public virtual void GameOver()
    {
        // With no key saved yet, GetInt returns 0, so any positive score is stored. A tie leaves
        // the stored value unchanged.
        if (this.Score > PlayerPrefs.GetInt("Score")) {
            PlayerPrefs.SetInt("Score", this.Score);
            Debug.Log(PlayerPrefs.GetInt("Score"));
        }
        else {
            Debug.Log("Didn't save score");
        }
        Application.LoadLevel("0");
    }

    public virtual void Main() {}
}
