using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;
using Math = System.Math;

[Serializable]
public class HighScoreLoad : MonoBehaviour
{
    public Text highscoretext;

    public HighScoreLoad() {}

    public virtual void Awake()
    {
        // A missing "HighScore" key reads as 0, so the text shows "HighScore: 0".
        highscoretext.text = RuntimeServices.op_Addition("HighScore: ", PlayerPrefs.GetInt("HighScore", 0));
    }

    public virtual void Main() {}
}
