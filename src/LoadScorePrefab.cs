/*
 * Shows the float saved under the score key in PlayerPrefs as a floored percentage, so a stored
 * 0.256 displays as "Damage: 25 %".
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LoadScorePrefab : MonoBehaviour
{
	float scoreLevel;
	public Text scoreText;
	int score;
	public virtual void Start() {
		scoreLevel = PlayerPrefs.GetFloat ("score");
		scoreLevel = scoreLevel * 100;
		score=Mathf.FloorToInt(scoreLevel);
		scoreText.text = "Damage: " + score + " %";

		}
}
