/*
 * Keeps a running score and a best score in PlayerPrefs under inspector-set keys and mirrors the
 * score to UI text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    public Text score;
    public Text scoreAnim;
    public string keyScore = string.Empty;
    public string keyHightScore = string.Empty;


    public void AddScore(int aScore)
    {
        // Read-modify-write on the stored total: a stored 40 plus 5 saves and shows 45.
        int total = PlayerPrefs.GetInt(keyScore);
        total += aScore;
        PlayerPrefs.SetInt(keyScore, total);
        PlayerPrefs.Save();
        this.score.text = total.ToString();
    }

    public void ResetScore()
    {
        if (string.IsNullOrEmpty(keyScore) || string.IsNullOrEmpty(keyHightScore))
        {
            Debug.LogError("Set keyScore and keyHightScore!");
            return;
        }

        // Not followed by Save, unlike AddScore and SetHightScore.
        PlayerPrefs.SetInt(keyScore, 0);

        this.score.text = PlayerPrefs.GetInt(keyScore).ToString();
    }

    public void SetScoreAnim(int aScorePlus)
    {
        scoreAnim.text = "+" + aScorePlus.ToString();
        // Restores full alpha while keeping the existing colour.
        scoreAnim.color = new Color(scoreAnim.color.r, scoreAnim.color.g, scoreAnim.color.b, 1);
        scoreAnim.gameObject.SetActive(true);
    }

    public void SetHightScore(int aScore)
    {
        if(keyHightScore == null)
        {
            Debug.LogError("keyHightScore is null: " + keyHightScore);
            return;
        }

        int hightScore = PlayerPrefs.GetInt(keyHightScore);
        // An equal score also rewrites the stored best, e.g. a best of 300 and an aScore of 300.
        if(hightScore <= aScore)
        {
            PlayerPrefs.SetInt(keyHightScore, aScore);
            PlayerPrefs.Save();
        }
    }
}
