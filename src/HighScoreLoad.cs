/*
 * Shows the best score saved under the PlayerPrefs key "Score" once, on Awake. The default of 0
 * covers a first run when nothing has been saved.
 */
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
        highscoretext.text = RuntimeServices.op_Addition("HighScore: ", PlayerPrefs.GetInt("Score", 0));
    }

    public virtual void Main() {}
}
