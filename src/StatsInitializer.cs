/*
 * Shows the saved Points value, and the HighScore with group separators (12345 becomes "12,345"
 * under en-US) when that text is assigned.
 */
using UnityEngine;
using TMPro;

public class StatsInitializer : MonoBehaviour
{
    [SerializeField] private TMP_Text pointsText;
    [SerializeField] private TMP_Text highestScoreText;

    void Start()
    {
        RefreshPoints();
        if(highestScoreText != null)
            highestScoreText.text = PlayerPrefs.GetInt("HighScore").ToString("n0");        
    }

    public void RefreshPoints()
    {
        pointsText.text = PlayerPrefs.GetInt("Points").ToString();
    }
}
