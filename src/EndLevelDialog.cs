/*
 * Fills in the end-of-level dialog: the title by outcome, the score, and star i shown only on a
 * win reaching designScores[i]. For example, thresholds 100, 200 and 300 with a score of 250 show
 * two stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndLevelDialog : Dialog
{
	public Text titleText, scoreText;
	public GameObject[] stars;

	public void SetInfo(bool isWin, int score, int[] designScores)
	{
		titleText.text = isWin ? "LEVEL COMPLETE" : "LEVEL FAILED";
		scoreText.text = score.ToString();
		// A lost level shows no stars.
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].SetActive(isWin && score >= designScores[i]);
		}
	}
}
