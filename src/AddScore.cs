using UnityEngine;

/// <summary>
/// Keeps the running score, shows it on screen and saves it under the "Previous score" key after
/// every point.
/// </summary>
public class AddScore : MonoBehaviour
{
    public UnityEngine.UI.Text scoreText,LastScoreText2;
    public int score;
    //increase score
    public void IncreaseScore()
    {
        scoreText.text = "Score: " + (++score).ToString();

        PlayerPrefs.SetInt("Previous score", score); // Store the score variable in PlayerPrefs with the name "Previous score"
    }
    
    
    //getter for score
    public int GetScore()
    {
        return score;
    }
}
