/*
 * Fills the HighScore text on Awake from the PlayerPrefs key "Score", which reads 0 until some
 * score has been saved.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;
using Math = System.Math;

[Serializable]
public class ScoreMenu : MonoBehaviour
{
    public Text HighScore;

    public ScoreMenu() {}

    public virtual void Awake()
    {
        HighScore.text = RuntimeServices.op_Addition("HighScore: ", PlayerPrefs.GetInt("Score"));
    }

    public virtual void Main() {}
}
